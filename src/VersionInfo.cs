using System;

/// <summary>
/// One entry of the server's version file, matched to the app by bundleId.
/// </summary>
[Serializable]
public class VersionInfo
{
    public string bundleId;
    // 线上App版本
    public string version;
    // 资源版本
    public string res;
    public string appUrl;
    // 审核中的App版本
    public string review;
    public string server;
    public bool encrypt;
    public bool checkapp;
}
