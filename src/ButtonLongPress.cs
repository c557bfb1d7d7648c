using UnityEngine;

/// <summary>
/// Base of ButtonLongPressHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class ButtonLongPress : MonoBehaviour
{
}
