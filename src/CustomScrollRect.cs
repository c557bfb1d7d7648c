using UnityEngine;

/// <summary>
/// Base of CustomScrollRectHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class CustomScrollRect : MonoBehaviour
{
}
