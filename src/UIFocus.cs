using UnityEngine;

/// <summary>
/// Base of UIFocusHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class UIFocus : MonoBehaviour
{
}
