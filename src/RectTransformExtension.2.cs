/*
 * Tests whether a world position lies inside a RectTransform's rect, recentred on the transform's
 * position.
 */
using UnityEngine;

public static partial class RectTransformExtension
{
    public static bool Contains(this RectTransform rectTransform, Vector3 position)
    {
        Rect rect = rectTransform.rect;
        rect.center = rectTransform.position;
        return rect.Contains(position);
    }
}
