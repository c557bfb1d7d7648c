/*
 * Sets up the game's first-scene update flow for tests. A GameServer is built over a temporary Www
 * folder, the version file and update zip are written into that folder, and the UpdateManager,
 * WebDownloader and UpdateProgress objects are built as the scene has them. Every EUpdateEvent
 * raised through Messenger after Start is recorded in order in Events, and RunUntil advances
 * engine frames until an event or condition appears. A test constructs the scene, writes its
 * server files, calls Start and then runs frames; Dispose resets the engine and removes both
 * folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's first scene over a GameServer on a temporary folder, from a clean engine; records
/// the update events.
/// </summary>
sealed class UpdateScene : IDisposable
{
    public const string ZipName = "update_1.0.0_1.0.1.zip";
    public const string ZipPath = "/update/taptap/LinuxPlayer/1.0.0/1.0.1/" + ZipName;

    /// <summary>
    /// Www is the folder the GameServer is built over; Data becomes the engine's persistent data
    /// path.
    /// </summary>
    public readonly string Www = Temp();
    public readonly string Data = Temp();
    public readonly GameServer Server;
    public readonly List<EUpdateEvent> Events = new List<EUpdateEvent>();
    public UpdateManager Manager;
    public UpdateProgress Progress;
    public Text Tips, ResVersion;
    public Image Logo;

    public UpdateScene()
    {
        EngineHost.Reset();
        EngineHost.persistentDataPath = Data;
        ((Dictionary<int, Action>)typeof(Messenger).GetField("s_Listeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Server = new GameServer(Www);
    }

    static string Temp()
    {
        string dir = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public void WriteVersion(string version, string res)
    {
        // One version entry whose version and res fields come from the arguments;
        // Manager.VersionURI points at this file.
        File.WriteAllText(Path.Combine(Www, "clientversion"), "{\"versions\":[{\"bundleId\":\"com.example.game\",\"version\":\""
            + version + "\",\"res\":\"" + res + "\",\"appUrl\":\"\",\"review\":\"0.0.0\",\"server\":\"\",\"encrypt\":false,\"checkapp\":false}]}");
    }

    /// <summary>The 1.0.1 update zip with the stand-in bundles; a wrong md5 for src.ab where asked.</summary>
    public byte[] WriteZip(bool wrongMd5 = false)
    {
        var files = new Dictionary<string, string> { { "LinuxPlayer", "AssetBundleManifest\n" }, { "src.ab", "read\n" }, { "scenes/loading.ab", "Loading\n" } };
        StringBuilder manifest = new StringBuilder("flag,version,1.0.1\n");
        MemoryStream zip = new MemoryStream();
        // leaveOpen keeps the MemoryStream usable after the archive is disposed, which is when the
        // archive finishes writing, so the bytes are read only after this block.
        using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            foreach (var file in files)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(file.Value);
                // The md5 is lowercase hex, as in the manifest lines. With wrongMd5, only src.ab
                // gets a value that does not match its bytes, while its size and content stay
                // right.
                string md5 = wrongMd5 && file.Key == "src.ab" ? new string('0', 32) : Convert.ToHexStringLower(MD5.HashData(bytes));
                manifest.Append(file.Key + "," + bytes.Length + "," + md5 + "\n");
                using (Stream entry = archive.CreateEntry(file.Key).Open())
                    entry.Write(bytes);
            }
            // update.txt holds the manifest, a flag,version line then name,size,md5 lines,
            // covering the three files above.
            using (StreamWriter entry = new StreamWriter(archive.CreateEntry("update.txt").Open()))
                entry.Write(manifest);
        }
        string path = Www + ZipPath;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, zip.ToArray());
        return zip.ToArray();
    }

    /// <summary>Builds the scene as the game has it; fields are set before Awake, as a scene load does.</summary>
    public void Start(bool appStart = true)
    {
        if (appStart)
            new GameObject("AppStart").AddComponent<AppStart>();
        GameObject updater = new GameObject("UpdateManager");
        // Unity calls Awake when a component's object becomes active, so both objects stay
        // inactive until their fields are filled.
        updater.SetActive(false);
        updater.AddComponent<WebDownloader>();
        Manager = updater.AddComponent<UpdateManager>();
        Manager.VersionURI = Server.Url + "clientversion";
        Manager.ResURL = Server.Url + "update/taptap";
        GameObject ui = new GameObject("UpdateProgress");
        ui.SetActive(false);
        Progress = ui.AddComponent<UpdateProgress>();
        // Child needs Progress already set, since it writes each new component into that object's
        // private field.
        Tips = Child<Text>(ui, "_tipsTxt");
        ResVersion = Child<Text>(ui, "_resVersionTxt");
        Child<Text>(ui, "_appVersionTxt");
        Child<Scrollbar>(ui, "_scrollBar");
        Logo = Child<Image>(ui, "_logo");
        Child<Button>(ui, "_bugReportBtn");
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // The updater is activated before the UI, so its Awake runs first.
        updater.SetActive(true);
        ui.SetActive(true);
        // Listeners are added only after activation, so only events raised from here on are
        // recorded.
        foreach (EUpdateEvent evt in Enum.GetValues(typeof(EUpdateEvent)))
            Messenger.AddListener((int)evt, () => Events.Add(evt));
    }

    T Child<T>(GameObject parent, string field) where T : Component
    {
        GameObject go = new GameObject(field);
        go.transform.SetParent(parent.transform, false);
        T component = go.AddComponent<T>();
        // The child's name doubles as the name of the private UpdateProgress field it fills.
        typeof(UpdateProgress).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Progress, component);
        return component;
    }

    /// <summary>Runs frames, with a short real sleep each, until the event came.</summary>
    public bool RunUntil(EUpdateEvent end)
    {
        return RunUntil(() => Events.Contains(end));
    }

    /// <summary>Runs frames, with a short real sleep each, until the condition holds.</summary>
    public bool RunUntil(Func<bool> condition, int frames = 20000)
    {
        return EngineHost.RunUntil(() =>
        {
            // A real one-millisecond pause each frame, so work that runs on wall-clock time rather
            // than engine frames can progress between checks.
            Thread.Sleep(1);
            return condition();
        }, frames);
    }

    public void Dispose()
    {
        EngineHost.Reset();
        Server.Dispose();
        Directory.Delete(Www, true);
        Directory.Delete(Data, true);
    }
}
