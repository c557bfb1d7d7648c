using UnityEngine;

/// <summary>
/// Base of DoubleClickButtonHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class DoubleClickButton : MonoBehaviour
{
}
