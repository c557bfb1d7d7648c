/*
 * Shows the update screen. It subscribes to update events in Awake and sets a tip text and a
 * progress state for each one. In Update it pulls progress from UpdateManager for the current
 * state into the scroll bar and text. When resources are current or the update completes, it finds
 * or creates the AppStart object and starts the game. Retry restarts the update only while
 * UpdateManager allows it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UpdateProgress : MonoBehaviour
{
    [SerializeField]
    private Text _appVersionTxt;
    [SerializeField]
    private Text _resVersionTxt;
    [SerializeField]
    private Text _tipsTxt;
    [SerializeField]
    private Scrollbar _scrollBar;
    [SerializeField]
    private Image _logo;
    [SerializeField]
    private Button _bugReportBtn;

    /// <summary>
    /// Selects what Update polls; None and Done leave the bar and text untouched.
    /// </summary>
    enum EProgressState
    {
        None,
        DownloadingRes,
        Unzipping,
        CheckingMd5,
        Done,
    }
    private EProgressState _progressState = EProgressState.None;
    // 进度条文件信息
    private long _totlaSize;
    /// <summary>
    /// Together with _totlaSize, holds the last sizes drawn, so Update rewrites the download text
    /// only when a size changes.
    /// </summary>
    private long _currentSize;

    /// <summary>
    /// Registering in Awake puts the handlers in place before Start methods, including
    /// UpdateManager's, broadcast their first events.
    /// </summary>
    void Awake()
    {
        Messenger.AddListener((int)EUpdateEvent.StartGetVersion, OnStartGetVersion);
        Messenger.AddListener((int)EUpdateEvent.GetVersionFailed, OnGetVersionFailed);
        Messenger.AddListener((int)EUpdateEvent.IsUptodate, OnIsUptodate);
        Messenger.AddListener((int)EUpdateEvent.StartUpdateRes, OnStartUpdateRes);
        Messenger.AddListener((int)EUpdateEvent.StartUnzipRes, OnStartUnzipRes);
        Messenger.AddListener((int)EUpdateEvent.UpdateComplete, OnUpdateComplete);
        Messenger.AddListener((int)EUpdateEvent.UpdateFailed, OnUpdateFailed);
        Messenger.AddListener((int)EUpdateEvent.ShortOfSpace, OnShortOfSpace);
        Messenger.AddListener((int)EUpdateEvent.BadNetwork, OnBadNetwork);
        Messenger.AddListener((int)EUpdateEvent.CheckMd5, OnCheckMd5);
        SetupLogo();
    }

    /// <summary>
    /// Ignored unless the last broadcast left CanRetry set, which happens after a failure event.
    /// </summary>
    public void Retry()
    {
        if (UpdateManager.Get().CanRetry)
        {
            UpdateManager.Get().StartUpdate();
        }
    }

    // Use this for initialization
    void Start()
    {
        _bugReportBtn.onClick.AddListener(SDKPlugin.bugReport);
        _appVersionTxt.text = GameStrings.Format("tid_app_version", Application.version);
        _resVersionTxt.text = GameStrings.Format("tid_res_version", Util.GetResVersion());
        // Shows the bad-network message at once without waiting for UpdateManager's own check.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnBadNetwork();
        }
    }

    void OnStartGetVersion()
    {
        _tipsTxt.text = GameStrings.Get("tid_get_version");
    }

    void OnGetVersionFailed()
    {
        _progressState = EProgressState.None;
        _tipsTxt.text = GameStrings.Get("tid_get_version_failed");
    }

    void OnIsUptodate()
    {
        _progressState = EProgressState.Done;
        _tipsTxt.text = GameStrings.Get("tid_res_currentNewest");
        StartApp();
    }

    void OnUpdateComplete()
    {
        _progressState = EProgressState.Done;
        _resVersionTxt.text = GameStrings.Format("tid_res_version", Util.GetResVersion());
        _tipsTxt.text = GameStrings.Get("tid_res_updateComplete");
        StartApp();
    }

    void OnUpdateFailed()
    {
        _progressState = EProgressState.None;
        _tipsTxt.text = GameStrings.Get("tid_res_update_failed");
    }
    void OnShortOfSpace()
    {
        _progressState = EProgressState.None;
        _tipsTxt.text = GameStrings.Get("tid_res_shortof_space");
    }
    void OnBadNetwork()
    {
        _progressState = EProgressState.None;
        _tipsTxt.text = GameStrings.Get("tid_res_bad_network");
    }
    void OnCheckMd5()
    {
        // The MD5 thread writes progress from 0 upward, which Update copies into the bar while in
        // this state.
        _progressState = EProgressState.CheckingMd5;
        _tipsTxt.text = GameStrings.Get("tid_res_check_files");
    }
    #region  download res
    void OnStartUpdateRes()
    {
        // No text is set here; Update writes the download text once the sizes first change.
        _progressState = EProgressState.DownloadingRes;
    }
    /// <summary>
    /// Leaves the tip text unchanged when UpdateManager has an error recorded.
    /// </summary>
    void OnStartUnzipRes()
    {
        _progressState = EProgressState.Unzipping;
        if (string.IsNullOrEmpty(UpdateManager.Get().Error))
        {
            _tipsTxt.text = GameStrings.Get("tid_res_unzipping");
        }
    }
    #endregion

    static GameObject s_appStart = null;

    /// <summary>
    /// Fills the bar and reuses an object named AppStart, creating one with an AppStart component
    /// if none is found. It then sets LoadABInfo and calls StartGame.
    /// </summary>
    void StartApp()
    {
        _scrollBar.size = 1f;
        s_appStart = GameObject.Find("AppStart");
        if (s_appStart == null)
        {
            s_appStart = new GameObject("AppStart", typeof(AppStart));
        }
        AppStart app = s_appStart.GetComponent(typeof(AppStart)) as AppStart;
        app.LoadABInfo = true;
        app.StartGame();
    }

    /// <summary>
    /// The download text is redrawn only when a size changed; unzip and MD5 progress is copied
    /// every frame from the value the worker threads write.
    /// </summary>
    void Update()
    {
        switch (_progressState)
        {
            case EProgressState.DownloadingRes:
                // The manager may already have been destroyed, in which case Get returns null.
                if (UpdateManager.Get() == null)
                {
                    return;
                }
                UpdateProgressInfo info = UpdateManager.Get().UpdateProgress;
                if (info == null || (_totlaSize == info.sizeToDownload && _currentSize == info.sizeDownloaded))
                {
                    return;
                }
                _totlaSize = info.sizeToDownload;
                _currentSize = info.sizeDownloaded;
                _scrollBar.size = info.progress;
                // Sizes and speed are formatted by FileUtilEx.ConvertFileSize into the localized
                // download-progress string.
                _tipsTxt.text = GameStrings.Format("tid_res_downloadProgress", FileUtilEx.ConvertFileSize(_currentSize), FileUtilEx.ConvertFileSize(_totlaSize), FileUtilEx.ConvertFileSize((long)info.speed));
                break;
            case EProgressState.Unzipping:
            case EProgressState.CheckingMd5:
                _scrollBar.size = UpdateManager.Get().UpdateProgress.progress;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Languages other than these three keep the sprite assigned in the scene.
    /// </summary>
    private void SetupLogo()
    {
        switch (Util.GetDisplayLanguage())
        {
            case SystemLanguage.English:
                _logo.sprite = Resources.Load<Sprite>("UIRes/Loading/Logo_en");
                break;
            case SystemLanguage.ChineseSimplified:
                _logo.sprite = Resources.Load<Sprite>("UIRes/Loading/Logo_cn");
                break;
            case SystemLanguage.ChineseTraditional:
                _logo.sprite = Resources.Load<Sprite>("UIRes/Loading/Logo_tw");
                break;
            default:
                break;
        }
    }
}
