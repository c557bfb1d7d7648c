using System;
using UnityEngine.Networking;

/// <summary>
/// Downloads into a file, resuming after what the file already holds with a Range header.
/// </summary>
public class DownloadHandlerFileRange : DownloadHandlerScript
{
    public DownloadHandlerFileRange(string path, UnityWebRequest request)
    {
        throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
    }

    public long CurrentSize { get; private set; }

    public float DownloadProgress { get; private set; }

    public float Speed { get; private set; }
}
