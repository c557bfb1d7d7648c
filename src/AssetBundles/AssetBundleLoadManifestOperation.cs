namespace AssetBundles
{
    public abstract class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperation
    {
    }
}
