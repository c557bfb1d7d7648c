/*
 * Loads the AssetBundleManifest asset from a bundle, logging an error where the bundle lacks it.
 */
using UnityEngine;

namespace AssetBundles
{
    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(AssetBundle bundle, string assetName) : base(bundle, assetName, typeof(AssetBundleManifest))
        {
        }
    }
}
