/*
 * Tests the camera controllers BigSceneTouchMove, SceneTouchMove, BattleSceneTouchMove and
 * PveSceneTouchMove by driving a simulated mouse and scroll wheel one frame at a time. Each test
 * builds a fresh 1280x720 scene with an EventSystem and a main camera at z -10. Dragging pans the
 * camera, taps report hits on boxes on layers 8 and 9, and the wheel moves the camera along z.
 * Expected positions come from the visible half width at distance 10, which links screen pixels to
 * world units. Some tests read a Lua global, "touches", to which the scene's script appends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CameraControllerTests
{
    // A camera at z -10 looking along +z over a 1280x720 screen, with an EventSystem.
    private static GameObject Scene()
    {
        // The host is static and shared, so every test first clears objects and input left by
        // earlier tests.
        EngineHost.Reset();
        EngineHost.SetScreenSize(1280, 720);
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    private static GameObject Box(string name, int layer, Vector3 position)
    {
        GameObject go = new GameObject(name) { layer = layer };
        go.transform.position = position;
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Position and button state stay the same for every frame, so frames greater than 1 means
    /// holding the pointer still.
    /// </summary>
    private static void Mouse(float x, float y, bool down, int frames = 1)
    {
        EngineHost.SetMouse(new Vector3(x, y, 0), down);
        for (int i = 0; i < frames; i++)
            EngineHost.Frame();
    }

    private static void Wheel(float delta, int frames)
    {
        // The delta is set again before each frame, so a run keeps scrolling; Wheel(0, n) lets the
        // zoom ease back.
        for (int i = 0; i < frames; i++)
        {
            EngineHost.SetScrollWheel(delta);
            EngineHost.Frame();
        }
    }

    [Fact]
    public void BigSceneDragFollowsThePointerGlidesAndStaysInsideItsBorders()
    {
        GameObject camera = Scene();
        BigSceneTouchMove move = camera.AddComponent<BigSceneTouchMove>();
        // With this on, a drag starts the show/hide UI timer, which clears within 20 frames of
        // release.
        move.m_bShowMoveUITime = true;
        move.m_showMoveUITime = 0.5f;
        // The expected x values below put the left border at -20: while dragging the view's left
        // edge stops 0.25 past it, then eases back. With halfWidth ≈ 10.264, the camera stops near
        // -9.99 and settles near -9.74.
        move.borderChange(-20, 20, 10);
        Mouse(640, 360, true);

        // Moving the pointer 60 px right moves the camera left, so the scene follows the pointer.
        Mouse(700, 360, true);
        float x = camera.transform.position.x;
        Assert.True(x < -0.5f, "the scene follows the pointer to the right");
        Assert.True(move.m_bBeginShowHideUI);

        Mouse(740, 360, false);
        Assert.True(move.m_Velocity.x < 0);
        x = camera.transform.position.x;
        EngineHost.Frame();
        Assert.True(camera.transform.position.x < x, "the glide goes on after release");
        EngineHost.RunUntil(() => !move.m_bBeginShowHideUI, 20);
        Assert.False(move.m_bBeginShowHideUI);

        // A long drag stops at the left border, 0.25 over while dragging, then eases back.
        float halfWidth = 10 * Mathf.Tan(30 * Mathf.Deg2Rad) * 1280f / 720f;
        // The visible half width at distance 10 is 10·tan 30°·1280/720 ≈ 10.264 world units, since
        // Unity's default vertical field of view is 60°.
        Mouse(100, 360, true);
        for (int px = 100; px < 1200; px += 100)
            Mouse(px, 360, true);
        Assert.Equal(-20.25f + halfWidth, camera.transform.position.x, 3);
        Mouse(1200, 360, false, 60);
        Assert.Equal(-20f + halfWidth, camera.transform.position.x, 2);
    }

    [Fact]
    public void BigSceneDragHeldStillBeforeReleaseDoesNotGlide()
    {
        GameObject camera = Scene();
        BigSceneTouchMove move = camera.AddComponent<BigSceneTouchMove>();
        move.borderChange(-20, 20, 10);
        Mouse(640, 360, true);
        Mouse(700, 360, true);
        // Holding still for 15 frames before release lets the velocity die away, so the 30 frames
        // after release do not move the camera.
        Mouse(700, 360, true, 15);
        float x = camera.transform.position.x;

        Mouse(700, 360, false, 30);

        Assert.Equal(x, camera.transform.position.x, 3);
    }

    [Fact]
    public void BigSceneTapsReportHeroOverHouseElseTheGroundCellWithinBounds()
    {
        GameObject camera = Scene();
        BigSceneTouchMove move = camera.AddComponent<BigSceneTouchMove>();
        // The hero lies farther from the camera than the house, yet it is reported first, so layer
        // 8 takes priority over layer 9; once the hero is hidden, the house is hit.
        GameObject hero = Box("Hero", 8, new Vector3(0, 0, 0));
        Box("House", 9, new Vector3(0, 0, -1));
        Box("Other", 0, new Vector3(3, 0, -1));
        List<string> seen = new List<string>();
        move.RaycastDownFun += hit => seen.Add("down " + hit.transform.name);
        move.RaycastUpFun += hit => seen.Add("up " + hit.transform.name);
        move.RayCastSelectGroundRaycastFun += (x, y) => seen.Add("ground " + x + "," + y);
        move.m_BeginX = -5;
        move.m_EndX = 5;
        move.m_BeginY = -5;
        move.m_EndY = 5;

        Mouse(640, 360, true);
        // A 5 px move between press and release still counts as a tap.
        Mouse(645, 360, false);
        hero.SetActive(false);
        Mouse(640, 360, true);
        Mouse(640, 360, false);
        // (3, 0) on the ground: the collider there is on neither layer.
        float px = 640 + 3 / (10 * Mathf.Tan(30 * Mathf.Deg2Rad) * 1280f / 720f) * 640;
        // px maps world x 3 to the screen: 640 + 3/10.264·640 ≈ 827. The box "Other" there is on
        // layer 0, so the tap reports ground cell 3,0.
        Mouse(px + 1, 361, true);
        Mouse(px + 1, 361, false);
        // With m_EndX 2, x 3 lies outside the bounds, so this tap adds nothing and only one ground
        // entry is expected.
        move.m_EndX = 2;
        Mouse(px + 1, 361, true);
        Mouse(px + 1, 361, false);
        // A release 20 px away is a move, not a tap.
        Mouse(100, 100, true);
        Mouse(120, 100, false);

        Assert.Equal(new[] { "down Hero", "up Hero", "down House", "up House", "ground 3,0" }, seen);
    }

    [Fact]
    public void BigSceneWheelZoomsWithinItsLimitsAndOffsetsThenEasesBack()
    {
        GameObject camera = Scene();
        BigSceneTouchMove move = camera.AddComponent<BigSceneTouchMove>();

        // Twenty frames of -1 push z past the limit by m_fOffMinScale; 120 idle frames ease it
        // back and clear m_bChangeScale.
        Wheel(-1, 20);
        Assert.True(move.m_bChangeScale);
        Assert.Equal(move.m_fminScale - move.m_fOffMinScale, camera.transform.position.z, 3);
        Wheel(0, 120);
        Assert.False(move.m_bChangeScale);
        Assert.Equal(move.m_fminScale, camera.transform.position.z, 1);

        Wheel(1, 40);
        Assert.Equal(move.m_fmaxScale + move.m_fOffMaxScale, camera.transform.position.z, 3);
        Wheel(0, 120);
        Assert.Equal(move.m_fmaxScale, camera.transform.position.z, 1);
    }

    // Where a camera at z -10 sees x from -halfWidth to halfWidth around its centre.
    private static readonly float HalfWidth = 10 * Mathf.Tan(30 * Mathf.Deg2Rad) * 1280f / 720f;

    /// <summary>
    /// Reads the global and then clears it, so each call sees only what was appended since the last
    /// one.
    /// </summary>
    private static string Touches()
    {
        string touches;
        LuaBehaviour.luaEnv.Global.Get("touches", out touches);
        LuaBehaviour.luaEnv.Global.Set("touches", (string)null);
        return touches;
    }

    // Drags from the screen centre to the right in steps, then releases.
    private static void DragRight(int to, int release = 60)
    {
        // Steps 60 px at a time from x 700 to `to`, then holds the release for `release` frames.
        Mouse(640, 360, true);
        for (int px = 700; px <= to; px += 60)
            Mouse(px, 360, true);
        Mouse(to, 360, false, release);
    }

    [Fact]
    public void SceneTouchMoveDragPansIsClampedAtItsBorderAndGlides()
    {
        GameObject camera = Scene();
        // Starting from x 9, the drag stops at -4.25 + HalfWidth ≈ 6.01 and eases back to about
        // 6.26.
        camera.transform.position = new Vector3(9, -7, -10);
        SceneTouchMove move = camera.AddComponent<SceneTouchMove>();
        int ends = 0;
        move.RayCastMoveRaycastNullFun += () => ends++;

        Mouse(640, 360, true);
        Mouse(700, 360, true);
        Assert.True(camera.transform.position.x < 8.5f, "the scene follows the pointer");
        for (int px = 760; px < 1280; px += 60)
            Mouse(px, 360, true);
        Assert.Equal(-4.25f + HalfWidth, camera.transform.position.x, 3);
        Mouse(1270, 360, false, 90);
        Assert.Equal(-4f + HalfWidth, camera.transform.position.x, 2);
        // The raycast-null callback fires twice during this press, drag and release.
        Assert.Equal(2, ends);

        // A short drag glides on after the release.
        camera.transform.position = new Vector3(9, -7, -10);
        // A release lasting one frame leaves the glide running, so the next frame moves the camera
        // further left.
        DragRight(700, 1);
        float x = camera.transform.position.x;
        EngineHost.Frame();
        Assert.True(camera.transform.position.x < x);
    }

    [Fact]
    public void SceneTouchMoveTapsReachTheScriptWithHeroOverHouse()
    {
        GameObject camera = Scene();
        camera.transform.position = new Vector3(9, -7, -10);
        SceneTouchMove move = camera.AddComponent<SceneTouchMove>();
        GameObject hero = Box("Hero", 8, new Vector3(9, -7, 0));
        Box("House", 9, new Vector3(9, -7, -1));
        List<string> downs = new List<string>();
        move.RaycastDownFun += hit => downs.Add(hit.transform.name);
        move.RayCastMoveRaycastNullFun += () => { };

        Mouse(640, 360, true);
        Mouse(645, 360, false);
        hero.SetActive(false);
        Mouse(640, 360, true);
        Mouse(640, 360, false);
        Mouse(100, 100, true);
        Mouse(100, 100, false);
        Mouse(400, 100, true);
        Mouse(420, 100, false);

        // The tap at (100, 100) hits nothing and is reported as "tap nothing"; the 20 px drag at
        // (400, 100) adds nothing.
        Assert.Equal("tap Hero;tap House;tap nothing;", Touches());
        Assert.Equal(new[] { "Hero", "House" }, downs);
    }

    [Fact]
    public void SceneTouchMoveZoomStaysInItsLimitsAndEasesBack()
    {
        GameObject camera = Scene();
        camera.transform.position = new Vector3(9, -7, -10);
        SceneTouchMove move = camera.AddComponent<SceneTouchMove>();

        // Thirty frames of -1 overshoot the minimum by 1 to 1.7 units; 60 idle frames bring z back
        // to within 0.2 of it.
        Wheel(-1, 30);
        Assert.InRange(camera.transform.position.z, move.m_minScaleZ - 1.7f, move.m_minScaleZ - 1);
        Wheel(0, 60);
        Assert.InRange(camera.transform.position.z, move.m_minScaleZ, move.m_minScaleZ + 0.2f);

        Wheel(1, 40);
        Assert.InRange(camera.transform.position.z, move.m_maxScaleZ + 0.5f, move.m_maxScaleZ + 1.2f);
        Wheel(0, 120);
        Assert.Equal(move.m_maxScaleZ, camera.transform.position.z, 1);
    }

    [Fact]
    public void SceneTouchMoveDragFromUiScrollsReportsAndZoomsOutAndGlidesToATarget()
    {
        GameObject camera = Scene();
        camera.transform.position = new Vector3(9, -7, -10);
        SceneTouchMove move = camera.AddComponent<SceneTouchMove>();
        // The box is scaled 4x4 so that the pointer at (700, 360) still lands on it, while (1000,
        // 700) misses it and reports "none".
        Box("Hero", 8, new Vector3(9, -7, 0)).transform.localScale = new Vector3(4, 4, 1);
        List<string> seen = new List<string>();
        move.RaycastMoveSelectObject += hit => seen.Add(hit.transform.name);
        move.RaycastUnMoveSelectObjectFun += () => seen.Add("none");
        move.RaycastDownFun += hit => { };
        move.RayCastMoveRaycastNullFun += () => { };
        Mouse(640, 360, true);
        // Setting these flags after the press marks a drag begun from the UI. Then the view moves
        // the same way as the pointer, z is pulled out to -10.35, and each step appends "move" to
        // touches.
        move.m_bBeginMoveByUI = true;
        move.m_bBeginMoveScene = true;

        Mouse(700, 360, true);
        Assert.True(camera.transform.position.x > 9, "the view scrolls the way the pointer goes");
        Assert.Equal(-10.35f, camera.transform.position.z, 3);
        Mouse(1000, 700, true);
        Assert.Equal(new[] { "Hero", "none" }, seen);
        Assert.Equal("move;move;", Touches());

        move.m_bBeginMoveByUI = false;
        Mouse(1000, 700, false);
        // setMoveTarget glides localPosition to the target; it must come within 0.01 in 200
        // frames.
        move.setMoveTarget(9.5f, -6, -11);
        Assert.True(EngineHost.RunUntil(() => Vector3.Distance(camera.transform.localPosition, new Vector3(9.5f, -6, -11)) <= 0.01f, 200));
    }

    [Fact]
    public void ADragBegunOverUiWithTheMouseScrollsTheScene()
    {
        foreach (bool battle in new[] { false, true })
        {
            GameObject camera = Scene();
            camera.transform.position = new Vector3(20, -7, -10);
            // dynamic lets the same flag fields be set on either controller type.
            dynamic move = battle ? camera.AddComponent<BattleSceneTouchMove>() : camera.AddComponent<SceneTouchMove>();
            if (battle)
            {
                ((BattleSceneTouchMove)move).RaycastMoveSelectObject += hit => { };
                ((BattleSceneTouchMove)move).RaycastUnMoveSelectObjectFun += () => { };
            }
            else
            {
                ((SceneTouchMove)move).RaycastUnMoveSelectObjectFun += () => { };
            }
            // The pointer stays over the UI from the press on, and the scene still scrolls once
            // the flags are set.
            EngineHost.SetPointerOverUI(true);
            Mouse(640, 360, true);
            move.m_bBeginMoveByUI = true;
            Mouse(640, 360, true);
            move.m_bBeginMoveScene = true;

            Mouse(600, 360, true);
            Assert.True(camera.transform.position.x < 20, "the view scrolls the way the pointer goes");
        }
        // Clears what was appended so later reads of touches start empty.
        Touches(); // clears what the scene's script recorded
    }

    [Fact]
    public void BattleSceneTouchMoveKeepsItsSettableBordersAndZoomLimits()
    {
        GameObject camera = Scene();
        camera.transform.position = new Vector3(20, 0, -10);
        BattleSceneTouchMove move = camera.AddComponent<BattleSceneTouchMove>();
        // The left border is 10: dragging right stops the camera at 9.75 + HalfWidth, and release
        // eases it back to 10 + HalfWidth.
        move.m_xDiff = 10;
        move.m_xDiffRight = 60;
        move.m_yDiffUp = 20;
        move.m_yDiffDown = -20;
        GameObject house = Box("House", 9, new Vector3(20, 0, -1));
        List<string> downs = new List<string>();
        move.RaycastDownFun += hit => downs.Add(hit.transform.name);

        Mouse(640, 360, true);
        Assert.Equal(new[] { "House" }, downs);
        GameObject.Destroy(house);
        for (int px = 700; px < 1280; px += 60)
            Mouse(px, 360, true);
        Assert.Equal(9.75f + HalfWidth, camera.transform.position.x, 3);
        Mouse(1270, 360, false, 90);
        Assert.Equal(10f + HalfWidth, camera.transform.position.x, 2);

        Wheel(1, 40);
        Assert.InRange(camera.transform.position.z, move.m_maxScaleZ, move.m_maxScaleZ + 1.2f);
        Wheel(0, 120);
        Assert.Equal(move.m_maxScaleZ, camera.transform.position.z, 1);
    }

    [Fact]
    public void PveSceneTouchMoveLeavesOutsidePveAndFollowsBorderChangesInPve()
    {
        Scene();
        try
        {
            // Outside PVE mode, the component's GameObject is gone after one frame.
            GameObject outside = new GameObject("pve");
            outside.AddComponent<PveSceneTouchMove>();
            EngineHost.Frame();
            Assert.True(outside == null);

            ModeManager.Instance.m_core_Pve = true;
            GameObject go = new GameObject("pve");
            go.transform.position = new Vector3(7, 0, -10);
            PveSceneTouchMove move = go.AddComponent<PveSceneTouchMove>();
            // The border event sets left, right and up to -3, 30 and 5, and the controller keeps
            // the starting x of 7.
            SceneBase.OnBorderChange(-3, 30, 5);

            Assert.Equal(new[] { -3f, 30f, 5f, 7f }, new[] { move.m_left, move.m_right, move.m_up, move.m_last_pos_x_u3d });
            Assert.True(move.m_can_move_left_door && move.m_can_move_right_door);
            GameObject.Destroy(go);
            EngineHost.Frame();
        }
        finally
        {
            // The PVE flag sits on a shared instance, so it is turned off even if an assertion
            // fails.
            ModeManager.Instance.m_core_Pve = false;
        }
    }
}
