using UnityEngine;

/// <summary>
/// Base of ScrollAdapterHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class ScrollAdapter : MonoBehaviour
{
}
