using System;
using UnityEngine;

public static class RendererExtension
{
    /// <summary>
    /// Whether the renderer's bounds lie at least partly inside the camera's view.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        throw new NotImplementedException("Scene components work: PveVisibleOrInvisible, VisibleControl, AudioPlay, AudioButtonPlay, PathPoint, the extensions, TargetRegionHub, ContinueTipBehaviour");
    }
}
