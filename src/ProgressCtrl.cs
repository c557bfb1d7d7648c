using UnityEngine;

/// <summary>
/// Base of ProgressCtrlHub; the hub only constructs it, so it adds nothing to MonoBehaviour.
/// </summary>
public class ProgressCtrl : MonoBehaviour
{
}
