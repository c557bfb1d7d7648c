using System.IO;
using UnityEngine;

/// <summary>
/// Bridge to the phone's native SDK. It keeps the values the game hands it; the calls that reach
/// the SDK itself log, because this build has no native SDK.
/// </summary>
public class SDKPlugin
{
    private static bool s_IsShowDebugUI;
    private static string s_AvatarSavePath;
    private static string s_Language;
    private static bool s_IsReview;
    private static string s_Server;
    private Share m_Share;

    // 地区，0为未设置
    public static int Region { get; private set; }
    // 登录后的服务器与角色编号
    public static string Sid = string.Empty;
    public static string Pid = string.Empty;
    // 是否检查App
    public static bool m_CheckApp;
    // 脚本包是否加密
    public static bool IsSrcEncrypted { get; private set; }

    public static void setRegion(int region)
    {
        Region = region;
    }

    public static void setIsShowDebug(bool show)
    {
        s_IsShowDebugUI = show;
    }

    public static bool getIsShowDebugUI()
    {
        return s_IsShowDebugUI;
    }

    public static void setAvatarSavePath(string path)
    {
        s_AvatarSavePath = path;
    }

    public static void setLanguage(string language)
    {
        s_Language = language;
    }

    public static void setReview(bool review)
    {
        s_IsReview = review;
    }

    public static void setServer(string server)
    {
        s_Server = server;
    }

    public static void setSrcEncrypt(bool encrypt)
    {
        IsSrcEncrypted = encrypt;
    }

    /// <summary>
    /// Free bytes of the drive that holds persistentDataPath.
    /// </summary>
    public static long getFreeSpace()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        return new DriveInfo(Path.GetFullPath(Application.persistentDataPath)).AvailableFreeSpace;
    }

    public static void bugReport()
    {
        Debug.Log("SDKPlugin.bugReport: no native SDK in this build");
    }

    public void setShareObj(Share share)
    {
        m_Share = share;
        Debug.Log("SDKPlugin.setShareObj: no native SDK in this build");
    }
}
