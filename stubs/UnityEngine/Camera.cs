// Stand-in for Unity's engine: Camera, Ray, Physics raycasts against BoxColliders, and LayerMask.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in PlayerLoop.Objects())
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera camera = go.GetComponent<Camera>();
                        if (camera != null && camera.enabled)
                            return camera;
                    }
                }
                return null;
            }
        }

        public float aspect
        {
            // Read-only and always the screen's width over its height here; Unity's Camera.aspect
            // can also be set.
            get { return (float)Screen.width / Screen.height; }
        }

        /// <summary>
        /// The screen point in camera space at depth z along the view direction; a negative
        /// depth lands behind the camera, mirrored, as Unity's perspective maths gives.
        /// </summary>
        private Vector3 ViewPoint(Vector3 screen, float z)
        {
            float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float nx = screen.x / Screen.width * 2f - 1f;
            float ny = screen.y / Screen.height * 2f - 1f;
            // Perspective projection only: this stub camera has no orthographic mode, which
            // Unity's cameras have.
            return new Vector3(nx * halfHeight * aspect * z, ny * halfHeight * z, z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ViewPoint(position, position.z);
        }

        /// <summary>A ray from the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = transform.rotation * ViewPoint(position, nearClipPlane);
            return new Ray(transform.position + near, near);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    /// <summary>
    /// Carries no surface normal, unlike Unity's RaycastHit.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest BoxCollider on an active object of the mask's layers that the ray enters
        /// within maxDistance; a ray that starts inside a box does not hit it.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -5)
        {
            hitInfo = default(RaycastHit);
            bool hit = false;
            foreach (GameObject go in PlayerLoop.Objects())
            {
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.m_Components)
                {
                    if (c is BoxCollider box && !box.m_Destroyed && Enter(box, ray, out float distance) && distance <= maxDistance && (!hit || distance < hitInfo.distance))
                    {
                        hit = true;
                        hitInfo = new RaycastHit { point = ray.GetPoint(distance), distance = distance, collider = box };
                    }
                }
            }
            return hit;
        }

        /// <summary>Slab test in the box's local space, where the ray keeps its world parameter.</summary>
        private static bool Enter(BoxCollider box, Ray ray, out float distance)
        {
            Transform t = box.transform;
            Vector3 origin = t.InverseTransformPoint(ray.origin);
            Vector3 direction = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float min = box.center[i] - box.size[i] / 2f, max = box.center[i] + box.size[i] / 2f;
                if (direction[i] == 0f)
                {
                    if (origin[i] < min || origin[i] > max)
                        near = float.PositiveInfinity;
                    continue;
                }
                float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near >= 0f && near <= far;
        }
    }

    public struct LayerMask
    {
        private static System.Collections.Generic.List<string> s_Layers;

        /// <summary>The bits of the named layers of ProjectSettings/TagManager.asset, read once.</summary>
        public static int GetMask(params string[] layerNames)
        {
            // The layer names come from the project's TagManager.asset on the first call, which
            // throws if that file is missing; Unity reads no file here.
            if (s_Layers == null)
            {
                string path = System.IO.Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset");
                string[] lines = System.IO.File.ReadAllLines(path);
                s_Layers = new System.Collections.Generic.List<string>();
                for (int i = Array.FindIndex(lines, l => l.Trim() == "layers:") + 1; i < lines.Length && lines[i].Trim().StartsWith("-"); i++)
                    s_Layers.Add(lines[i].Trim().Substring(1).Trim());
            }
            int mask = 0;
            for (int layer = 0; layer < s_Layers.Count; layer++)
            {
                if (Array.IndexOf(layerNames, s_Layers[layer]) >= 0)
                    mask |= 1 << layer;
            }
            return mask;
        }
    }
}
