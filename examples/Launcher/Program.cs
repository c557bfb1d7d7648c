// The engine's part for the game's first scene: serves www/ on loopback, builds the scene, runs
// frames through the hot update and the hand-over to AppStart, and exits 0 once the Loading
// scene is active.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main()
    {
        using GameServer server = new GameServer(Path.Combine(AppContext.BaseDirectory, "www"));
        string data = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
        EngineHost.persistentDataPath = data;
        Console.WriteLine("Server " + server.Url + ", persistentDataPath " + data);

        // The scene as the game has it: objects are built inactive so that their fields are set
        // before Awake, as a scene load does.
        new GameObject("AppStart").AddComponent<AppStart>().m_uploadUrl = server.Url + "upload";
        GameObject updater = new GameObject("UpdateManager");
        updater.SetActive(false);
        updater.AddComponent<WebDownloader>();
        UpdateManager manager = updater.AddComponent<UpdateManager>();
        manager.VersionURI = server.Url + "clientversion";
        manager.ResURL = server.Url + "update/taptap";
        GameObject ui = new GameObject("UpdateProgress");
        ui.SetActive(false);
        UpdateProgress progress = ui.AddComponent<UpdateProgress>();
        Text tips = Child<Text>(ui, progress, "_tipsTxt");
        Child<Text>(ui, progress, "_appVersionTxt");
        Child<Text>(ui, progress, "_resVersionTxt");
        Child<Scrollbar>(ui, progress, "_scrollBar");
        Child<Image>(ui, progress, "_logo");
        Child<Button>(ui, progress, "_bugReportBtn");
        new GameObject("EventSystem").AddComponent<EventSystem>();
        updater.SetActive(true);
        ui.SetActive(true);

        EUpdateEvent? last = null;
        foreach (EUpdateEvent evt in Enum.GetValues(typeof(EUpdateEvent)))
        {
            Messenger.AddListener((int)evt, () =>
            {
                last = evt;
                Console.WriteLine("Event " + evt + ": " + tips.text);
            });
        }
        string tip = tips.text;
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < 120 && (last == null || !Ended(last.Value)))
        {
            EngineHost.Frame();
            if (tips.text != tip)
                Console.WriteLine("Tip: " + (tip = tips.text));
            Thread.Sleep(1);
        }
        Console.WriteLine("Update ended with " + (last?.ToString() ?? "no event"));
        // The hand-over: AppStart loads the script bundle and the Loading scene.
        bool loaded = last == EUpdateEvent.UpdateComplete
            && EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loading", 300);
        for (int i = 0; i < 10; i++)
            EngineHost.Frame();
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        Directory.Delete(data, true);
        return loaded ? 0 : 1;
    }

    static bool Ended(EUpdateEvent evt)
    {
        return evt != EUpdateEvent.StartGetVersion && evt != EUpdateEvent.StartUpdateRes
            && evt != EUpdateEvent.StartUnzipRes && evt != EUpdateEvent.CheckMd5;
    }

    // A child object with a T, set into the component's serialized field.
    static T Child<T>(GameObject parent, MonoBehaviour owner, string field) where T : Component
    {
        GameObject go = new GameObject(field.TrimStart('_'));
        go.transform.SetParent(parent.transform, false);
        T component = go.AddComponent<T>();
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, component);
        return component;
    }
}
