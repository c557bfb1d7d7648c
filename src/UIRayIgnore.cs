using UnityEngine;

/// <summary>
/// Base of UIRayIgnoreHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class UIRayIgnore : MonoBehaviour
{
}
