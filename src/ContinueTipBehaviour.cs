using UnityEngine;

/// <summary>
/// A "continue" tip that is hidden until shown at its starting place.
/// </summary>
public class ContinueTipBehaviour : MonoBehaviour
{
    public Vector3 InitPos;

    public void Start()
    {
        InitPos = transform.localPosition;
        gameObject.SetActive(false);
    }

    public void ShowTip()
    {
        transform.localPosition = InitPos;
        gameObject.SetActive(true);
    }

    public void Reset()
    {
        transform.localPosition = InitPos;
        gameObject.SetActive(false);
    }
}
