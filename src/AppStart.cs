/*
 * Sets up the app on a GameObject that survives scene loads. Awake starts crash reporting, gives
 * the Share and ad components a back-reference to this instance, creates the SDK bridge and
 * initialises the object pools. StartGame then loads the asset bundle manifest, the Lua source
 * bundle and the loading scene, in that order. The rest of the class forwards native results,
 * pause changes and the Escape key to Lua subscribers through string events. It also uploads an
 * avatar file by HTTP POST and puts downloaded or cached images onto UI Image components.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using System;
using UnityEngine.Networking;

public class AppStart : MonoBehaviour
{
    /// <summary>
    /// Identifiers handed to the crash-reporting SDK in InitBuglySDK.
    /// </summary>
    private const string BuglyAppIDForAndroid = "YOUR_BUGLY_ANDROID_APP_ID";
    private const string BuglyAppIDForiOS = "YOUR_BUGLY_IOS_APP_ID";

    /// <summary>
    /// StartGame copies this into AssetBundleManager.LoadFromAb, so it must be set through
    /// LoadABInfo before StartGame is called.
    /// </summary>
    private bool m_LoadABInfo = false;
    //对应CP
    public SDKPlugin mSdkPlugin;
    //创世技
    public ChuangshangjiaAd mChuangshangjiaAd;
    //分享对象
    public Share mShareObject;

    /// <summary>
    /// Public so it can be changed in the Inspector; UploadingAvatar posts the avatar form to this
    /// address.
    /// </summary>
    public string m_uploadUrl = "http://upload.example:8001/index.php/SLGAdmin/photo/upload";

    /// <summary>
    /// The private callback methods below re-raise these events; an event with no subscriber is
    /// simply not raised.
    /// </summary>
    public event Action<string> onXdLoginReturnCallFun;
    public event Action<string> onXdLoginReturnErrorCallFun;
    public event Action<string> onQueryWithProductsReturnCallFun;
    public event Action<string> onUploadAvatarResultCallback;
    /// <summary>
    /// Carries a name and an argument string to the Lua side, e.g. ("OnApplicationPause", "true")
    /// or ("OnKeyDown", "Escape").
    /// </summary>
    public event Action<string, string> onSendMessageToLuaFun;

    public bool LoadABInfo
    {
        get
        {
            return m_LoadABInfo;
        }
        set
        {
            m_LoadABInfo = value;
        }
    }

    /// <summary>
    /// Debug output follows SDKPlugin's debug-UI flag, and that flag is set before InitWithAppId is
    /// called.
    /// </summary>
    void InitBuglySDK()
    {
        // 配置调试信息是否打印到屏幕
        BuglyAgent.ConfigDebugMode(SDKPlugin.getIsShowDebugUI());
        BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);
        BuglyAgent.EnableExceptionHandler();
        BuglyAgent.PrintLog(LogSeverity.LogInfo, "Init the bugly sdk");
    }

    /// <summary>
    /// Runs before Start. Because the GameObject is kept across scene loads, the events and
    /// coroutines here stay alive after the loading scene started by StartGame replaces the current
    /// one.
    /// </summary>
    void Awake()
    {
        InitBuglySDK();

        mShareObject = gameObject.GetComponent<Share>();

        if (mShareObject)
            mShareObject.appstart = this;

        mChuangshangjiaAd = gameObject.GetComponent<ChuangshangjiaAd>();

        // The splash ad is requested only when the ad component is present, and its first argument
        // is left empty.
        if(mChuangshangjiaAd)
        {
            mChuangshangjiaAd.appstart = this;
            //第一个参数 promoteid
            //第二个参数 appid
            mChuangshangjiaAd.LoadSplashAd(string.Empty, "YOUR_AD_APP_ID");
        }

        mSdkPlugin = new SDKPlugin();
        // GetComponent returns null when Share is absent, and that null is what the plugin then
        // receives.
        mSdkPlugin.setShareObj(gameObject.GetComponent<Share>());

        DontDestroyOnLoad(this.gameObject);

        //内存回收机制相关的
        ObjectPoolManager.Init();

        // Only mobile builds lose Unity logging; the Debug.Log calls in this class still print in
        // the editor and on desktop.
        if(Application.isMobilePlatform){
            //屏蔽掉unity的debug.log
            Debug.unityLogger.logEnabled = false;
        }
    }

    /// <summary>
    /// Despite its name, focus is Unity's pause flag: true when the app goes to the background and
    /// false when it resumes. It reaches Lua as the string "true" or "false".
    /// </summary>
    void OnApplicationPause(bool focus)
    {
        if (focus)
        {
            Debug.Log("OnApplicationPause true");

            if (onSendMessageToLuaFun != null)
                onSendMessageToLuaFun.Invoke("OnApplicationPause", "true");
        }
        else
        {
            Debug.Log("OnApplicationPause false");

            if (onSendMessageToLuaFun != null)
                onSendMessageToLuaFun.Invoke("OnApplicationPause", "false");
        }
    }

    void Start()
    {
        //禁止休眠

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }

    /// <summary>
    /// Call this only after LoadABInfo is set. When assets do not come from bundles, the language
    /// key is passed to the SDK right away. In both cases loading continues in the Initialize
    /// coroutine.
    /// </summary>
    public void StartGame()
    {
        AssetBundleManager.LoadFromAb = LoadABInfo;
        if (!LoadABInfo)
        {
            SDKPlugin.setLanguage(Util.getLanguageKey());
        }

        StartCoroutine(Initialize());
    }

    // Initialize the downloading url and AssetBundleManifest object.
    protected IEnumerator Initialize()
    {
        // Initialize AssetBundleManifest which loads the AssetBundleManifest object.
        var request = AssetBundleManager.Initialize();

        // A null request means there is nothing to wait for; the 0.1 second pause runs in either
        // case.
        if (request != null)
            yield return StartCoroutine(request);
        yield return new WaitForSeconds(0.1f);

        // Each step is awaited, so the loading scene starts only after the Lua source bundle
        // request has finished.
        if (AssetBundleManager.LoadFromAb)
        {
            yield return StartCoroutine(InstantiateLuaSrcAsync(AppConst.SRC_NAME, "read", SDKPlugin.IsSrcEncrypted));
            yield return StartCoroutine(InitializeLevelAsync("scenes/loading.ab", "Loading", false));
        }
    }

    /// <summary>
    /// Loads the named asset as a GameObject and passes isEncryption through to the bundle manager;
    /// a null request ends the coroutine without loading anything.
    /// </summary>
    protected IEnumerator InstantiateLuaSrcAsync(string assetBundleName, string assetName,bool isEncryption = false)
    {
        // Load asset
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject),isEncryption);

        if (request == null)
            yield break;

        yield return StartCoroutine(request);
    }

    /// <summary>
    /// Elapsed time uses realtimeSinceStartup, so Time.timeScale does not affect the logged
    /// duration.
    /// </summary>
    protected IEnumerator InitializeLevelAsync(string sceneAssetBundle, string levelName, bool isAdditive)
    {
        // This is simply to get the elapsed time for this phase of AssetLoading.
        float startTime = Time.realtimeSinceStartup;

        // Load level from assetBundle.
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(sceneAssetBundle, levelName, isAdditive);

        if (request == null)
            yield break;

        yield return StartCoroutine(request);

        // The scene bundle is returned to the manager only after the level request has completed.
        AssetBundleManager.UnloadAssetBundle(sceneAssetBundle);

        // Calculate and display the elapsed time.
        float elapsedTime = Time.realtimeSinceStartup - startTime;
        Debug.Log("Finished loading scene " + levelName + " in " + elapsedTime + " seconds");
    }

    /// <summary>
    /// These three pass a native result string on unchanged; nothing happens when no handler is
    /// subscribed.
    /// </summary>
    void onXdLoginReturnCall(string strToken)
    {
        if (onXdLoginReturnCallFun != null)
            onXdLoginReturnCallFun(strToken);
    }

    void onXdLoginReturnErrorCall(string strTokenError)
    {
        if (onXdLoginReturnErrorCallFun != null)
            onXdLoginReturnErrorCallFun(strTokenError);
    }

    void onQueryWithProductsReturnCall(string strData)
    {
        if (onQueryWithProductsReturnCallFun != null)
            onQueryWithProductsReturnCallFun(strData);
    }

    /// <summary>
    /// Public way to raise the Lua event from other C# code; agrs defaults to an empty string.
    /// </summary>
    public void onSendMessageToLuaFunCall(string strFun,string agrs = "")
    {
        if (onSendMessageToLuaFun != null)
            onSendMessageToLuaFun(strFun, agrs);
    }

    /// <summary>
    /// A null, empty or missing path is ignored, and onUploadAvatarResultCallback is not raised in
    /// that case.
    /// </summary>
    void UploadAvatar(string file)
    {

        if (string.IsNullOrEmpty(file))
        {
            return;
        }

        if (System.IO.File.Exists(file))
        {
            //上传头像
            StartCoroutine(UploadingAvatar(file));
        }
    }

    /// <summary>
    /// The whole file is read into memory and sent in the form field "avatar". Its name comes from
    /// SDKPlugin Region, Sid and Pid, e.g. 3, 1024 and 77 give "3_1024_77.png". The callback
    /// receives the request's error text on a network or HTTP failure, otherwise the string
    /// "success".
    /// </summary>
    IEnumerator UploadingAvatar(string path)
    {
        //这里是上传的图片路径
        byte[] imageData = System.IO.File.ReadAllBytes(path);
        //WWWForm这就是双引号冒号
        WWWForm formData = new WWWForm();
        //上传图片并且给图片申明格式名字，这里上传的是一张png图片所以这里给的也是png格式
        formData.AddBinaryData("avatar", imageData, string.Format("{0}_{1}_{2}.png", SDKPlugin.Region, SDKPlugin.Sid, SDKPlugin.Pid), "image/png");
        //发送请求
        UnityWebRequest uwr = UnityWebRequest.Post(m_uploadUrl, formData);
        yield return uwr.SendWebRequest();
        if (uwr.isNetworkError||uwr.isHttpError)
        {
            Debug.LogError(uwr.error);
            if (onUploadAvatarResultCallback != null)
                onUploadAvatarResultCallback(uwr.error);
        }
        else
        {
            Debug.Log("Upload complete!");
            if (onUploadAvatarResultCallback != null)
                onUploadAvatarResultCallback("success");
        }
        // Dispose runs on both paths, after the callback has been raised.
        uwr.Dispose();
    }

    void Update()
    {
        // On Android the back button also arrives as KeyCode.Escape, so Lua sees it as "OnKeyDown"
        // with "Escape".
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if (onSendMessageToLuaFun != null)
                onSendMessageToLuaFun.Invoke("OnKeyDown", "Escape");
        }
    }

#region CommonInterface

    /// <summary>
    /// The sprite goes onto trans's Image if it has one; luafunc then receives trans, sprite,
    /// texture, headPath and folder. folder is only passed through to Lua.
    /// </summary>
    public void LoadHeadImage(Transform trans, string headPath, XLua.LuaFunction luafunc, string folder)
    {
        StartCoroutine(GetSpriteByUrl(trans, headPath, luafunc, folder));
    }

    IEnumerator GetSpriteByUrl(Transform trans, string headPath, XLua.LuaFunction luafunc, string folder)
    {
        WWW www = new WWW(headPath);
        yield return www;
        // On a download error no sprite is set and luafunc is not called.
        if (www.error == null)
        {
            // trans is checked again after the download because it may have been destroyed while
            // the request was running.
            if (null == trans || trans.gameObject.IsNull())
                yield break;
            // Each read of www.texture makes a new texture, so it is read once.
            Texture2D texture = www.texture;
            // A pivot of (0,0) puts the sprite's origin at its bottom-left corner.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            if (trans)
            {
                UnityEngine.UI.Image contentImageBg = trans.GetComponent<UnityEngine.UI.Image>();
                if (contentImageBg)
                    contentImageBg.sprite = sprite;
                if (luafunc != null)
                    luafunc.Call(trans, sprite, texture, headPath, folder);
            }
        }
    }

    // 创建Image的时候添加了Border
    public void LoadHeadImage9(Transform trans, string headPath, Vector4 border, XLua.LuaFunction luafunc)
    {
        StartCoroutine(GetSpriteByUrl9(trans, headPath, border, luafunc));
    }

    /// <summary>
    /// Works like GetSpriteByUrl, but the sprite uses 100 pixels per unit, no extrusion, a tight
    /// mesh and the given border (left, bottom, right, top in pixels) for sliced Images. luafunc
    /// gets no folder argument.
    /// </summary>
    IEnumerator GetSpriteByUrl9(Transform trans, string headPath, Vector4 border, XLua.LuaFunction luafunc)
    {
        WWW www = new WWW(headPath);
        yield return www;
        if (www.error == null)
        {
            if (null == trans || trans.gameObject.IsNull())
                yield break;
            Texture2D texture = www.texture;
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0), 100.0f, 0, SpriteMeshType.Tight, border);
            if (trans)
            {
                UnityEngine.UI.Image contentImageBg = trans.GetComponent<UnityEngine.UI.Image>();
                if (contentImageBg)
                    contentImageBg.sprite = sprite;
                if (luafunc != null)
                    luafunc.Call(trans, sprite, texture, headPath);
            }
        }
    }

    public void GetFileToTrans(Transform trans, string urlPath, string folder="/httpDownPicCaChe")
    {
        StartCoroutine(GetLocalFile(trans, urlPath, folder));
    }

    /// <summary>
    /// The file name is the text after the last '/', e.g. "a/b/head.png" gives "head.png"; a
    /// urlPath without '/' is used whole. The file is read from persistentDataPath plus folder and
    /// must already exist, because ReadAllBytes throws otherwise.
    /// </summary>
    IEnumerator GetLocalFile(Transform trans, string urlPath, string folder = "/httpDownPicCaChe")
    {
        string[] arr = urlPath.Split('/');
        string fileName = string.Empty;
        fileName = arr[arr.Length - 1];
        string path = Application.persistentDataPath + folder;
        byte[] fileByte = System.IO.File.ReadAllBytes(path + "/" + fileName);
        // The 200 by 200 size is only a starting value; LoadImage resizes the texture to the
        // decoded image.
        Texture2D tex = new Texture2D(200, 200);
        tex.LoadImage(fileByte);
        // Yielding a plain object makes the coroutine wait one frame before the sprite is built.
        yield return tex;
        if (null == trans || trans.gameObject.IsNull())
            yield break;
        Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
        if (trans)
        {
            UnityEngine.UI.Image contentImageBg = trans.GetComponent<UnityEngine.UI.Image>();
            if (contentImageBg)
                contentImageBg.sprite = sprite;
        }
    }
#endregion
}
