/*
 * Subclasses Spine's SkeletonAnimation without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;
using Spine;
using Spine.Unity.Modules;

public class SkeletonAnimationHub : SkeletonAnimation
{
    public SkeletonAnimationHub()
    {

    }
}
