// Stand-in for the Bugly crash-report SDK, which is not rebuilt: its calls log.
using UnityEngine;

public enum LogSeverity
{
    Log,
    LogDebug,
    LogInfo,
    LogWarning,
    LogAssert,
    LogError,
    LogException,
}

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("[Bugly] debug mode " + enable);
    }

    /// <summary>
    /// This stub only logs the id; unlike Bugly's agent, it starts no crash reporting.
    /// </summary>
    public static void InitWithAppId(string appId)
    {
        Debug.Log("[Bugly] init " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("[Bugly] exception handler enabled");
    }

    public static void PrintLog(LogSeverity level, string format, params object[] args)
    {
        Debug.Log("[Bugly] " + level + ": " + string.Format(format, args));
    }
}
