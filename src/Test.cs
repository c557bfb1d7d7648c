using UnityEngine;

/// <summary>
/// Base of TestHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class Test : MonoBehaviour
{
}
