using UnityEngine;

/// <summary>
/// Base of LuaModleBaseHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class LuaModleBase : MonoBehaviour
{
}
