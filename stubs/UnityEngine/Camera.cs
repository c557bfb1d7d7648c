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
            get { return (float)Screen.width / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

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
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -5)
        {
            throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
        }
    }

    public struct LayerMask
    {
        public static int GetMask(params string[] layerNames)
        {
            throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
        }
    }
}
