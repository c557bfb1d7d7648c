/// <summary>
/// The hot-update steps that UpdateManager broadcasts through Messenger.
/// </summary>
public enum EUpdateEvent
{
    StartGetVersion,
    GetVersionFailed,
    NeedUpdateApp,
    IsUptodate,
    NeedUpdateRes,
    StartUpdateRes,
    StartUnzipRes,
    CheckMd5,
    UpdateComplete,
    UpdateFailed,
    ShortOfSpace,
    BadNetwork,
}
