using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Util
{
    // 包内版本号，由UpdateManager设置
    public static string InternalVersion = "1.0.0";
    // 客户端版本高于服务器版本（审核中）
    public static bool IsClientNewerThanServer = false;

    /// <summary>
    /// The hot-update folder &lt;persistentDataPath&gt;/res/&lt;InternalVersion&gt;/, created when missing.
    /// </summary>
    public static string GetSysRelativePath()
    {
        string dir = Application.persistentDataPath + "/res/" + InternalVersion + "/";
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// The version flag of the hot-update folder's manifest, else the app's own version.
    /// </summary>
    public static string GetResVersion()
    {
        string path = Path.Combine(GetSysRelativePath(), UpdateManager.UpdateFileName);
        if (File.Exists(path))
        {
            UpdateManifest manifest = new UpdateManifest();
            manifest.Load(path);
            if (!string.IsNullOrEmpty(manifest.Version))
                return manifest.Version;
        }
        return InternalVersion;
    }

    /// <summary>
    /// The system language where the game has texts for it, else English.
    /// </summary>
    public static SystemLanguage GetDisplayLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
                return SystemLanguage.ChineseSimplified;
            case SystemLanguage.ChineseTraditional:
                return SystemLanguage.ChineseTraditional;
            default:
                return SystemLanguage.English;
        }
    }

    /// <summary>
    /// The display language's key, as in the logo names: en, cn or tw.
    /// </summary>
    public static string getLanguageKey()
    {
        switch (GetDisplayLanguage())
        {
            case SystemLanguage.ChineseSimplified:
                return "cn";
            case SystemLanguage.ChineseTraditional:
                return "tw";
            default:
                return "en";
        }
    }

    // 头像保存目录
    public static string AvatarIconPath
    {
        get { return Application.persistentDataPath + "/avatar/"; }
    }

    public static bool IsPointerOverGameObject()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }
}
