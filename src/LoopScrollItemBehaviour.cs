using UnityEngine;

/// <summary>
/// Base of LoopScrollItemBehaviourHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class LoopScrollItemBehaviour : MonoBehaviour
{
}
