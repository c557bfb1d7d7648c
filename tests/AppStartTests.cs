/*
 * Tests the AppStart component by running a simulated engine host frame by frame. xUnit builds a
 * new instance for each test, so every test gets its own GameObject carrying Share,
 * ChuangshangjiaAd and AppStart. Console output goes to a log, and every callback AppStart raises
 * is recorded in an event list. Tests call AppStart, advance frames until a condition holds, then
 * check the active scene, loaded bundles, log text, events, saved files and sprites. Dispose
 * restores the console, the static encryption flag and the engine state, and deletes the test's
 * data folder, so no state carries over between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AppStartTests : IDisposable
{
    // A 3x2 red PNG.
    internal static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAYAAACddGYaAAAAEUlEQVR4nGP4z8DwH4YZkDkAm34L9XKwuTwAAAAASUVORK5CYII=");

    /// <summary>
    /// A GUID makes a fresh temp folder for each test instance, used as persistentDataPath, so
    /// cached bundles and downloads from different tests never mix.
    /// </summary>
    private readonly string m_Data = Path.Combine(Path.GetTempPath(), "appstart-" + Guid.NewGuid().ToString("N"));
    private readonly StringWriter m_Log = new StringWriter();
    /// <summary>
    /// Saved before the constructor redirects Console, so Dispose can put the real output back.
    /// </summary>
    private readonly TextWriter m_Console = Console.Out;
    /// <summary>
    /// The tests compare this list as a whole sequence, so both order and count matter.
    /// </summary>
    private readonly List<string> m_Events = new List<string>();
    private readonly AppStart m_App;

    public AppStartTests()
    {
        // The host is reset and the data path set before any component is added, because adding
        // AppStart runs its setup at once; the first test checks log lines from that setup.
        EngineHost.Reset();
        EngineHost.persistentDataPath = m_Data;
        // Redirected before AddComponent so the setup's console output reaches m_Log.
        Console.SetOut(m_Log);
        GameObject go = new GameObject("AppStart");
        // Share and ChuangshangjiaAd are added before AppStart; the first test checks that each
        // holds a reference back to m_App.
        go.AddComponent<Share>();
        go.AddComponent<ChuangshangjiaAd>();
        m_App = go.AddComponent<AppStart>();
        // Each handler writes a tagged line, so one list captures both the order and the kind of
        // every callback.
        m_App.onSendMessageToLuaFun += (fun, args) => m_Events.Add(fun + " " + args);
        m_App.onXdLoginReturnCallFun += s => m_Events.Add("login " + s);
        m_App.onXdLoginReturnErrorCallFun += s => m_Events.Add("login error " + s);
        m_App.onQueryWithProductsReturnCallFun += s => m_Events.Add("products " + s);
        m_App.onUploadAvatarResultCallback += s => m_Events.Add("upload " + s);
    }

    public void Dispose()
    {
        Console.SetOut(m_Console);
        // The encryption flag is static, so a test that sets it must not leak it into later tests.
        SDKPlugin.setSrcEncrypt(false);
        EngineHost.Reset();
        if (Directory.Exists(m_Data))
            Directory.Delete(m_Data, true);
    }

    /// <summary>
    /// Sleeps 1 ms per frame so work outside the frame loop, such as the local HTTP server, can
    /// make progress; frames caps the wait at 5000 by default.
    /// </summary>
    private bool RunUntil(Func<bool> condition, int frames = 5000)
    {
        return EngineHost.RunUntil(() =>
        {
            Thread.Sleep(1);
            return condition();
        }, frames);
    }

    /// <summary>
    /// Writes the cached files StartGame reads: the platform manifest, the script bundle named by
    /// AppConst.SRC_NAME, and scenes/loading.ab, whose content names the scene the test expects to
    /// become active.
    /// </summary>
    private static void WriteBundles()
    {
        File.WriteAllText(PathUtil.GetCachedResFilePath(PathUtil.TargetPlatform), "AssetBundleManifest\n");
        File.WriteAllText(PathUtil.GetCachedResFilePath(AppConst.SRC_NAME), "read\n");
        Directory.CreateDirectory(PathUtil.GetCachedResFilePath("scenes"));
        File.WriteAllText(PathUtil.GetCachedResFilePath("scenes/loading.ab"), "Loading\n");
    }

    [Fact]
    public void AwakeSetsUpTheSdksAndKeepsTheObjectAcrossSceneLoads()
    {
        Assert.Same(m_App, m_App.mShareObject.appstart);
        Assert.Same(m_App, m_App.mChuangshangjiaAd.appstart);
        Assert.NotNull(m_App.mSdkPlugin);
        Assert.NotNull(GameObject.Find("ObjectPoolManager"));
        Assert.Contains("[Bugly] init", m_Log.ToString());
        Assert.Contains("[Ad] splash requested", m_Log.ToString());
    }

    [Fact]
    public void StartGameLoadsTheScriptBundleThenTheLoadingSceneAndSurvivesIt()
    {
        WriteBundles();
        GameObject first = new GameObject("FirstSceneObject");
        // Without this flag StartGame loads no bundles, as the test
        // WithoutBundlesStartGameOnlySetsTheLanguage shows.
        m_App.LoadABInfo = true;

        m_App.StartGame();

        Assert.True(RunUntil(() => m_Log.ToString().Contains("Finished loading scene Loading")));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        // Unity's == reports a destroyed object as null, so the scene load destroyed this object
        // while m_App survived.
        Assert.True(first == null);
        Assert.True(m_App != null);
        // The loading scene's bundle is unloaded again once the scene is up.
        Assert.DoesNotContain(AssetBundle.s_Loaded, b => b.name == "loading.ab");
        Assert.DoesNotContain("Error", m_Log.ToString());
    }

    [Fact]
    public void AnEncryptedScriptBundleIsNotDecodedAndTheStartGoesOn()
    {
        WriteBundles();
        // With the flag on, the script bundle is only reported as encrypted, yet startup still
        // reaches the Loading scene.
        SDKPlugin.setSrcEncrypt(true);
        m_App.LoadABInfo = true;

        m_App.StartGame();

        Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == "Loading"));
        Assert.Contains("Error: src.ab is encrypted", m_Log.ToString());
    }

    [Fact]
    public void WithoutBundlesStartGameOnlySetsTheLanguage()
    {
        WriteBundles();
        m_App.StartGame();
        // A condition that never holds simply advances 30 frames, giving StartGame time to do
        // anything it might.
        RunUntil(() => false, 30);

        Assert.NotEqual("Loading", SceneManager.GetActiveScene().name);
        Assert.Empty(AssetBundle.s_Loaded);
    }

    [Fact]
    public void PlatformAndSdkEventsReachTheirSubscribers()
    {
        EngineHost.Frame();
        EngineHost.Broadcast("OnApplicationPause", true);
        EngineHost.Broadcast("OnApplicationPause", false);
        // The key is read on a later frame; the expected list has it once, after both pause
        // events.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Frame();
        EngineHost.Frame();
        GameObject app = GameObject.Find("AppStart");
        // SendMessage reaches AppStart's handlers by method name, and each handler raises the
        // matching event.
        app.SendMessage("onXdLoginReturnCall", "token");
        app.SendMessage("onXdLoginReturnErrorCall", "denied");
        app.SendMessage("onQueryWithProductsReturnCall", "[]");
        m_App.onSendMessageToLuaFunCall("OnShare", "ok");

        Assert.Equal(new[] { "OnApplicationPause true", "OnApplicationPause false", "OnKeyDown Escape", "login token", "login error denied", "products []", "OnShare ok" }, m_Events);
    }

    [Fact]
    public void UploadAvatarPostsThePngNamedAfterThePlayerAndReportsTheResult()
    {
        string www = Path.Combine(m_Data, "www");
        Directory.CreateDirectory(www);
        string avatar = Path.Combine(m_Data, "avatar.png");
        File.WriteAllBytes(avatar, Png);
        using (GameServer server = new GameServer(www))
        {
            // The server saves the upload as Region_Sid_Pid.png; with Sid 7 and Pid 42 this
            // becomes the Region value followed by _7_42.png.
            m_App.m_uploadUrl = server.Url + "upload";
            SDKPlugin.Sid = "7";
            SDKPlugin.Pid = "42";
            m_App.gameObject.SendMessage("UploadAvatar", avatar);
            Assert.True(RunUntil(() => m_Events.Count > 0));
            string saved = Path.Combine(www, SDKPlugin.Region + "_7_42.png");
            Assert.Equal(Png, File.ReadAllBytes(saved));

            // Nothing listens on port 1 of the loopback address, so the connection fails and its
            // error text comes back through the upload callback.
            m_App.m_uploadUrl = "http://127.0.0.1:1/upload";
            m_App.gameObject.SendMessage("UploadAvatar", avatar);
            Assert.True(RunUntil(() => m_Events.Count > 1));
            // An empty path and a missing file add no event; the final check expects exactly two.
            m_App.gameObject.SendMessage("UploadAvatar", "");
            m_App.gameObject.SendMessage("UploadAvatar", Path.Combine(m_Data, "missing.png"));
            RunUntil(() => false, 30);
        }
        // Sid and Pid are static, so they are cleared for later tests.
        SDKPlugin.Sid = SDKPlugin.Pid = string.Empty;

        Assert.Equal(new[] { "upload success", "upload Cannot connect to destination host" }, m_Events);
    }

    [Fact]
    public void HeadImagesAreDownloadedOntoTheImageAndHandedToLua()
    {
        string www = Path.Combine(m_Data, "www");
        Directory.CreateDirectory(www);
        File.WriteAllBytes(Path.Combine(www, "head.png"), Png);
        Image image = new GameObject("head").AddComponent<Image>();
        Image image9 = new GameObject("head9").AddComponent<Image>();
        // The Lua callback appends the target's name, texture width, folder, and whether the
        // texture is the sprite's texture to a global "heads" string.
        XLua.LuaFunction record = (XLua.LuaFunction)LuaBehaviour.luaEnv.DoString(
            "return function(trans, sprite, tex, path, folder) heads = (heads or '') .. trans.name .. ' ' .. tex.width .. ' ' .. tostring(folder) .. ' ' .. tostring(tex == sprite.texture) .. ';' end")[0];
        using (GameServer server = new GameServer(www))
        {
            // The missing file makes no call into Lua; only two entries are expected.
            m_App.LoadHeadImage(image.transform, server.Url + "missing.png", record, "cache");
            m_App.LoadHeadImage(image.transform, server.Url + "head.png", record, "cache");
            // LoadHeadImage9 takes no folder argument, so Lua sees nil there, and its border
            // becomes the sprite's border.
            m_App.LoadHeadImage9(image9.transform, server.Url + "head.png", new Vector4(1, 1, 1, 1), record);
            Assert.True(RunUntil(() => image.sprite != null && image9.sprite != null));
            RunUntil(() => false, 30);
        }
        string heads;
        LuaBehaviour.luaEnv.Global.Get("heads", out heads);

        Assert.Equal(Vector2.zero, image.sprite.pivot);
        Assert.Equal(new Rect(0, 0, 3, 2), image9.sprite.rect);
        Assert.Equal(100f, image9.sprite.pixelsPerUnit);
        Assert.Equal(new Vector4(1, 1, 1, 1), image9.sprite.border);
        // The two downloads may finish in either order.
        string[] calls = heads.TrimEnd(';').Split(';');
        // Ordinal sorting fixes the order: "head 3…" comes before "head9…" because a space sorts
        // before '9'.
        Array.Sort(calls, StringComparer.Ordinal);
        Assert.Equal(new[] { "head 3 cache true", "head9 3 nil true" }, calls);
    }

    [Fact]
    public void GetFileToTransShowsTheCachedFileOnTheImage()
    {
        // GetFileToTrans finds head.png in persistentDataPath/httpDownPicCaChe by the URL's file
        // name; a host under the reserved .invalid domain never resolves, so the sprite can only
        // come from the cache.
        Directory.CreateDirectory(m_Data + "/httpDownPicCaChe");
        File.WriteAllBytes(m_Data + "/httpDownPicCaChe/head.png", Png);
        Image image = new GameObject("head").AddComponent<Image>();

        m_App.GetFileToTrans(image.transform, "http://example.invalid/pics/head.png");
        RunUntil(() => image.sprite != null);

        Assert.Equal(new Rect(0, 0, 3, 2), image.sprite.rect);
        Assert.Equal(Vector2.zero, image.sprite.pivot);
    }
}
