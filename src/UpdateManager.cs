/*
 * Drives the startup resource update as a chain of steps: fetch the version list, compare app and
 * resource versions, probe and download a zip of changed resources, extract it on a worker thread,
 * then verify the files against the MD5 manifest on another worker thread. Each step starts the
 * next one from a web callback, a coroutine or the per-frame Update poll. Update picks up
 * completion flags set by the worker threads and acts on them on the main thread. PlayerPrefs
 * flags mark an unzip or MD5 check in progress so StartUpdate can resume it after an interrupted
 * launch. Progress goes into a shared UpdateProgressInfo, and outcomes are announced as
 * EUpdateEvent values through BroadCast.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine.Networking;
using System.Threading;

// 更新模块
//所有的文件更新都保存在磁盘缓存目录中
public class UpdateManager : MonoBehaviour
{
    // single instance
    private static UpdateManager s_instance = null;

    /// <summary>
    /// Name of the manifest read by CheckingMd5 from the cache folder; StartUpdate deletes it when
    /// a resumed unzip finds its zip gone.
    /// </summary>
    public const string UpdateFileName = "update.txt";
    //上次更新是否解压中断
    private const string IsUnzipping = "IsUnzipping";
    //解压的Zip文件名
    private const string ZipFileName = "ZipFileName";
    // 上次是否在校验md5中断
    private const string IsChckingMd5 = "IsChckingMd5";

    #region Inspextor Public Field
    /// <summary>
    /// Compared with the server's app version in CheckUpdateClient, used as a path segment of
    /// remote resource URLs, and used as the name of the cache subfolder that RemoveOldVersion
    /// keeps.
    /// </summary>
    public string InternalVersion = "1.0.0";

    //是否是内网环境
    public bool IsIntranet = false;
    //SDK调试信息
    public bool ShowDebugUI = false;

    //地区区分
    public TargetRegion Region = TargetRegion.TapTap;
    //重试次数
    public int TryCount = 3;

    // 线上版本域名
    public string VersionURI = string.Empty;
    // 资源域名
    public string ResURL = string.Empty;
    #endregion

    #region object fields
    /// <summary>
    /// Entry from the version list whose bundleId matched, set by OnGetVersionConfig.
    /// </summary>
    VersionInfo _remoteVersion;
    /// <summary>
    /// Local resource version, read from Util in Start; forms the first version in the zip name and
    /// the baseline for CheckUpdateRes.
    /// </summary>
    string _currentResVersion = "0";
    
    /// <summary>
    /// Follows the pattern update_&lt;current&gt;_&lt;remote&gt;.zip and is persisted under the
    /// ZipFileName key so a resumed unzip can find the file again.
    /// </summary>
    string _zipFileName;
    string _remoteZipPath;
    string _localZipPath;

    /// <summary>
    /// True while DownloadZipFile has a request in flight; Update reads the download handler only
    /// while this is set.
    /// </summary>
    bool _isDownloadingZip = false;
	// 解压完成
	bool _isUnzipComplete = false;
    // md5计算完毕
    bool _isMd5Complete = false;
    //解压完成后是否需要再次检查版本更新资源信息
    bool _checkVerAgain = false;
	// 解压线程
	Thread _unzipThread;
    // md5线程
    Thread _md5Thread;

    //当前下载请求
    UnityWebRequest _currentDownloading;
    #endregion
    //更新进度
    UpdateProgressInfo _updateProgress = new UpdateProgressInfo();

    //非局域网下超过该大小需提示用户
    long _requireTipSize = 10 * 1024 * 1024;

    //cache file folder full path
    string _cachedFileFolder = string.Empty;

    /// <summary>
    /// Returns the instance registered in Awake, or null once OnDestroy has run.
    /// </summary>
    public static UpdateManager Get()
    {
        return s_instance;
    }

    public VersionInfo RemoteVersion
    {
        get { return _remoteVersion; } 
    }
    public UpdateProgressInfo UpdateProgress
    {
        get { return _updateProgress; }
    }

    /// <summary>
    /// Message of the latest failure, where an empty string means the current step succeeded;
    /// written by the worker threads as well as the main thread.
    /// </summary>
    public string Error { get; private set; }
    /// <summary>
    /// Set by BroadCast for failure events and cleared in Start and StartUpdate;
    /// UpdateProgress.Retry checks it before restarting.
    /// </summary>
    public bool CanRetry { get; private set; }

    void Awake()
    {
        s_instance = this;

        // Inspector settings are pushed to Util and SDKPlugin before any network work, so later
        // steps see the chosen region and debug mode.
        Util.InternalVersion = InternalVersion;
        SDKPlugin.setIsShowDebug(ShowDebugUI);
        SDKPlugin.setRegion((int)Region);
        SDKPlugin.setAvatarSavePath(Util.AvatarIconPath);
        // 场景里已填写的地址优先
        string versionUri = VersionURI, resUrl = ResURL;
        // Picks default addresses; the region name in lower case becomes the last segment of
        // ResURL, so TapTap gives .../update/taptap.
        if (IsIntranet)
        {
            VersionURI = "http://192.168.0.128:8002/clientversion";
            ResURL = "http://192.168.0.252/update/" + Region.ToString().ToLowerInvariant();
        }
        else
        {
            ResURL = "http://update.example/update/" + Region.ToString().ToLowerInvariant();
            if (Region == TargetRegion.TapTap)
            {
                VersionURI = "http://203.0.113.10:8002/clientversion";
            }
            else
            {
                VersionURI = "http://203.0.113.10:8002/clientversion";
            }
        }
        // Restores the values captured before the defaults were written, so a non-empty inspector
        // value wins over the default.
        VersionURI = string.IsNullOrEmpty(versionUri) ? VersionURI : versionUri;
        ResURL = string.IsNullOrEmpty(resUrl) ? ResURL : resUrl;

        GameStrings.LoadCategory("update");
    }

    void Start()
    {
        SetResolution();
        Application.runInBackground = true;
        Application.targetFrameRate = 30;
        CanRetry = false;
        SDKPlugin.setLanguage(Util.getLanguageKey());
        // Must be read before StartUpdate, since CheckUpdateRes compares the remote resource
        // version against it.
        _currentResVersion = Util.GetResVersion();

        try
        {
            // make sure path is created
            _cachedFileFolder = CachedFileFolder();
        }
        catch (System.Exception e)
        {
            // A failure to create the cache folder is reported as ShortOfSpace and stops here;
            // BroadCast makes the error retryable.
            Error = e.Message;
            BroadCast(EUpdateEvent.ShortOfSpace);
            return;
        }

        StartUpdate();
    }

    /// <summary>
    /// On mobile, lowers the resolution to a 1280x720 design size, widened or heightened to the
    /// screen's aspect ratio, with each side rounded up to an even number. Example: a 2560x1080
    /// screen has ratio 2.37, so the width becomes floor(720*2.37)=1706, and since 1706 &lt; 2560
    /// the resolution becomes 1706x720. A 2048x1080 screen gives 1365, which is bumped to 1366.
    /// </summary>
    void SetResolution()
    {
        if (Application.isMobilePlatform)
        {
            int width = Screen.width;
            int height = Screen.height;
            int resWidth = 0;
            int resHeight = 0;
            int storyWidth = 1280;
            int storyHeight = 720;
            float ratio = (float)storyWidth / (float)storyHeight;
            float screenRatio = (float)width / (float)height;
            if (ratio < screenRatio)
            {
                storyWidth = Mathf.FloorToInt(storyHeight * screenRatio);
            }
            else if (ratio > screenRatio)
            {
                storyHeight = Mathf.FloorToInt(storyWidth / screenRatio);
            }
            // Only downscales: if the screen is not wider than the adjusted width, resWidth stays
            // 0 and the resolution is left alone.
            if (storyWidth < width)
            {
                resWidth = storyWidth;
                resHeight = storyHeight;
            }
            if (resWidth > 0 && resHeight > 0)
            {
                if (resWidth % 2 == 1)
                {
                    resWidth++;
                }
                if (resHeight % 2 == 1)
                {
                    resHeight++;
                }
                Screen.SetResolution(resWidth, resHeight, true);
            }
        }
    }

    /// <summary>
    /// Entry point, also called by UpdateProgress.Retry; resumes from the state persisted in
    /// PlayerPrefs. An interrupted unzip is checked first, then an interrupted MD5 check, and
    /// otherwise a normal version check starts.
    /// </summary>
    public void StartUpdate()
    {
        CanRetry = false;
        if (PlayerPrefs.GetInt(IsUnzipping, 0) == 1)
        {
            _zipFileName = PlayerPrefs.GetString(ZipFileName);
            // The zip name saved by CheckUpdateRes locates the file the interrupted unzip was
            // working on.
            _localZipPath = PathUtil.GetCachedResFilePath(_zipFileName);
            if (File.Exists(_localZipPath))
            {
                // Makes a failed MD5 check after this resumed unzip fall back to a full version
                // check instead of reporting failure.
                _checkVerAgain = true;
                StartUnzipRes();
            }
            else
            {
                // With the zip gone the unzip cannot resume, so the flag and the update manifest
                // are dropped and the flow starts over.
                PlayerPrefs.SetInt(IsUnzipping, 0);
                var updateFile = PathUtil.GetCachedResFilePath(UpdateFileName);
                if (File.Exists(updateFile))
                {
                    File.Delete(updateFile);
                }
                CheckUpdate();
            }
        }
        else if (PlayerPrefs.GetInt(IsChckingMd5, 0) == 1)
        {
            CheckMd5();
        }
        else
        {
            CheckUpdate();
        }
    }

	/// <summary>
	/// Stops both worker threads and disposes the active request when the component goes away, then
	/// clears the singleton.
	/// </summary>
	void OnDestroy() 
	{
		if (_unzipThread != null && _unzipThread.IsAlive) 
		{
			_unzipThread.Abort();
		}
        if (_md5Thread != null && _md5Thread.IsAlive)
        {
            _md5Thread.Abort();
        }

		_isDownloadingZip = false;
        if (_currentDownloading != null)
        {
            _currentDownloading.Dispose();
            _currentDownloading = null;
        }
		s_instance = null;
	}

    /// <summary>
    /// Runs once per frame. While downloading, it copies progress from the handler. It also turns
    /// the completion flags set by the unzip and MD5 threads into follow-up actions here on the
    /// main thread, where PlayerPrefs, file deletion and BroadCast run. Each flag is cleared first
    /// so its branch runs once.
    /// </summary>
    void Update()
    {
        if (_isDownloadingZip)
        {
            // The handler was installed by DownloadZipFile; its size, progress and speed feed the
            // UpdateProgress screen.
            DownloadHandlerFileRange downloadFileHandler = _currentDownloading.downloadHandler as DownloadHandlerFileRange;
            _updateProgress.sizeDownloaded = downloadFileHandler.CurrentSize;
            _updateProgress.progress = downloadFileHandler.DownloadProgress;
            _updateProgress.speed = downloadFileHandler.Speed;
        }
        else if (_isUnzipComplete)
        {
            _isUnzipComplete = false;
            // The zip is deleted whether or not extraction failed, so after a failed unzip the
            // next attempt downloads it again.
            PlayerPrefs.SetInt(IsUnzipping, 0);
            if (File.Exists(_localZipPath))
            {
                File.Delete(_localZipPath);
            }
            if (string.IsNullOrEmpty(Error))
            {
                //检查MD5
                CheckMd5();
            }
            else
            {
                BroadCast(EUpdateEvent.UpdateFailed);
            }
        }
        else if(_isMd5Complete)
        {
            // Success ends the update. A failure after a resumed unzip restarts from the version
            // check, and any other failure is reported.
            _isMd5Complete = false;
            PlayerPrefs.SetInt(IsChckingMd5, 0);
            if (string.IsNullOrEmpty(Error))
            {
                BroadCast(EUpdateEvent.UpdateComplete);
            }
            else if (_checkVerAgain)
            {
                CheckUpdate();
            }
            else
            {
                BroadCast(EUpdateEvent.UpdateFailed);
            }
        }
    }
        
    /// <summary>
    /// Clears Error and both resume flags, so a restart from here begins at the version check.
    /// </summary>
    public void CheckUpdate()
    {
        Error = string.Empty;

        PlayerPrefs.SetInt(IsUnzipping, 0);
        PlayerPrefs.SetInt(IsChckingMd5, 0);

        // Without network the flow stops with BadNetwork.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            BroadCast(EUpdateEvent.BadNetwork);
            return;
        }
        BroadCast(EUpdateEvent.StartGetVersion);
        // The request is asynchronous: its reply arrives later in OnGetVersionConfig, so
        // RemoveOldVersion below runs before the version list is handled.
        WebDownloader.Get().DownloadText(PathUtil.GetDownloadUri(VersionURI), OnGetVersionConfig);

        //清理旧的版本资源
        RemoveOldVersion();
    }

    void OnGetVersionConfig(string jsonConfig)
    {
        // The literal "error" is what WebDownloader passes once its retries are used up.
        if (jsonConfig.Equals("error"))
        {
            Debug.Log("error:" + jsonConfig);
            BroadCast(EUpdateEvent.GetVersionFailed);
            return;
        }
        try
        {
            Debug.Log("jsonConfig:" + jsonConfig);
            // Unescapes HTML entities in the reply before parsing it as JSON into VersionInfos.
            jsonConfig = jsonConfig.Replace("&amp;", "&")
                .Replace("&lt;", "<")
                .Replace("&gt;", ">")
                .Replace("&quot;", "\"")
                .Replace("&#39;", "\'");
            VersionInfos verson = JsonUtility.FromJson<VersionInfos>(jsonConfig);
            Debug.Log(verson);
            string bundleId = Application.identifier;
            if (IsIntranet)
            {
                // On the intranet the region name takes the place of the app identifier when
                // matching entries; the comparison ignores case and stops at the first match.
                bundleId = Region.ToString();
            }
            foreach (var ver in verson.versions)
            {
                if (ver.bundleId.Equals(bundleId, StringComparison.OrdinalIgnoreCase))
                {
                    _remoteVersion = ver;
                    SDKPlugin.m_CheckApp = _remoteVersion.checkapp;
                    // Review mode is switched on when the entry's review field equals the
                    // installed app version, e.g. review "1.2.0" with Application.version "1.2.0".
                    SDKPlugin.setReview(ver.review.Equals(Application.version, StringComparison.OrdinalIgnoreCase));
                    SDKPlugin.setServer(ver.server);
                    SDKPlugin.setSrcEncrypt(ver.encrypt);
                    break;
                }
            }
        }
        catch (System.Exception e)
        {
            Error = e.Message;
            Debug.LogErrorFormat("Parse update config Failed! ({0})", e.Message);
        }
        finally
        {
            // Runs even when parsing threw, so a parse error ends in GetVersionFailed unless
            // _remoteVersion was already set.
            OnGetVersionComplete();
        }
    }
    /// <summary>
    /// Fails when no entry matched; otherwise CheckUpdateClient chooses between an app update, a
    /// resource check and up-to-date.
    /// </summary>
    void OnGetVersionComplete()
    {
        if (_remoteVersion != null)
        {
            if (CheckUpdateClient())
            {
                return;
            }
        }
        else
        {
            BroadCast(EUpdateEvent.GetVersionFailed);
        }
    }

    /// <summary>
    /// Check if need update app version first
    /// </summary>
    bool CheckUpdateClient()
    {
        // Compares with System.Version, so "1.0.10" counts as newer than "1.0.9". Example: remote
        // 1.0.1 against InternalVersion 1.0.0 gives state 1 and NeedUpdateApp. Equal versions go
        // on to the resource check, and a local build newer than the server skips resources and
        // reports IsUptodate. Returns true only for the app-update case.
        Version tVersion = new Version(_remoteVersion.version);
        int state = tVersion.CompareTo(new Version(InternalVersion));
        // Review?
        Util.IsClientNewerThanServer = state < 0;

        if (state > 0) //服务器版本大于本地版本 ， 需要更新App
        {
            // A missing appUrl is only logged; NeedUpdateApp is still broadcast.
            if (string.IsNullOrEmpty(_remoteVersion.appUrl))
            {
                Debug.LogErrorFormat("Require App URL: {0}", _remoteVersion.bundleId);
            }
            BroadCast(EUpdateEvent.NeedUpdateApp);

            return true;
        }
        else if (state == 0)
        {
            CheckUpdateRes();
        }
        else
        {
            BroadCast(EUpdateEvent.IsUptodate);
        }
        return false;
    }

    /// <summary>
    /// Check if need update hotfix or assetbundle
    /// </summary>
    void CheckUpdateRes()
    {
        // Downloads only when the remote resource version is strictly newer.
        Version remoteRes = new Version(_remoteVersion.res);
        if (remoteRes.CompareTo(new Version(_currentResVersion)) > 0)
        {
            if (_updateProgress == null)
            {
                _updateProgress = new UpdateProgressInfo();
            }
            // Example: current 1.0.3 and remote 1.0.5 give update_1.0.3_1.0.5.zip under
            // ResURL/platform/InternalVersion/1.0.5/. The t= query holds the current UTC time, so
            // each request URL is distinct.
            _zipFileName = string.Format("update_{0}_{1}.zip", _currentResVersion, _remoteVersion.res);
            _localZipPath = PathUtil.GetCachedResFilePath(_zipFileName);
            _remoteZipPath = string.Format("{0}/{1}/{2}/{3}/{4}?t={5}", ResURL, PathUtil.TargetPlatform, InternalVersion, _remoteVersion.res, _zipFileName, DateTime.UtcNow.ToBinary());

            // Persisted so StartUpdate can find the zip if extraction is interrupted.
            PlayerPrefs.SetString(ZipFileName, _zipFileName);
            StartCoroutine(CheckResZip(_remoteZipPath));
        }
        else
        {
            BroadCast(EUpdateEvent.IsUptodate);
        }
    }

    /// <summary>
    /// Sends a HEAD request with an 8-second timeout to read the zip size, counts a zip already in
    /// the cache as downloaded, and then chooses between downloading, prompting and unzipping
    /// directly.
    /// </summary>
    IEnumerator CheckResZip(string uri)
    {
        _updateProgress.sizeDownloaded = 0;
        _updateProgress.sizeToDownload = 0;
        UnityWebRequest uwr = UnityWebRequest.Head(uri);
        uwr.timeout = 8;
        yield return uwr.SendWebRequest();
        if (uwr.isNetworkError || uwr.isHttpError)
        {
            Debug.LogErrorFormat("Download {0}, Error:{1}", uri, uwr.error);
            Error = uwr.error;
        }
        else
        {
            if (File.Exists(_localZipPath))
            {
                _updateProgress.sizeDownloaded = (new FileInfo(_localZipPath)).Length;
            }
            string size = uwr.GetResponseHeader("Content-Length");
            // If the header is missing or cannot be parsed, TryParse leaves sizeToDownload at 0.
            long.TryParse(size, out _updateProgress.sizeToDownload);
        }
        uwr.Dispose();

        if (string.IsNullOrEmpty(Error))
        {
            // Example: Content-Length of 30 MB with 5 MB already cached leaves 25 MB, so
            // HasEnoughSpace needs more than 75 MB free.
            long sizeToDownload = _updateProgress.sizeToDownload - _updateProgress.sizeDownloaded;
            if (HasEnoughSpace(sizeToDownload*3))
            {
                // 大小未知且本地没有压缩包时也下载
                if (sizeToDownload > 0 || !File.Exists(_localZipPath))
                {
                    // On a local area network, or below the 10 MB tip size, the download starts at
                    // once; otherwise NeedUpdateRes is broadcast and the download waits for
                    // StartDownloadRes.
                    if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || sizeToDownload < _requireTipSize)
                    {
                        StartDownloadRes();
                    }
                    else
                    {
                        BroadCast(EUpdateEvent.NeedUpdateRes);
                    }
                }
                else
                {
                    // 如果已经存在压缩包，直接解压文件
                    StartUnzipRes();
                }
            }
            else
            {
                // Also reached when the remaining size is unknown, because HasEnoughSpace still
                // demands its 50 MB floor.
                BroadCast(EUpdateEvent.ShortOfSpace);
            }
        }
        else
        {
            BroadCast(EUpdateEvent.UpdateFailed);
        }
    }

    /// <summary>
    /// Public so the download can start after NeedUpdateRes; uses the remote and local zip paths
    /// set by CheckUpdateRes.
    /// </summary>
    public void StartDownloadRes()
    {
        BroadCast(EUpdateEvent.StartUpdateRes);
        // 文件不存在，下载zip包
        StartCoroutine(DownloadZipFile(_remoteZipPath));
    }

	/// <summary>
	/// Streams the zip into _localZipPath through DownloadHandlerFileRange while Update polls
	/// progress, then hands a successful download to StartUnzipRes.
	/// </summary>
	IEnumerator DownloadZipFile(string uri)
	{
        _updateProgress.sizeDownloaded = 0;
        _updateProgress.progress = 0;
        // The setup sits in its own try because C# forbids yield return inside a try that has a
        // catch; only an IOException from this setup is caught.
        try
        {
            var localFolder = Path.GetDirectoryName(_localZipPath);
            if (!Directory.Exists(localFolder))
            {
                Directory.CreateDirectory(localFolder);
            }
            Debug.LogFormat("Start Download {0}", uri);

            _currentDownloading = UnityWebRequest.Get(uri);
            _currentDownloading.downloadHandler = new DownloadHandlerFileRange(_localZipPath, _currentDownloading);

            _isDownloadingZip = true;
        }
        catch (IOException e)
        {
            Error = e.Message;
            _isDownloadingZip = false;
            if (_currentDownloading != null)
            {
                _currentDownloading.Dispose();
                _currentDownloading = null;
            }
            BroadCast(EUpdateEvent.UpdateFailed);
            yield break;
        }

		yield return _currentDownloading.SendWebRequest();

        if (_currentDownloading.isNetworkError || _currentDownloading.isHttpError)
        {
            Error = _currentDownloading.error;
        }

        // Cleared before disposal so Update stops reading the handler of a disposed request.
        _isDownloadingZip = false;
        _currentDownloading.Dispose();
        _currentDownloading = null;

        if(!string.IsNullOrEmpty(Error))
        {
            Debug.LogErrorFormat("Download {0} - {1}", uri, Error);
            BroadCast(EUpdateEvent.UpdateFailed);
        }
		else 
		{
            // 下载成功，开始解压文件
            StartUnzipRes();
        }
    }
        
    /// <summary>
    /// Needs the zip to exist, since FileInfo.Length throws otherwise; each caller either checks
    /// for it or has just downloaded it. Example: a 40 MB zip requires more than 120 MB free.
    /// </summary>
    void StartUnzipRes()
    {
        //解压的空间大约是原来zip包的2倍多，这里预留3倍空间
        if (HasEnoughSpace((new FileInfo(_localZipPath)).Length*3))
        {
            _isUnzipComplete = false;
            BroadCast(EUpdateEvent.StartUnzipRes);
            // Written before the thread starts, so an interruption during extraction is resumed by
            // StartUpdate on the next launch.
            PlayerPrefs.SetInt(IsUnzipping, 1);
            _unzipThread = new Thread(UnzippingRes);
            _unzipThread.Start();
        }
        else
        {
            BroadCast(EUpdateEvent.ShortOfSpace);
        }
    }

    /// <summary>
    /// Runs on the unzip thread. It extracts the zip into the folder that holds it, receives
    /// progress through the out argument and records a failure in Error. Setting _isUnzipComplete
    /// as the final step hands the result to Update.
    /// </summary>
    void UnzippingRes()
    {
		try 
		{
		    _updateProgress.progress = 0;
            Error = string.Empty;
			FileUtilEx.DecompressToDirectory (_localZipPath, Path.GetDirectoryName(_localZipPath), out _updateProgress.progress);
		} 
		catch (System.Exception e) 
		{
			Error = e.Message;
		}
		_isUnzipComplete = true;
    }

    /// <summary>
    /// Builds a resource URL the same way as the zip URL, with the suffix inserted before the
    /// extension: "ui/main.bundle" with suffix "abc" becomes "ui/main_abc.bundle", and "config"
    /// becomes "config_abc".
    /// </summary>
    string GetRemoteResUri(string fileName, string suffix)
    {
        if(string.IsNullOrEmpty(Path.GetExtension(fileName)))
        {
            fileName = fileName + "_" + suffix;
        }
        else
        {
            int lastDotIdx = fileName.LastIndexOf('.');
            fileName = fileName.Insert(lastDotIdx, "_" + suffix);
        }
        return string.Format("{0}/{1}/{2}/{3}/{4}?t={5}", ResURL, PathUtil.TargetPlatform, InternalVersion, _remoteVersion.res, fileName, DateTime.UtcNow.ToBinary());
    }

    /// <summary>
    /// Drops one trailing slash so Path.GetDirectoryName in RemoveOldVersion returns the parent
    /// folder rather than the folder itself; e.g. "cache/1.0.0/" becomes "cache/1.0.0", whose
    /// parent is "cache".
    /// </summary>
    public string CachedFileFolder()
    {
        string dir = Util.GetSysRelativePath();
        if (dir.EndsWith("/"))
        {
            return dir.Substring(0, dir.Length - 1);
        }
        return dir;
    }

    //清理旧资源断版文件
    void RemoveOldVersion()
    {
        // Works on the parent of the cache folder and recursively deletes each subfolder whose
        // name differs from InternalVersion. With one subfolder or none, nothing is touched.
        // Errors are logged rather than rethrown, so the update carries on.
        string cacheFolder = Path.GetDirectoryName(_cachedFileFolder);
        if (!Directory.Exists(cacheFolder))
        {
            return;
        }
        try
        {
            string[] paths = Directory.GetDirectories(cacheFolder);
            if (paths.Length <= 1)
            {
                return;
            }
            for (int i = 0; i < paths.Length; ++i)
            {
                if (Path.GetFileName(paths[i]) == InternalVersion)
                {
                    continue;
                }
                Directory.Delete(paths[i], true);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// file MD5 check
    /// </summary>
    void CheckMd5()
    {
        // The flag is persisted first so an interrupted check is rerun by StartUpdate; the work
        // runs on its own thread and completes through _isMd5Complete in Update.
        PlayerPrefs.SetInt(IsChckingMd5, 1);
        BroadCast(EUpdateEvent.CheckMd5);
        _md5Thread = new Thread(CheckingMd5);
        _md5Thread.Start();
    }

    /// <summary>
    /// Runs on the MD5 thread. It loads the manifest from the cache folder and compares each listed
    /// file's MD5 with the stored value, ignoring case, and stops at the first mismatch. Progress
    /// is the fraction checked, e.g. 3 of 12 files gives 0.25. A manifest with no entries passes
    /// with no error.
    /// </summary>
    void CheckingMd5()
    {
        Error = string.Empty;
        UpdateManifest updateManifest = new UpdateManifest();
        string path = Path.Combine(_cachedFileFolder, UpdateFileName);
        if(File.Exists(path))
        {
            updateManifest.Load(path);
        }
        else
        {
            Error = "CheckMd5 failed: No update manifest!";
            _isMd5Complete = true;
            return;
        }
        int currentCheck = 0;
        int total = updateManifest.ItemsDict.Values.Count;
        _updateProgress.progress = 0;
        foreach (var item in updateManifest.ItemsDict.Values)
        {
            if(item.md5.Equals(CryptoUtils.MD5File(Path.Combine(_cachedFileFolder, item.fileName)), StringComparison.OrdinalIgnoreCase))
            {
                ++currentCheck;
                _updateProgress.progress = (currentCheck*1.0f) / total;
            }
            else
            {
                Error = "Md5 Mismatch: " + item.fileName;
                _isMd5Complete = true;
                return;
            }
        }
        _isMd5Complete = true;
    }

    /// <summary>
    /// 检查剩余控件是否能够满足要下载大小
    /// 剩余空间缺少50M提示CG会崩溃
    /// </summary>
    bool HasEnoughSpace(long size)
    {
        //缺少50M的空间提示
        long minSpaceLimit = 50*1024*1024;
        // Requests under 50 MB are raised to 50 MB, and free space must be strictly larger: a 20
        // MB request still needs more than 50 MB free.
        if (size < minSpaceLimit)
        {
            size = minSpaceLimit;
        }
        return SDKPlugin.getFreeSpace().CompareTo(size) > 0;
    }

    /// <summary>
    /// Logs the event, marks the four failure events as retryable, then sends the event id through
    /// Messenger to listeners such as UpdateProgress and reports it through ReportUtil.
    /// </summary>
    void BroadCast(EUpdateEvent evt)
    {
        Debug.Log(evt.ToString());
        if (evt == EUpdateEvent.ShortOfSpace
            || evt == EUpdateEvent.GetVersionFailed
            || evt == EUpdateEvent.UpdateFailed
            || evt == EUpdateEvent.BadNetwork)
        {
            CanRetry = true;
        }
        Messenger.Broadcast((int)evt);
        ReportUtil.Get().Report(evt);
    }
}
