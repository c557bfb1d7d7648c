// Stand-in for the ad SDK's component, which is not rebuilt: the splash load logs and shows nothing.
using UnityEngine;

public class ChuangshangjiaAd : MonoBehaviour
{
    public AppStart appstart;

    public void LoadSplashAd(string promoteId, string appId)
    {
        Debug.Log("[Ad] splash requested for " + appId + "; no ad SDK in this build");
    }
}
