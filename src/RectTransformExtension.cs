/*
 * Extension methods set a RectTransform's world or local position from three floats, doing nothing
 * for null. Because RectTransform derives from Transform, C# overload resolution picks these over
 * TransformExtension's methods for a RectTransform argument.
 */
using XLua;
using UnityEngine;

[LuaCallCSharp(GenFlag.No)]
public static partial class RectTransformExtension
{
    public static void SetPosition(this RectTransform trans, float x, float y, float z)
    {
        if (trans != null)
        {
            trans.position = new Vector3(x, y, z);
        }
    }
    public static void SetLocalPosition(this RectTransform trans, float x, float y, float z)
    {
        if (trans != null)
        {
            trans.localPosition = new Vector3(x, y, z);
        }
    }
}
