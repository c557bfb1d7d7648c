/*
 * Draws a wire sphere gizmo of radius 0.03 in selectColor at this object's world position.
 */
using UnityEngine;
using XLua;

public class PathPoint : MonoBehaviour
{
    public Color selectColor = Color.red;
    void OnDrawGizmos()
    {
        Gizmos.color = selectColor;
        Gizmos.DrawWireSphere(transform.position, 0.03f);
    }
}
