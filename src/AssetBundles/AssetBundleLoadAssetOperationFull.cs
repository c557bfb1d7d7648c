using System;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Loads one asset of a loaded bundle; an error is logged where the bundle does not hold it.
    /// </summary>
    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        public AssetBundleLoadAssetOperationFull(AssetBundle bundle, string assetName, Type type)
        {
            if (bundle == null || bundle.LoadAsset(assetName, type) == null)
            {
                Debug.LogErrorFormat("There is no asset with name \"{0}\" in {1}", assetName, bundle == null ? "a missing bundle" : bundle.name);
            }
        }

        public override bool IsDone()
        {
            return true;
        }
    }
}
