using UnityEngine;

/// <summary>
/// Base of My_LocalNavMeshBuilderHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class My_LocalNavMeshBuilder : MonoBehaviour
{
}
