/*
 * Subclasses NavMeshPrefabInstance without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class NavMeshPrefabInstanceHub: NavMeshPrefabInstance
{
    public NavMeshPrefabInstanceHub()
    {

    }
}
