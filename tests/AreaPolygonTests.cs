/*
 * Tests AreaPolygon, a grid in which each cell keeps a list of ids with their data. getObjectData
 * returns the data of the lowest id in a cell, or -1 for an empty cell. updateShowLine builds
 * outlines for each data value, and the outlines follow cell ownership.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

public class AreaPolygonTests
{
    // Object 2 (data 20) covers cells 5..6 x 5..6; object 1 (data 10) covers 6..7 x 6..7, so
    // both claim cell (6, 6).
    private static AreaPolygon TwoObjects()
    {
        // The third argument is 1 in both calls, yet the comment above has each object covering
        // two cells per side.
        AreaPolygon area = new AreaPolygon();
        area.addObjectData(5, 5, 1, 2, 20);
        area.addObjectData(6, 6, 1, 1, 10);
        return area;
    }

    // Corners of each outline, with repeated neighbours dropped.
    private static List<string> Corners(AreaPolygon area, int data)
    {
        List<string> corners = new List<string>();
        // Each outline is an ArrayList of IntPoint, and every data value keeps its own list of
        // outlines.
        foreach (ArrayList outline in area.m_polygonDataListRes[data])
        {
            foreach (IntPoint p in outline)
            {
                string corner = p.x + "," + p.y;
                if (corners.Count == 0 || corners[corners.Count - 1] != corner)
                    corners.Add(corner);
            }
        }
        return corners;
    }

    [Fact]
    public void LowestIdOwnsSharedCellAndOutlinesFollowOwnership()
    {
        AreaPolygon area = TwoObjects();

        // Cell (6, 6) holds ids 1 and 2; id 1 is lower, so its data, 10, wins.
        Assert.Equal(10, area.getObjectData(6, 6));
        Assert.Equal(20, area.getObjectData(5, 5));
        Assert.Equal(10, area.getObjectData(7, 7));
        Assert.Equal(-1, area.getObjectData(9, 9));

        area.updateShowLine(20, 20);

        Assert.Single(area.m_polygonDataListRes[10]);
        // Object 10 owns cells 6..7 in full, so its outline runs along corner points 6..8 and
        // closes at its start point, 8,7.
        Assert.Equal(new[] { "8,7", "8,8", "6,8", "6,7", "6,6", "8,6", "8,7" }, Corners(area, 10));
        Assert.Single(area.m_polygonDataListRes[20]);
        // Object 20 loses cell (6, 6), so its outline is an L that turns in at 6,6 instead of a
        // square.
        Assert.Equal(new[] { "6,6", "6,7", "5,7", "5,6", "5,5", "7,5", "7,6", "6,6" }, Corners(area, 20));
    }

    [Fact]
    public void RemovingTheOwnerHandsTheCellToTheNextId()
    {
        AreaPolygon area = TwoObjects();

        // Removing id 1 leaves id 2 alone on (6, 6), while (7, 7) had only id 1 and becomes empty.
        area.removeObjectData(6, 6, 1, 1);

        Assert.Equal(20, area.getObjectData(6, 6));
        Assert.Equal(-1, area.getObjectData(7, 7));

        area.removeObjectData(5, 5, 1, 2);

        Assert.Equal(-1, area.getObjectData(6, 6));
    }

    [Fact]
    public void RemovingAnIdFromTheMiddleOfACellListKeepsTheOthersInOrder()
    {
        AreaPolygon area = new AreaPolygon();
        // Four ids, 5 to 8, all claim cell (3, 3), with data id * 10.
        for (int id = 5; id <= 8; id++)
            area.addObjectData(3, 3, 1, id, id * 10);

        // Once 7 and 5 are gone, 6 is the lowest id left (60); removing 6 then shows 8 survived
        // the removal of 7 beside it (80).
        area.removeObjectData(3, 3, 1, 7);
        area.removeObjectData(3, 3, 1, 5);
        Assert.Equal(60, area.getObjectData(3, 3));

        area.removeObjectData(3, 3, 1, 6);
        Assert.Equal(80, area.getObjectData(3, 3));
    }
}
