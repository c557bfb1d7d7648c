/*
 * Extension methods on GameObject set world position, local position or local scale from three
 * floats, and test for null. Each setter does nothing when the object is null or destroyed. The
 * LuaCallCSharp attribute lists the class for xLua's Lua-to-C# access.
 */
using XLua;
using UnityEngine;

[LuaCallCSharp(GenFlag.No)]
public static class GameObjectExtension
{
    public static void SetPosition(this GameObject go,float x,float y,float z)
    {
        if(go != null && go.transform != null)
        {
            // World position, so the point is unaffected by any parent's transform.
            go.transform.position = new Vector3(x,y,z);
        }
    }
    public static void SetLocalPosition(this GameObject go,float x,float y,float z)
    {
        if(go != null && go.transform != null)
        {
            // Local position is relative to the parent, or to the world when there is none.
            go.transform.localPosition = new Vector3(x,y,z);
        }
    }
    public static void SetLocalScale(this GameObject go, float x, float y, float z)
    {
        if (go != null && go.transform != null)
        {
            go.transform.localScale = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// True for a missing or destroyed object, as Unity's == null is.
    /// </summary>
    public static bool IsNull(this GameObject go)
    {
        return go == null;
    }
}
