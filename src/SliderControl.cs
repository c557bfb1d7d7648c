using UnityEngine;

/// <summary>
/// Base of SliderControlHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class SliderControl : MonoBehaviour
{
}
