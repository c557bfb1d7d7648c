/*
 * Extension methods set a Transform's world position, local position or local scale from three
 * floats. Each does nothing when the Transform is null or destroyed, since Unity's == null covers
 * both.
 */
using XLua;
using UnityEngine;

[LuaCallCSharp(GenFlag.No)]
public static class TransformExtension
{
    public static void SetPosition(this Transform trans,float x,float y,float z)
    {
        if(trans != null)
        {
            trans.position = new Vector3(x,y,z);
        }
    }
    public static void SetLocalPosition(this Transform trans,float x,float y,float z)
    {
        if(trans != null)
        {
            trans.localPosition = new Vector3(x,y,z);
        }
    }
    public static void SetLocalScale(this Transform trans,float x,float y,float z)
    {
        if(trans != null)
        {
            // trans.transform is the component itself, so this scales trans.
            trans.transform.localScale = new Vector3(x,y,z);
        }
    }
}
