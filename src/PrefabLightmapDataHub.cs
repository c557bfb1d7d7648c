/*
 * Subclasses PrefabLightmapData without adding members; its constructor does nothing.
 */
using BRITEREN.Scene;
using XLua;
using UnityEngine;

public class PrefabLightmapDataHub: PrefabLightmapData
{
    public PrefabLightmapDataHub()
    {

    }
}
