// Stand-in for Unity's engine: Application, with the identifier and version read from ProjectSettings.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        Android = 11,
        IPhonePlayer = 8,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Unknown = 42,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
    }

    public static class Application
    {
        /// <summary>
        /// A folder beside the program, unlike Unity's per-platform user data folder.
        /// </summary>
        internal static string s_PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        internal static NetworkReachability s_Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Stays English unless set internally; Unity reads the device's language.
        /// </summary>
        internal static SystemLanguage s_Language = SystemLanguage.English;
        private static Dictionary<string, string> s_Settings;

        public static int targetFrameRate = -1;
        public static bool runInBackground;

        /// <summary>A "key: value" line of ProjectSettings/ProjectSettings.asset.</summary>
        internal static string Setting(string key)
        {
            if (s_Settings == null)
            {
                s_Settings = new Dictionary<string, string>();
                string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "ProjectSettings.asset");
                // A missing settings file throws here, whereas Unity takes these values from the
                // built player.
                foreach (string line in File.ReadAllLines(path))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        s_Settings[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            return s_Settings.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static string identifier
        {
            get { return Setting("applicationIdentifier"); }
        }

        public static string version
        {
            get { return Setting("bundleVersion"); }
        }

        public static string persistentDataPath
        {
            get { return s_PersistentDataPath; }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static NetworkReachability internetReachability
        {
            get { return s_Reachability; }
        }

        public static bool isMobilePlatform
        {
            get { return false; }
        }

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer here, whatever the host; Unity reports the platform the game is
            // running on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return s_Language; }
        }
    }
}
