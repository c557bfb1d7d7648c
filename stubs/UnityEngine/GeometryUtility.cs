// Stand-in for Unity's engine: Plane and GeometryUtility (a perspective camera's frustum planes, box against planes).
namespace UnityEngine
{
    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        /// <summary>The plane through inPoint; its positive side is where the normal points.</summary>
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public float GetDistanceToPoint(Vector3 point)
        {
            return Vector3.Dot(normal, point) + distance;
        }
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near and far planes of the camera's view, normals pointing inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 p = t.position, r = t.right, u = t.up, f = t.forward;
            float tanV = Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), tanH = tanV * camera.aspect;
            return new Plane[]
            {
                new Plane(r + f * tanH, p),
                new Plane(-r + f * tanH, p),
                new Plane(u + f * tanV, p),
                new Plane(-u + f * tanV, p),
                new Plane(f, p + f * camera.nearClipPlane),
                new Plane(-f, p + f * camera.farClipPlane),
            };
        }

        /// <summary>False where the box lies wholly behind one of the planes, else true.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 e = bounds.extents;
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal;
                float reach = e.x * Mathf.Abs(n.x) + e.y * Mathf.Abs(n.y) + e.z * Mathf.Abs(n.z);
                if (plane.GetDistanceToPoint(bounds.center) + reach < 0f)
                    return false;
            }
            return true;
        }
    }
}
