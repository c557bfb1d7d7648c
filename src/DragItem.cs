using UnityEngine;

/// <summary>
/// Base of DragItemHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class DragItem : MonoBehaviour
{
}
