using UnityEngine;

/// <summary>
/// Reports update steps to the analytics service, which this build does not have: the event is
/// logged.
/// </summary>
public class ReportUtil
{
    private static readonly ReportUtil s_instance = new ReportUtil();

    public static ReportUtil Get()
    {
        return s_instance;
    }

    public void Report(EUpdateEvent evt)
    {
        Debug.Log("Report: " + evt);
    }
}
