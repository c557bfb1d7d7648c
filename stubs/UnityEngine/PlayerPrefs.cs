// Stand-in for Unity's engine: PlayerPrefs, kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Keeps pairs as tab-separated lines and rewrites the whole file on every Set, whereas Unity's
    /// PlayerPrefs reach disk only on Save or on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;
        private static string s_File;

        private static Dictionary<string, string> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (s_Values == null || s_File != file)
            {
                s_File = file;
                s_Values = new Dictionary<string, string>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0)
                            s_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            return s_Values;
        }

        private static void Set(string key, string value)
        {
            Values()[key] = value;
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values())
                lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(s_File, lines);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString());
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values().TryGetValue(key, out string v) ? v : defaultValue;
        }
    }
}
