using UnityEngine;

public static class RendererExtension
{
    /// <summary>
    /// Whether the renderer's bounds lie at least partly inside the camera's view.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }
}
