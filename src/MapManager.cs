/*
 * Raises the static allLoadDone event, doing nothing when it has no subscribers.
 */
using System;

public class MapManager
{
    // 地图全部加载完成
    public static event Action allLoadDone;

    public static void OnAllLoadDone()
    {
        if (allLoadDone != null)
            allLoadDone();
    }
}
