// Stand-in for Unity's engine: UnityEngine.SceneManagement, loading the scenes that loaded asset bundles hold.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene s_Active;

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        /// <summary>
        /// Loads a scene that a loaded bundle holds: a single load destroys every object not kept
        /// with DontDestroyOnLoad. Null, with an error logged, where no loaded bundle holds it.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!AssetBundle.s_Loaded.Exists(b => b.Holds(sceneName)))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in PlayerLoop.Objects())
                {
                    if (go.transform.parent == null && !go.m_DontDestroyOnLoad)
                        PlayerLoop.DestroyNow(go);
                }
                s_Active = new Scene { name = sceneName };
            }
            return new AsyncOperation { isDone = true };
        }
    }
}
