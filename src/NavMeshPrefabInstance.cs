using UnityEngine;

/// <summary>
/// Base of NavMeshPrefabInstanceHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class NavMeshPrefabInstance : MonoBehaviour
{
}
