/*
 * Keeps a sparse grid of claimed cells and turns the cells around a view centre into outlines
 * grouped by data value. Each cell holds the claim with the lowest id seen so far on top, with the
 * other claims queued in a list. addObjectData and removeObjectData stamp or clear square areas.
 * updateShowLine scans a window with calcPlacableAreaPolygon, which emits a directed unit edge for
 * each cell side bordering an empty cell or one with different data. joinLineToPolygon chains
 * those edges end to start into polylines, and updateShowLine then drops collinear points and
 * publishes the result in m_polygonDataListRes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An integer grid corner; chains of these make up the outlines.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class IntPoint
{
    public int x;
    public int y;
    public IntPoint(int xTemp, int yTemp)
    {
        x = xTemp; y = yTemp;
    }
}

/// <summary>
/// State of one occupied cell: id and data belong to the claim currently on top, and listData holds
/// the other claims on the same cell.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class MapData
{
    public int id;
    public int data;
    public LinkedListExample.DoubleLinkedList<MapItemData> listData;
    public MapData(int idTemp, int dataTemp)
    {
        id = idTemp; data = dataTemp;
        listData = new LinkedListExample.DoubleLinkedList<MapItemData>();
    }
}

/// <summary>
/// One queued claim in a cell's listData.
/// </summary>
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class MapItemData
{
    public int id;
    public int data;
    public MapItemData(int idTemp, int dataTemp)
    {
        id = idTemp; data = dataTemp;
    }
}

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class AreaPolygon
{
    /// <summary>
    /// Window size used by updateShowLine. calcPlacableAreaPolygon visits DATA_ROW - 1 rows and
    /// DATA_COL - 1 columns, so 39 by 39 with the defaults.
    /// </summary>
    public int DATA_ROW = 40;
    public int DATA_COL = 40;

    /// <summary>
    /// Occupied cells keyed by x + y * 10000. addObjectData stores only coordinates 1..1000 on both
    /// axes, so each key maps back to exactly one cell.
    /// </summary>
    private Dictionary<int, MapData> m_mapData = new Dictionary<int, MapData>();

    /// <summary>
    /// Working chains for each data value, rebuilt by every updateShowLine; chains emptied by
    /// merges stay in the list and can be reused.
    /// </summary>
    private Dictionary<int, ArrayList> m_polygonDataListMap = new Dictionary<int, ArrayList>();
    /// <summary>
    /// Output of updateShowLine: for each data value, a list of point lists (ArrayLists of
    /// IntPoint) with collinear points removed.
    /// </summary>
    public Dictionary<int, ArrayList> m_polygonDataListRes = new Dictionary<int, ArrayList>();

    /// <summary>
    /// Clears all cells and both outline maps.
    /// </summary>
    public void cleanObject()
    {
        m_mapData.Clear();
        m_polygonDataListMap.Clear();
        m_polygonDataListRes.Clear();
    }

    /// <summary>
    /// Returns the data of the top claim at (x, y), or -1 when no claim covers that cell.
    /// </summary>
    public int getObjectData(int x, int y)
    {
        MapData map;
        if (m_mapData.TryGetValue(x + y * 10000, out map))
        {
            return map.data;
        }
        return -1;
    }   

    /// <summary>
    /// Stamps a square of 2r by 2r cells, from x + 1 - r to x + r on each axis; e.g. x = 5 and r =
    /// 2 cover 4..7, and an r of 0 or less stamps nothing. In an occupied cell the lower id goes on
    /// top and the other claim is queued. An equal id does not take over and is queued as a
    /// duplicate.
    /// </summary>
    public void addObjectData(int x, int y, int r, int id, int data)
    {
        for (int i = x + 1 - r; i < (x + 1 + r); i++)
        {
            for (int j = y + 1 - r; j < (y + 1 + r); j++)
            {
                // Cells outside 1..1000 are skipped, which keeps the keys unique.
                if (i < 1 || j < 1 || i > 1000 || j > 1000)
                    continue;

                MapData m;
                if (m_mapData.TryGetValue(i + j * 10000, out m))
                {
                    // itemData starts as the new claim; after a swap it holds the displaced top
                    // claim instead, and in both cases it is the one that gets queued.
                    MapItemData itemData = new MapItemData(id, data);
                    if (m.id > id) //有了更优先级的，替换掉原来的，消息从大到小，从前向后找到对应的位置
                    {
                        itemData.id = m.id;
                        itemData.data = m.data;

                        m.id = id;
                        m.data = data;
                    }
                    if (m.listData.Count == 0)
                    {
                        m.listData.AddFirst(itemData);
                    }
                    else
                    {
                        // The walk stops at the first node with a larger id, so index counts the
                        // nodes whose id is less than or equal to the queued one; e.g. ids 2, 5, 9
                        // and a new 5 give index 2.
                        LinkedListExample.Node<MapItemData> node = m.listData.First;
                        int index = 0;
                        while (node != null)
                        {
                            if(node.Data.id > itemData.id)
                            {
                                break;
                            }
                            node = node.Next;
                            index = index + 1;
                        }
                        // An index equal to Count means no larger id was found; an index of 0
                        // means every queued node has a larger id.
                        if (m.listData.Count == index)
                        {
                            m.listData.AddLast(itemData);
                        }
                        else if (index == 0)
                        {
                            m.listData.AddFirst(itemData);
                        }
                        else
                        {
                            m.listData.Insert(index - 1, itemData);
                        }
                    }
                }
                else
                {
                    MapData temp = new MapData(id, data);
                    m_mapData[i + j * 10000] = temp;
                }
            }
        }
    }


    /// <summary>
    /// Clears claim id from the same square that addObjectData covers for these x, y and r; cells
    /// that were never added are simply not found.
    /// </summary>
    public void removeObjectData(int x, int y, int r, int id)
    {
        for (int i = x + 1 - r; i < (x + 1 + r); i++)
        {
            for (int j = y + 1 - r; j < (y + 1 + r); j++)
            {
                MapData m;
                if (m_mapData.TryGetValue(i + j * 10000, out m))
                {
                    if (m.id == id) //删除的消息是最大的消息
                    {
                        // The queue head is promoted to the top claim and removed from the queue.
                        // An empty queue means the cell has no claims left, so its key is removed
                        // and getObjectData returns -1 there.
                        LinkedListExample.Node<MapItemData> node = m.listData.First;
                        if (node != null)
                        {
                            m_mapData[i + j * 10000].id = node.Data.id;
                            m_mapData[i + j * 10000].data = node.Data.data;
                            m.listData.RemoveFirst();
                        }
                        else
                        {
                            m_mapData[i + j * 10000] = null;
                            m_mapData.Remove(i + j * 10000);
                        }
                    }
                    else //删除的消息不是最大的消息
                    {
                        // Otherwise the first queued node with this id is unlinked by hand,
                        // updating First, Last and Count; when no node matches, the cell stays
                        // unchanged.
                        LinkedListExample.Node<MapItemData> node = m.listData.First;

                        int index = 0;
                        while (node != null)
                        {
                            if (node.Data.id == id)
                            {
                                // Removing the head either empties the list or moves First to the
                                // next node.
                                if (index == 0)
                                {
                                    if (m.listData.Count == 1)
                                    {
                                        m.listData.First = null;
                                        m.listData.Last = null;
                                    }
                                    else
                                    {
                                        m.listData.First = node.Next;
                                        node.Next.Previous = null;
                                    }
                                    m.listData.Count--;
                                    break;
                                }
                                else if(node.Next == null)
                                {
                                    // Removing the tail moves Last back one node; the shared line
                                    // below then relinks the previous node.
                                    m.listData.Last = node.Previous;
                                    node.Previous.Next = null;
                                }
                                else
                                {
                                    // For a middle node the next node points back past it, and the
                                    // line below points the previous node forward past it.
                                    node.Next.Previous = node.Previous;
                                }
                                node.Previous.Next = node.Next;
                                m.listData.Count--;
                                node = null;
                                break;
                            }
                            node = node.Next;
                            index = index + 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the directed edge from start to end to the chains of the given data value. A chain
    /// whose first point is the edge's end gets start prepended, and a chain whose last point is
    /// the edge's start gets end appended. If a second chain also touches the edge, the two chains
    /// are joined into one and the method returns.
    /// </summary>
    private void joinLineToPolygon(int ptStartX, int ptStartY, int ptEndX, int ptEndY, int data)
    {
        ArrayList dataList = null;
        if (!m_polygonDataListMap.TryGetValue(data, out dataList))
        {
            dataList = new ArrayList();
            m_polygonDataListMap.Add(data, dataList);
        }

        int index = -1;
        // Chains are scanned from the last one back, and index remembers the first chain that this
        // edge extended.
        for (int i = dataList.Count - 1; i >= 0; i--)
        {
            LinkedListExample.DoubleLinkedList<IntPoint> linKedList = (LinkedListExample.DoubleLinkedList<IntPoint>)dataList[i];
            if (linKedList.Count == 0)
                continue;

            IntPoint firstPt = linKedList.First.Data;
            IntPoint lastPt = linKedList.Last.Data;

            if (firstPt.x == ptEndX && firstPt.y == ptEndY)//与最后相连
            {
                if (index != -1) //和另外一条连接.
                {
                    // The joined chain is the earlier extended chain (dataList[index]) followed by
                    // this one.
                    LinkedListExample.DoubleLinkedList<IntPoint> linkedTemp = (LinkedListExample.DoubleLinkedList<IntPoint>)dataList[index];
                    // Points move one at a time from the shorter chain, keeping their order, so
                    // with 3 and 8 points only 3 moves happen and the donor chain ends up empty.
                    // The loops stop when RemoveFirst or RemoveLast returns null on an empty
                    // chain.
                    if (linKedList.Count < linkedTemp.Count)//将数据少的放在数据多的前面
                    {
                        while (true)
                        {
                            IntPoint pt = linKedList.RemoveFirst();
                            if (pt != null)
                            {
                                linkedTemp.AddLast(pt);
                            }
                            else break;
                        }
                    }
                    else //将数据少的放在数据多的后面
                    {
                        while (true)
                        {
                            IntPoint pt = linkedTemp.RemoveLast();
                            if (pt != null)
                            {
                                linKedList.AddFirst(pt);
                            }
                            else break;
                        }
                    }
                    return;
                }
                linKedList.AddFirst(new IntPoint(ptStartX, ptStartY));
                index = i;
            }
            else if (lastPt.x == ptStartX && lastPt.y == ptStartY)//与最前相连
            {
                if (index != -1) //和另外一条连接.
                {
                    // Mirrored join: this chain comes first, followed by the earlier extended
                    // chain.
                    LinkedListExample.DoubleLinkedList<IntPoint> linkedTemp = (LinkedListExample.DoubleLinkedList<IntPoint>)dataList[index];
                    if (linKedList.Count < linkedTemp.Count)//将数据少的放在数据多的前面
                    {
                        while (true)
                        {
                            IntPoint pt = linKedList.RemoveLast();
                            if (pt != null)
                            {
                                linkedTemp.AddFirst(pt);
                            }
                            else break;
                        }
                    }
                    else //将数据少的放在数据多的后面
                    {
                        while (true)
                        {
                            IntPoint pt = linkedTemp.RemoveFirst();
                            if (pt != null)
                            {
                                linKedList.AddLast(pt);
                            }
                            else break;
                        }
                    }
                    return;
                }
                linKedList.AddLast(new IntPoint(ptEndX, ptEndY));
                index = i;
            }
        }

        //与之相连的线去掉后作为新的线组
        if (index == -1)
        {
            LinkedListExample.DoubleLinkedList<IntPoint> linKedList = null;
            for (int i = dataList.Count - 1; i >= 0; i--)
            {
                LinkedListExample.DoubleLinkedList<IntPoint> temp = (LinkedListExample.DoubleLinkedList<IntPoint>)dataList[i];
                if (temp.Count == 0)
                {
                    linKedList = temp;
                }
            }
            if (linKedList == null)
            {
                linKedList = new LinkedListExample.DoubleLinkedList<IntPoint>();
                dataList.Add(linKedList);
            }

            linKedList.AddLast(new IntPoint(ptStartX, ptStartY));
            linKedList.AddLast(new IntPoint(ptEndX, ptEndY));
        }
    }

    /// <summary>
    /// Cell (j, i) covers the square from corner (j, i) to (j + 1, i + 1). Each side whose
    /// neighbour is absent or has other data emits one edge, running counterclockwise around the
    /// cell with y upward: bottom +x, right +y, top -x, left -y. Sides between cells with equal
    /// data emit nothing, so only region borders remain, and neighbouring border edges meet end to
    /// start.
    /// </summary>
    private void calcPlacableAreaPolygon( int nBeginX = 1,  int nBeginY = 1)
    {
        // i runs over rows and j over columns, starting at the begin values. Neighbours are looked
        // up even outside the window, so at the window's edge a border appears only where the
        // neighbour actually differs.
        for (int i = nBeginY; i < DATA_ROW - 1 + nBeginY; i++)
        {
            for (int j = nBeginX; j < DATA_COL - 1 + nBeginX; j++)
            {
                MapData data;
                bool projectAreaNum = m_mapData.TryGetValue(j + i * 10000, out data);
                if (projectAreaNum)
                {
                    MapData temp;
                    if (!m_mapData.TryGetValue((i + 1) * 10000 + j, out temp))
                    {
                        joinLineToPolygon(j + 1, i + 1, j, i + 1, data.data);
                    }
                    else if (temp != null && temp.data != data.data)
                    {
                        joinLineToPolygon(j + 1, i + 1, j, i + 1, data.data);
                    }

                    if (!m_mapData.TryGetValue(i * 10000 + j - 1, out temp))
                    {
                        joinLineToPolygon(j, i + 1, j, i, data.data);
                    }
                    else if (temp != null && temp.data != data.data)
                    {
                        joinLineToPolygon(j, i + 1, j, i, data.data);
                    }

                    if (!m_mapData.TryGetValue((i - 1) * 10000 + j, out temp))
                    {
                        joinLineToPolygon(j, i, j + 1, i, data.data);
                    }
                    else if (temp != null && temp.data != data.data)
                    {
                        joinLineToPolygon(j, i, j + 1, i, data.data);
                    }

                    if (!m_mapData.TryGetValue(i * 10000 + j + 1, out temp))
                    {
                        joinLineToPolygon(j + 1, i, j + 1, i + 1, data.data);
                    }
                    else if (temp != null && temp.data != data.data)
                    {
                        joinLineToPolygon(j + 1, i, j + 1, i + 1, data.data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The begin corner is the truncated centre minus half the window, clamped at 0; e.g. a centre
    /// of (30.7, 10.2) with the 40 by 40 defaults gives a begin of (10, 0). Both maps are cleared
    /// first, so the result holds only this window.
    /// </summary>
    public void updateShowLine( float nCenterX,  float nCenterY)
    {
        int nBeginX = (int)nCenterX - DATA_COL / 2;
        int nBeginY = (int)nCenterY - DATA_ROW / 2;
        if (nBeginX < 0) nBeginX = 0;
        if (nBeginY < 0) nBeginY = 0;

        m_polygonDataListMap.Clear();
        m_polygonDataListRes.Clear();
        calcPlacableAreaPolygon(nBeginX, nBeginY);

        foreach (KeyValuePair<int, ArrayList> pair in m_polygonDataListMap)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                LinkedListExample.DoubleLinkedList<IntPoint> listData = (LinkedListExample.DoubleLinkedList<IntPoint>)pair.Value[i];
                // Empty chains left behind by merges are skipped.
                if (listData.Count == 0)
                    continue;

                ArrayList data = new ArrayList();
                ArrayList temp;
                if (!m_polygonDataListRes.TryGetValue(pair.Key, out temp))
                {
                    temp = new ArrayList();
                    m_polygonDataListRes.Add(pair.Key, temp);
                }
                temp.Add(data);

                IntPoint startPt = listData.First.Data;
                // -100 never equals a step between neighbouring chain points, so the first step
                // never matches and the first point is always kept.
                int x = -100, y = -100;
                int lastX = startPt.x;
                int lastY = startPt.y;

                LinkedListExample.Node<IntPoint> node = listData.First;
                // A point is kept only where the step direction changes, points on a straight run
                // are dropped, and the last point is always added. E.g. (0,0),(1,0),(2,0),(2,1)
                // becomes (0,0),(2,0),(2,1).
                while (node != null)
                {
                    IntPoint curPt = startPt;
                    node = node.Next;
                    if (node == null)
                    {
                        data.Add(new IntPoint(curPt.x, curPt.y));
                        break;
                    }
                    startPt = node.Data;
                    int ex = startPt.x - curPt.x;
                    int ey = startPt.y - curPt.y;
                    bool bSame = ex == x && ey == y;
                    x = ex;
                    y = ey;
                    if (bSame) continue;

                    lastX = curPt.x;
                    lastY = curPt.y;
                    data.Add(new IntPoint(lastX, lastY));
                }
            }
        }

    }
}
