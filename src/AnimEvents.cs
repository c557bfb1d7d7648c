using UnityEngine;

/// <summary>
/// Base of AnimEventsHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class AnimEvents : MonoBehaviour
{
}
