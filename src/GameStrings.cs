/*
 * Keeps a single table of texts for every loaded category. Get and Format read from it and fall
 * back to the key itself.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Texts loaded from Resources/Strings/&lt;category&gt;, one key=value a line.
/// </summary>
public static class GameStrings
{
    private static readonly Dictionary<string, string> s_Strings = new Dictionary<string, string>();

    public static void LoadCategory(string category)
    {
        TextAsset asset = Resources.Load<TextAsset>("Strings/" + category);
        if (asset == null)
        {
            Debug.LogErrorFormat("No strings for {0}", category);
            return;
        }
        using (StringReader reader = new StringReader(asset.text))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int eq = line.IndexOf('=');
                // Lines with no '=' or starting with '=' are skipped. A key repeated in a later
                // line or category overwrites the earlier text.
                if (eq > 0)
                    s_Strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
    }

    /// <summary>The key itself where it has no text.</summary>
    public static string Get(string key)
    {
        return s_Strings.TryGetValue(key, out string text) ? text : key;
    }

    public static string Format(string key, params object[] args)
    {
        // An unknown key becomes the format string itself, so its braces must be valid format
        // syntax.
        return string.Format(Get(key), args);
    }
}
