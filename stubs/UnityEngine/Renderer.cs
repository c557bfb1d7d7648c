// Stand-in for Unity's engine: Renderer, SpriteRenderer and Bounds.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents
        {
            get { return size * 0.5f; }
        }
    }

    public class Renderer : Component
    {
        /// <summary>The world-space box around what is drawn; nothing drawn gives an empty box at the position.</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        /// <summary>The sprite's rect around its pivot, in units of pixelsPerUnit, through the transform.</summary>
        public override Bounds bounds
        {
            get
            {
                if (sprite == null)
                    return base.bounds;
                float ppu = sprite.pixelsPerUnit;
                float left = -sprite.pivot.x / ppu, bottom = -sprite.pivot.y / ppu;
                float right = left + sprite.rect.width / ppu, top = bottom + sprite.rect.height / ppu;
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 max = -min;
                foreach (Vector3 corner in new[] { new Vector3(left, bottom), new Vector3(left, top), new Vector3(right, bottom), new Vector3(right, top) })
                {
                    Vector3 p = transform.TransformPoint(corner);
                    for (int i = 0; i < 3; i++)
                    {
                        min[i] = Mathf.Min(min[i], p[i]);
                        max[i] = Mathf.Max(max[i], p[i]);
                    }
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }
}
