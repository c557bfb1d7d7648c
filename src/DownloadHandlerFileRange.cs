/*
 * Streams a download into a file so that a broken download can resume. The constructor opens the
 * file at its end and asks only for the missing bytes. The content-length header then fixes the
 * total, and each data chunk is appended and updates progress and speed.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Downloads into a file, resuming after what the file already holds with a Range header.
/// </summary>
public class DownloadHandlerFileRange : DownloadHandlerScript
{
    private readonly FileStream _file;
    private readonly UnityWebRequest _request;
    private long _startSize;
    private long _totalSize;
    private float _startTime;

    public DownloadHandlerFileRange(string path, UnityWebRequest request)
    {
        _request = request;
        _file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
        _file.Seek(0, SeekOrigin.End);
        CurrentSize = _startSize = _file.Length;
        // An empty file sends no Range header, so the whole file is requested.
        if (CurrentSize > 0)
        {
            request.SetRequestHeader("Range", "bytes=" + CurrentSize + "-");
        }
        _startTime = Time.realtimeSinceStartup;
    }

    // 已写入文件的字节数
    public long CurrentSize { get; private set; }

    // 0..1
    public float DownloadProgress { get; private set; }

    // bytes per second of this download
    public float Speed { get; private set; }

    protected override void ReceiveContentLengthHeader(ulong contentLength)
    {
        // 服务器不支持断点续传时整个文件重新下载
        if (_request.responseCode == 200 && CurrentSize > 0)
        {
            _file.SetLength(0);
            CurrentSize = _startSize = 0;
        }
        // A resumed 206 answer announces only the remaining bytes, so the bytes already on disk
        // are added: 300 bytes on disk and 700 announced give a total of 1000.
        _totalSize = CurrentSize + (long)contentLength;
    }

    protected override bool ReceiveData(byte[] data, int dataLength)
    {
        // 错误页面不写入文件
        if (_request.responseCode >= 400)
        {
            return true;
        }
        _file.Write(data, 0, dataLength);
        CurrentSize += dataLength;
        DownloadProgress = _totalSize > 0 ? (float)CurrentSize / _totalSize : 0f;
        float elapsed = Time.realtimeSinceStartup - _startTime;
        // Speed counts only the bytes of this run, since _startSize leaves out what was on disk
        // before it began.
        Speed = elapsed > 0 ? (CurrentSize - _startSize) / elapsed : 0f;
        return true;
    }

    protected override void CompleteContent()
    {
        _file.Dispose();
    }

    public override void Dispose()
    {
        _file.Dispose();
    }
}
