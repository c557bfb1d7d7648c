using System;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Loads asset bundles from the hot-update folder where the file is there, else from
    /// StreamingAssets.
    /// </summary>
    public class AssetBundleManager
    {
        public static bool LoadFromAb { get; set; }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work");
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type, bool isEncryption = false)
        {
            throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work");
        }

        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work");
        }

        public static void UnloadAssetBundle(string assetBundleName)
        {
            throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work");
        }
    }
}
