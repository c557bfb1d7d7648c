/*
 * Exercises single scene components through EngineHost frames: PVE map item tracking, showing a
 * unit against the main camera, sound playback, gizmo drawing, the position extensions, region
 * selection and the continue tip. Clean resets the host and points persistentDataPath at a fresh
 * temporary folder before each test. Tests that change singletons or statics, such as the PVE
 * flag, PictureManager's reference counts and the SDK region, restore them in finally because
 * later tests share those instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class SceneComponentsTests
{
    // Receives the frame events that VisibleControl sends to its grandparent.
    private class FrameEvents : MonoBehaviour
    {
        public List<string> received = new List<string>();

        /// <summary>
        /// Nothing in this file calls it; received fills only when VisibleControl's events reach it
        /// under this name and signature.
        /// </summary>
        void onFrameEvent(string name)
        {
            received.Add(name);
        }
    }

    private static void Clean()
    {
        EngineHost.Reset();
        // A new temporary folder per test keeps files written by components apart.
        EngineHost.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    private static ItemPreObject Item(string name)
    {
        return new GameObject(name).AddComponent<ItemPreObject>();
    }

    private static int LoadingState(PveVisibleOrInvisible pve)
    {
        // m_loadingState is private, so it is read by reflection; the tests expect 0 before
        // loading finishes and 3 after.
        return (int)typeof(PveVisibleOrInvisible).GetField("m_loadingState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pve);
    }

    [Fact]
    public void PveVisibleOrInvisibleClearsFollowsLoadingAndDestroysWhatItTracksOnlyInPve()
    {
        Clean();
        // PictureManager's private reference counts are taken as a plain IDictionary so the test
        // can seed groups and see which ones the component drops.
        IDictionary pictures = (IDictionary)typeof(PictureManager).GetField("m_refCounts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PictureManager.Instance);
        try
        {
            GameObject outside = new GameObject("outside", typeof(PveVisibleOrInvisible));
            EngineHost.Frame();
            // Outside PVE mode the component destroys its own object within one frame.
            Assert.True(outside == null);

            ModeManager.Instance.m_core_Pve = true;
            pictures["map"] = new Dictionary<string, int> { { "tree", 1 } };
            pictures["ui"] = new Dictionary<string, int> { { "button", 1 } };
            PveVisibleOrInvisible pve = new GameObject("pve").AddComponent<PveVisibleOrInvisible>();
            ItemPreObject stale = Item("stale");
            pve.m_mapItemObject["stale"] = stale;
            pve.m_mapItemGroundObject["1_1"] = stale;
            // Starting in PVE clears both item maps and drops the map picture group while leaving
            // ui alone.
            EngineHost.Frame();
            Assert.Empty(pve.m_mapItemObject);
            Assert.Empty(pve.m_mapItemGroundObject);
            Assert.False(pictures.Contains("map"));
            Assert.True(pictures.Contains("ui"));
            Assert.Equal(0, LoadingState(pve));
            MapManager.OnAllLoadDone();
            // Loading state goes from 0 to 3 when all loads are reported done.
            Assert.Equal(3, LoadingState(pve));

            ItemPreObject rock = Item("rock"), well = Item("well"), npc = Item("npc");
            pve.m_mapItemGroundObject["3_-4"] = rock;
            pve.m_mapItemGroundObject["5_5"] = well;
            pve.m_mapItemObject["npc"] = npc;
            Assert.Same(rock, pve.getGroundItemObject(3, -4));
            // Keys are built as x_y, so (3, -4) finds 3_-4 but (-4, 3) finds nothing.
            Assert.Null(pve.getGroundItemObject(-4, 3));
            // onExitMap leaves tracked ground items in place, since well is still found. Removing
            // an absent key such as 9_9 is ignored.
            pve.onExitMap();
            pve.removeGroundObjectByKey(3, -4);
            pve.removeGroundObjectByKey(9, 9);
            Assert.Null(pve.getGroundItemObject(3, -4));
            Assert.Same(well, pve.getGroundItemObject(5, 5));

            // What OnDestroy destroys goes at the end of the next frame.
            Object.Destroy(pve.gameObject);
            EngineHost.Frame();
            EngineHost.Frame();
            // npc and well were still tracked and are destroyed. rock was removed from tracking
            // and stale was cleared at start, so both survive.
            Assert.True(npc.gameObject == null && well.gameObject == null);
            Assert.True(rock.gameObject != null && stale.gameObject != null);
            Assert.Equal(0, LoadingState(pve));
            MapManager.OnAllLoadDone();
            // The state stays 0 after a new OnAllLoadDone, so the destroyed component no longer
            // reacts to it.
            Assert.Equal(0, LoadingState(pve));
        }
        finally
        {
            ModeManager.Instance.m_core_Pve = false;
            pictures.Remove("ui");
        }
    }

    [Fact]
    public void VisibleControlHidesModelOnceWhenSpriteLeavesMainCameraViewAndShowsItOnReturn()
    {
        Clean();
        // 60° view at 16:9 from 10 units away: x up to 10.26 is in view.
        GameObject cam = new GameObject("Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 0f, -10f);
        GameObject root = new GameObject("hero", typeof(FrameEvents));
        GameObject heroUI = Child("HeroUI", root), model = Child("Model", root);
        GameObject body = Child("Body", root), shadow = Child("Shadow", body);
        // One unit wide, pivot on its right edge.
        shadow.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0f, 0f, 100f, 100f), new Vector2(1f, 0.5f));
        shadow.AddComponent<VisibleControl>();
        List<string> received = root.GetComponent<FrameEvents>().received;

        // At x 11, with the pivot on the right edge, the sprite spans 10 to 11 and still overlaps
        // the 10.26 limit, so nothing is sent.
        body.transform.position = new Vector3(11f, 0f, 0f);
        EngineHost.Frame();
        Assert.Empty(received);

        // At 11.5 the sprite spans 10.5 to 11.5, entirely out of view. One HideModel arrives over
        // two frames, and HeroUI and Model are switched off.
        body.transform.position = new Vector3(11.5f, 0f, 0f);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.Equal(new[] { "HideModel" }, received);
        Assert.False(heroUI.activeSelf || model.activeSelf);

        // Doubling the scale makes the sprite two units wide, spanning 9.5 to 11.5 and back in
        // view, so ShowModel follows.
        shadow.transform.localScale = new Vector3(2f, 2f, 1f);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.Equal(new[] { "HideModel", "ShowModel" }, received);
        Assert.True(heroUI.activeSelf && model.activeSelf);

        // Without a main camera the model is shown.
        shadow.transform.localScale = Vector3.one;
        // Scale 1 hides the model again; untagging the camera then brings ShowModel, four events
        // in all.
        EngineHost.Frame();
        cam.tag = "Untagged";
        EngineHost.Frame();
        Assert.Equal(new[] { "HideModel", "ShowModel", "HideModel", "ShowModel" }, received);
        Assert.True(heroUI.activeSelf && model.activeSelf);
    }

    [Fact]
    public void AudioPlayLoopsUntilDestroyedAndButtonPlaysOnPressWhileInteractable()
    {
        Clean();
        // Made before the Sound object: never plays.
        AudioButtonPlay early = new GameObject("early", typeof(Button)).AddComponent<AudioButtonPlay>();
        early.m_strSoundKey = "click";
        // The Sound object holds the AudioController and gets an AudioSource only once something
        // actually plays.
        GameObject sound = new GameObject("Sound", typeof(AudioController));
        ((IPointerDownHandler)early).OnPointerDown(new PointerEventData());
        Assert.Null(sound.GetComponent<AudioSource>());

        AudioPlay music = new GameObject("music").AddComponent<AudioPlay>();
        music.m_strSoundKey = "click";
        music.m_bloop = true;
        // AudioPlay starts on its first frame, with looping on because m_bloop is set.
        EngineHost.Frame();
        AudioSource source = sound.GetComponent<AudioSource>();
        Assert.Equal("click", source.clip.name);
        Assert.True(source.loop);
        // The predicate is never true, so this just runs to the limit; the looping clip is still
        // playing afterwards.
        EngineHost.RunUntil(() => false, 10);
        Assert.True(source.isPlaying);
        Object.Destroy(music.gameObject);
        EngineHost.Frame();
        // Destroying the AudioPlay object stops the shared source.
        Assert.False(source.isPlaying);

        GameObject buttonObject = new GameObject("button", typeof(Button));
        AudioButtonPlay press = buttonObject.AddComponent<AudioButtonPlay>();
        press.m_strSoundKey = "click";
        buttonObject.GetComponent<Button>().interactable = false;
        ((IPointerDownHandler)press).OnPointerDown(new PointerEventData());
        // A press on a non-interactable button plays nothing; once interactable, the press plays
        // without looping.
        Assert.False(source.isPlaying);
        buttonObject.GetComponent<Button>().interactable = true;
        ((IPointerDownHandler)press).OnPointerDown(new PointerEventData());
        Assert.True(source.isPlaying && !source.loop);
        // The clip lasts 0.1 s.
        EngineHost.RunUntil(() => false, 4);
        Assert.False(source.isPlaying);

        // An unknown key returns -1, and an AudioPlay using it leaves the source stopped.
        Assert.Equal(-1, sound.GetComponent<AudioController>().onClickSoundPlay("missing", true));
        new GameObject("silent").AddComponent<AudioPlay>().m_strSoundKey = "missing";
        EngineHost.Frame();
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void GizmoPassDrawsPathPointWireSphereInSelectColor()
    {
        Clean();
        PathPoint point = new GameObject("point", typeof(PathPoint)).GetComponent<PathPoint>();
        point.transform.position = new Vector3(1f, 2f, 3f);
        point.selectColor = new Color(0f, 1f, 0f);
        EngineHost.Frame();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Console output is captured because the gizmo draw calls are checked as logged text.
        Console.SetOut(log);
        try
        {
            EngineHost.DrawGizmos();
        }
        finally
        {
            Console.SetOut(console);
            // Gizmos.color is shared state, so it is set back to white for later tests.
            Gizmos.color = Color.white;
        }
        // The single logged line carries the point's position, a radius of 0.03 and the green
        // select color.
        Assert.Equal("Gizmos.DrawWireSphere center (1.00, 2.00, 3.00) radius 0.03 color RGBA(0.000, 1.000, 0.000, 1.000)", log.ToString().Trim());
    }

    [Fact]
    public void ExtensionSettersMoveLiveObjectsAndSkipDestroyedOnes()
    {
        Clean();
        GameObject parent = new GameObject("parent");
        parent.transform.position = new Vector3(10f, 0f, 0f);
        GameObject go = Child("go", parent);
        go.SetPosition(1f, 2f, 3f);
        // SetPosition sets the world position: with the parent at x 10, world x 1 is local x -9.
        Assert.Equal(new Vector3(-9f, 2f, 3f), go.transform.localPosition);
        go.SetLocalPosition(1f, 2f, 3f);
        go.SetLocalScale(2f, 2f, 2f);
        // Local x 1 under the parent at x 10 gives world x 11.
        Assert.Equal(new Vector3(11f, 2f, 3f), go.transform.position);
        Assert.Equal(new Vector3(2f, 2f, 2f), go.transform.localScale);
        go.transform.SetPosition(10f, 1f, 1f);
        // The Transform overloads behave the same way: world x 10 is local x 0, and local x 4 is
        // world x 14.
        Assert.Equal(new Vector3(0f, 1f, 1f), go.transform.localPosition);
        go.transform.SetLocalPosition(4f, 0f, 0f);
        go.transform.SetLocalScale(3f, 3f, 3f);
        Assert.Equal(new Vector3(14f, 0f, 0f), go.transform.position);
        Assert.Equal(new Vector3(3f, 3f, 3f), go.transform.localScale);

        // A 100x50 rect at (200, 300) spans x 150-250 and y 275-325, whatever its pivot.
        RectTransform rect = (RectTransform)new GameObject("ui", typeof(RectTransform)).transform;
        rect.sizeDelta = new Vector2(100f, 50f);
        rect.pivot = Vector2.zero;
        rect.SetLocalPosition(1f, 1f, 0f);
        Assert.Equal(new Vector3(1f, 1f, 0f), rect.localPosition);
        rect.SetPosition(200f, 300f, 0f);
        // Corners 150 and 275 count as inside, but x 250 does not, so the lower edges are included
        // and the upper ones are not. y 274 and 326 fall outside.
        Assert.True(rect.Contains(new Vector3(150f, 275f)) && rect.Contains(new Vector3(249f, 324f)));
        Assert.False(rect.Contains(new Vector3(250f, 300f)) || rect.Contains(new Vector3(200f, 274f)) || rect.Contains(new Vector3(200f, 326f)));

        Object.Destroy(go);
        Object.Destroy(rect.gameObject);
        EngineHost.Frame();
        // After destruction the setters change nothing and do not throw: the transforms keep their
        // last values and IsNull reports true.
        go.SetPosition(0f, 0f, 0f);
        go.transform.SetLocalPosition(0f, 0f, 0f);
        rect.SetPosition(0f, 0f, 0f);
        Assert.True(go.IsNull());
        Assert.Equal(new Vector3(4f, 0f, 0f), go.transform.localPosition);
        Assert.Equal(new Vector3(200f, 300f, 0f), rect.localPosition);
    }

    [Fact]
    public void TargetRegionHubSetsRegionOnlyWhileUnset()
    {
        Clean();
        int saved = SDKPlugin.Region;
        try
        {
            SDKPlugin.setRegion(0);
            new GameObject("hub", typeof(TargetRegionHub));
            // With the region at 0, a new hub sets it to the expected TargetRegion value; with 7
            // already set, it leaves the region alone.
            Assert.Equal((int)TargetRegion.TapTap, SDKPlugin.Region);
            SDKPlugin.setRegion(7);
            new GameObject("hub2", typeof(TargetRegionHub));
            Assert.Equal(7, SDKPlugin.Region);
        }
        finally
        {
            SDKPlugin.setRegion(saved);
        }
    }

    [Fact]
    public void ContinueTipHidesAtStartAndShowsAndResetsAtItsStartingPlace()
    {
        Clean();
        GameObject tip = new GameObject("tip", typeof(ContinueTipBehaviour));
        ContinueTipBehaviour behaviour = tip.GetComponent<ContinueTipBehaviour>();
        tip.transform.localPosition = new Vector3(1f, 2f, 0f);
        EngineHost.Frame();
        // Start hides the tip and records its local position as InitPos.
        Assert.False(tip.activeSelf);
        Assert.Equal(new Vector3(1f, 2f, 0f), behaviour.InitPos);
        tip.transform.localPosition = new Vector3(5f, 5f, 0f);
        behaviour.ShowTip();
        Assert.True(tip.activeSelf);
        // ShowTip shows the tip and moves it back to InitPos, wherever it was.
        Assert.Equal(new Vector3(1f, 2f, 0f), tip.transform.localPosition);
        tip.transform.localPosition = new Vector3(7f, 7f, 0f);
        behaviour.Reset();
        Assert.False(tip.activeSelf);
        // Reset hides the tip and also returns it to InitPos.
        Assert.Equal(new Vector3(1f, 2f, 0f), tip.transform.localPosition);
    }
}
