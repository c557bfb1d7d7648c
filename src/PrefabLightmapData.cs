using UnityEngine;

namespace BRITEREN.Scene
{
    /// <summary>
    /// Base of PrefabLightmapDataHub; the hub only constructs it, so it adds nothing to
    /// MonoBehaviour.
    /// </summary>
    public class PrefabLightmapData : MonoBehaviour
    {
    }
}
