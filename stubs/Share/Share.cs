// Stand-in for the share SDK's component, which is not rebuilt.
using UnityEngine;

public class Share : MonoBehaviour
{
    public AppStart appstart;
}
