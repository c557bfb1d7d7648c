// Stand-in for Unity's engine: AssetBundle. A stand-in bundle file is plain text: the asset and scene names it holds, one a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        private readonly List<string> m_Names = new List<string>();

        /// <summary>Null, with an error logged, where the file is missing.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length > 0)
                    bundle.m_Names.Add(line.Trim());
            }
            s_Loaded.Add(bundle);
            return bundle;
        }

        internal bool Holds(string name)
        {
            return m_Names.Contains(name);
        }

        /// <summary>An object of that name where the bundle holds it, else null.</summary>
        public Object LoadAsset(string name, Type type)
        {
            if (!Holds(name))
                return null;
            Object asset = type == typeof(GameObject) ? new GameObject(name, false) : (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            s_Loaded.Remove(this);
        }
    }

    public class AssetBundleManifest : Object
    {
    }
}
