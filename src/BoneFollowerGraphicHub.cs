/*
 * Subclasses Spine's BoneFollowerGraphic without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;

public class BoneFollowerGraphicHub : BoneFollowerGraphic
{
    public BoneFollowerGraphicHub()
    {

    }
}
