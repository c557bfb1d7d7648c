// Stand-in for Unity's engine: Gizmos (what is drawn is logged) and AudioSource.
using System;

namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            throw new NotImplementedException("Scene components work: PveVisibleOrInvisible, VisibleControl, AudioPlay, AudioButtonPlay, PathPoint, the extensions, TargetRegionHub, ContinueTipBehaviour");
        }
    }
}
