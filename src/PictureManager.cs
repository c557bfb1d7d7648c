using System.Collections.Generic;

/// <summary>
/// Reference counts of the pictures kept in memory, by group.
/// </summary>
public class PictureManager
{
    public static readonly PictureManager Instance = new PictureManager();

    private readonly Dictionary<string, Dictionary<string, int>> m_refCounts = new Dictionary<string, Dictionary<string, int>>();

    public void MemPictureRemoveRefCountAll(string group)
    {
        m_refCounts.Remove(group);
    }
}
