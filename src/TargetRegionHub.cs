/*
 * On Awake, logs the region chosen in the inspector and passes it to SDKPlugin as an int.
 */
using UnityEngine;
using XLua;

public class TargetRegionHub:MonoBehaviour
{
    [SerializeField]
    private TargetRegion _region = TargetRegion.TapTap;

    void Awake()
    {
        // Only when no region is set yet, so an earlier nonzero setting is kept.
        if(SDKPlugin.Region == 0)
        {
            Debug.Log("TargetRegion:" + _region);
            SDKPlugin.setRegion((int)_region);
        }
    }
}
