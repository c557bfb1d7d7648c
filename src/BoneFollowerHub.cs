/*
 * Subclasses Spine's BoneFollower without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;

public class BoneFollowerHub : BoneFollower
{
    public BoneFollowerHub()
    {

    }
}
