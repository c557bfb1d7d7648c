using UnityEngine;

/// <summary>
/// Base of LuaObjectBaseBehaviourHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class LuaObjectBaseBehaviour : MonoBehaviour
{
}
