/*
 * Wraps a scene load's AsyncOperation so that a coroutine yielding on it waits until the scene has
 * finished loading.
 */
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Done when the scene load is.
    /// </summary>
    public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
    {
        private readonly AsyncOperation m_Request;

        public AssetBundleLoadLevelOperation(AsyncOperation request)
        {
            m_Request = request;
        }

        public override bool IsDone()
        {
            return m_Request.isDone;
        }
    }
}
