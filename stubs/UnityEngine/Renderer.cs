// Stand-in for Unity's engine: Renderer, SpriteRenderer, Bounds and GeometryUtility.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public virtual Bounds bounds
        {
            get { throw new NotImplementedException("Scene components work: PveVisibleOrInvisible, VisibleControl, AudioPlay, AudioButtonPlay, PathPoint, the extensions, TargetRegionHub, ContinueTipBehaviour"); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
}
