using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
    /// <summary>
    /// Loads asset bundles from the hot-update folder where the file is there, else from
    /// StreamingAssets.
    /// </summary>
    public class AssetBundleManager
    {
        // 清单包内的资源名
        private const string ManifestAssetName = "AssetBundleManifest";

        private static readonly Dictionary<string, AssetBundle> s_LoadedBundles = new Dictionary<string, AssetBundle>();

        public static bool LoadFromAb { get; set; }

        /// <summary>
        /// The hot-update copy of a bundle where there is one, else the one in StreamingAssets.
        /// </summary>
        static string GetBundlePath(string assetBundleName)
        {
            string path = PathUtil.GetCachedResFilePath(assetBundleName);
            return File.Exists(path) ? path : Path.Combine(Application.streamingAssetsPath, assetBundleName);
        }

        static AssetBundle LoadAssetBundle(string assetBundleName)
        {
            AssetBundle bundle;
            if (!s_LoadedBundles.TryGetValue(assetBundleName, out bundle) || bundle == null)
            {
                bundle = AssetBundle.LoadFromFile(GetBundlePath(assetBundleName));
                if (bundle != null)
                {
                    s_LoadedBundles[assetBundleName] = bundle;
                }
            }
            return bundle;
        }

        /// <summary>
        /// Null without bundles; else loads the manifest bundle, named after the platform.
        /// </summary>
        public static AssetBundleLoadManifestOperation Initialize()
        {
            if (!LoadFromAb)
            {
                return null;
            }
            return new AssetBundleLoadManifestOperation(LoadAssetBundle(PathUtil.TargetPlatform), ManifestAssetName);
        }

        /// <summary>
        /// An encrypted script bundle is not decoded in this build: it gives null and an error.
        /// </summary>
        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type, bool isEncryption = false)
        {
            if (isEncryption)
            {
                Debug.LogErrorFormat("{0} is encrypted; this build has no decoder for it", assetBundleName);
                return null;
            }
            AssetBundle bundle = LoadAssetBundle(assetBundleName);
            return bundle == null ? null : new AssetBundleLoadAssetOperationFull(bundle, assetName, type);
        }

        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            if (LoadAssetBundle(assetBundleName) == null)
            {
                return null;
            }
            AsyncOperation load = SceneManager.LoadSceneAsync(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
            return load == null ? null : new AssetBundleLoadLevelOperation(load);
        }

        public static void UnloadAssetBundle(string assetBundleName)
        {
            AssetBundle bundle;
            if (s_LoadedBundles.TryGetValue(assetBundleName, out bundle))
            {
                bundle.Unload(false);
                s_LoadedBundles.Remove(assetBundleName);
            }
        }
    }
}
