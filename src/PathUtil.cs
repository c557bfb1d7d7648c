using System;
using System.IO;
using UnityEngine;

public static class PathUtil
{
    // 资源服务器上的平台目录
    public static string TargetPlatform
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                default:
                    return Application.platform.ToString();
            }
        }
    }

    public static string GetCachedResFilePath(string fileName)
    {
        return Path.Combine(Util.GetSysRelativePath(), fileName);
    }

    /// <summary>
    /// Adds a time query, as the resource URLs have, so that no cache answers.
    /// </summary>
    public static string GetDownloadUri(string uri)
    {
        return string.Format("{0}{1}t={2}", uri, uri.Contains("?") ? "&" : "?", DateTime.UtcNow.ToBinary());
    }
}
