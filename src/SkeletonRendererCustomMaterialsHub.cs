/*
 * Subclasses SkeletonRendererCustomMaterials without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;
using Spine.Unity;
using Spine.Unity.Modules;

public class SkeletonRendererCustomMaterialsHub : SkeletonRendererCustomMaterials
{
    public SkeletonRendererCustomMaterialsHub()
    {

    }
}
