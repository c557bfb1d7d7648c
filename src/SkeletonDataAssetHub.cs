/*
 * Subclasses Spine's SkeletonDataAsset without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;

public class SkeletonDataAssetHub : SkeletonDataAsset
{
    public SkeletonDataAssetHub()
    {

    }
}
