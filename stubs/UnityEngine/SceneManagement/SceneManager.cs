// Stand-in for Unity's engine: UnityEngine.SceneManagement (scenes held by loaded asset bundles) and AssetBundle.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work");
        }
    }
}
