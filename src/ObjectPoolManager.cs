using UnityEngine;

/// <summary>
/// Pooled objects are kept under one root that survives scene loads.
/// </summary>
public static class ObjectPoolManager
{
    private static GameObject s_Root;

    public static void Init()
    {
        if (s_Root == null)
        {
            s_Root = new GameObject("ObjectPoolManager");
            Object.DontDestroyOnLoad(s_Root);
        }
    }
}
