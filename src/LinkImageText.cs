using UnityEngine;

/// <summary>
/// Base of LinkImageTextHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class LinkImageText : MonoBehaviour
{
}
