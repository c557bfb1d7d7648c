using UnityEngine;

/// <summary>
/// An item placed on the PvE map, tracked by PveVisibleOrInvisible.
/// </summary>
public class ItemPreObject : MonoBehaviour
{
}
