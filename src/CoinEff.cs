using UnityEngine;

/// <summary>
/// Base of CoinEffHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class CoinEff : MonoBehaviour
{
}
