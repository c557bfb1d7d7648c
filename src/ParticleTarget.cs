using UnityEngine;

/// <summary>
/// Base of ParticleTargetHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class ParticleTarget : MonoBehaviour
{
}
