using UnityEngine;

/// <summary>
/// Base of MapDataLoadHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class MapDataLoad : MonoBehaviour
{
}
