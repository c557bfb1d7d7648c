// Stand-in for Unity's engine: Gizmos (what is drawn is logged, with the color).
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Debug.Log("Gizmos.DrawWireSphere center " + center + " radius " + radius + " color " + color);
        }
    }
}
