/*
 * Subclasses Spine's AtlasAsset without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;

public class AtlasAssetHub : AtlasAsset
{
    public AtlasAssetHub()
    {

    }
}
