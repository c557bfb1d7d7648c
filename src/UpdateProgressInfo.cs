/// <summary>
/// Progress of the current update step, written by UpdateManager and read by UpdateProgress.
/// </summary>
public class UpdateProgressInfo
{
    public long sizeToDownload;
    public long sizeDownloaded;
    // 0..1
    public float progress;
    // bytes per second
    public float speed;
}
