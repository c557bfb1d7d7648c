/*
 * Subclasses Spine's SkeletonGraphic without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;
using Spine.Unity.Modules;
using Spine;

public class SkeletonGraphicHub : SkeletonGraphic
{
    public SkeletonGraphicHub()
    {

    }
}
