using UnityEngine;

/// <summary>
/// Base of EditMapAllHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class EditMapAll : MonoBehaviour
{
}
