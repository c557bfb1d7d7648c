/*
 * Subclasses My_LocalNavMeshBuilder without adding members; its constructor does nothing.
 */
using UnityEngine;
using XLua;

public class My_LocalNavMeshBuilderHub: My_LocalNavMeshBuilder
{
    public My_LocalNavMeshBuilderHub()
    {

    }
}
