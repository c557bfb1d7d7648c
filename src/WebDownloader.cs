/*
 * Singleton coroutine host for HTTP GET requests. DownloadText fetches a string with retries and a
 * per-attempt timeout and passes it to a callback, and DownloadFile saves a response to a file.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using UnityEngine.Networking;

public class WebDownloader : MonoBehaviour
{
    private static WebDownloader s_instance = null;

    /// <summary>
    /// Attempts made by DownloadingText; with 0 the loop never runs and the callback gets the
    /// failure string straight away.
    /// </summary>
    public int TryCount = 3;
    /// <summary>
    /// Seconds allowed per attempt, applied by DownloadingText only.
    /// </summary>
    public int TimeOut = 8;

    public static WebDownloader Get()
    {
        return s_instance;
    }

    void Awake()
    {
        s_instance = this;
    }

    void OnDestroy()
    {
        s_instance = null;
    }

    #region http request public methods

    /*
        重试次数用尽仍失败时callback收到"error"
    */
    public void DownloadText(string uri, Action<string> callback = null)
    {
        StartCoroutine(DownloadingText(uri, callback));
    }

    // 下载文件到persistentDataPath
    public void DownloadFile(string uri, string path, Action callback = null)
    {
        StartCoroutine(DownloadingFile(uri, path, callback));
    }

    #endregion
    #region semi-public mothods

    /// <summary>
    /// Each failed attempt is disposed and counted, while a success passes the body to the callback
    /// and ends the loop. Example: with TryCount 3, two failures followed by a success deliver the
    /// text once.
    /// </summary>
    IEnumerator DownloadingText(string uri, Action<string> callback)
    {
        int tryCount = 0;
        while (tryCount < TryCount)
        {
            UnityWebRequest uwr = UnityWebRequest.Get(uri);
            uwr.timeout = TimeOut;
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogErrorFormat("Download {0}, Error:{1}", uri, uwr.error);
                ++tryCount;
            }
            else
            {
                if (callback != null)
                {
                    callback(uwr.downloadHandler.text);
                }
                uwr.Dispose();
                break;
            }
            uwr.Dispose();
        }

        if (tryCount >= TryCount)
        {
            if (callback != null)
            {
                callback("error");
            }
        }
    }

    /// <summary>
    /// Makes a single attempt with no timeout set, saving to a path relative to persistentDataPath.
    /// The callback runs after success or failure alike and is not told which happened.
    /// </summary>
    IEnumerator DownloadingFile(string uri, string path, Action callback)
    {
        UnityWebRequest uwr = UnityWebRequest.Get(uri);
        path = Path.Combine(Application.persistentDataPath, path);
        uwr.downloadHandler = new DownloadHandlerFile(path);

        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError || uwr.isHttpError)
        {
            Debug.LogError(uwr.error);
        }
        else
        {
            Debug.Log("File successfully downloaded and saved to " + path);
        }
        uwr.Dispose();
        if (callback != null)
        {
            callback();
        }
    }
    #endregion
}
