/*
 * Abstract base for the operations that load a single asset from a bundle.
 */
namespace AssetBundles
{
    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
    }
}
