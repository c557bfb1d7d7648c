using UnityEngine;

/// <summary>
/// Base of DragBagItemHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class DragBagItem : MonoBehaviour
{
}
