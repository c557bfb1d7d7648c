/*
 * Runs Lua through XLua against the game's C# classes to check the bridge both ways. It covers
 * construction and field access, method calls, adding and removing event handlers with '+' and
 * '-', extension methods, error reporting, and Lua functions called from C#. Tests that touch
 * shared statics (BigSceneTouchMove.m_World, ModeManager's PVE flag, SceneBase's borderChange)
 * save them first and restore them in finally. Values pass back to C# through DoString's result
 * array. Lua globals such as calls, events and got keep state between DoString calls on the same
 * LuaEnv.
 */
using System;
using System.Reflection;
using UnityEngine;
using XLua;
using Xunit;

public class LuaBridgeTests
{
    // Sets each field, reads it back and checks it (vectors given as tables by their x, y, z).
    private const string ReadWrite = @"
        function rw(o, fields)
            for k, v in pairs(fields) do
                o[k] = v
                local got = o[k]
                if type(v) == 'table' then
                    assert(got.x == v.x and got.y == v.y and (v.z == nil or got.z == v.z), k)
                else
                    assert(got == v, k)
                end
            end
        end
    ";

    // The delegate behind an event (a static one where o is a Type).
    private static Delegate Handler(object o, string name)
    {
        // A Type selects a static field read with a null target; any other object selects an
        // instance field on its runtime type. The value is null once every handler has been
        // removed, which the removal asserts rely on.
        Type type = o as Type ?? o.GetType();
        // This relies on each event being field-like, whose backing field has the event's own
        // name.
        return (Delegate)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o is Type ? null : o);
    }

    [Fact]
    public void WrapsConstructTheirClassesAndReadAndWriteEveryField()
    {
        EngineHost.Reset();
        // The script replaces the static m_World, so the original is kept here and put back in
        // finally.
        IsoTools.IsoWorld world = BigSceneTouchMove.m_World;
        using LuaEnv env = new LuaEnv();
        try
        {
            // rw writes each field and reads it back through the bridge. Struct fields are given
            // once as plain tables and once, for m_Velocity, as a constructed Vector2, so both
            // conversions are exercised. The script expects m_World to be nil before it assigns a
            // new IsoWorld.
            object[] r = env.DoString(ReadWrite + @"
                local go = CS.UnityEngine.GameObject('ui')
                local battle = CS.BattleSceneTouchMove()
                rw(battle, {m_beginMousePosition = {x = 1, y = 2}, m_maxScaleZ = 3, m_minScaleZ = -4, m_scaleSpeed = 0.5,
                    m_touchSpeed = 6, m_bBeginMoveByUI = true, m_bBeginMoveScene = true, m_transform = go.transform,
                    m_xDiff = 1, m_xDiffRight = 2, m_yDiffUp = 3, m_yDiffDown = -5})
                local big = CS.BigSceneTouchMove()
                rw(big, {m_Velocity = CS.UnityEngine.Vector2(7, 8), m_fmaxScale = 1.5, m_fminScale = 0.5, m_fOffMaxScale = 0.25,
                    m_fOffMinScale = 0.125, m_fScaleSpeed = 2, m_BeginX = 1, m_BeginY = 2, m_EndX = 3, m_EndY = 4,
                    m_showMoveUITime = 0.75, m_bShowMoveUITime = true, m_bBeginShowHideUI = true, m_bChangeScale = true,
                    m_beginMousePosition = {x = 9, y = 10}})
                local tip = CS.ContinueTipBehaviour()
                rw(tip, {InitPos = {x = 1, y = 2, z = 3}})
                local pve = CS.PveSceneTouchMove()
                local vis = CS.PveVisibleOrInvisible()
                rw(vis, {m_mapItemObject = vis.m_mapItemGroundObject, m_mapItemGroundObject = vis.m_mapItemGroundObject})
                local qr = CS.QRcodeScan()
                rw(qr, {data = CS.System.Array.CreateInstance(typeof(CS.UnityEngine.Color32), 4),
                    cameraTexture = go:AddComponent(typeof(CS.UnityEngine.UI.RawImage)), txt = go:AddComponent(typeof(CS.UnityEngine.UI.Text))})
                assert(CS.BigSceneTouchMove.m_World == nil)
                CS.BigSceneTouchMove.m_World = CS.IsoTools.IsoWorld()
                assert(CS.BigSceneTouchMove.m_World == CS.BigSceneTouchMove.m_World)
                return battle, big, tip, pve, vis, qr, CS.BigSceneTouchMove.m_World");

            // The returned objects show the Lua writes are visible to C#, not only to the reads
            // inside rw.
            BattleSceneTouchMove battle = (BattleSceneTouchMove)r[0];
            Assert.Equal(new Vector2(1, 2), battle.m_beginMousePosition);
            Assert.Equal("ui", battle.m_transform.name);
            Assert.Equal(4, ((BigSceneTouchMove)r[1]).m_EndY);
            Assert.Equal(new Vector3(1, 2, 3), ((ContinueTipBehaviour)r[2]).InitPos);
            Assert.IsType<PveSceneTouchMove>(r[3]);
            // Both of vis's fields were set to the m_mapItemGroundObject dictionary, so they end
            // up as one instance.
            Assert.Same(((PveVisibleOrInvisible)r[4]).m_mapItemObject, ((PveVisibleOrInvisible)r[4]).m_mapItemGroundObject);
            Assert.Equal(4, ((QRcodeScan)r[5]).data.Length);
            Assert.Same(BigSceneTouchMove.m_World, r[6]);
        }
        finally
        {
            BigSceneTouchMove.m_World = world;
        }
    }

    [Fact]
    public void WrapMethodsRunAndEventHandlersAreAddedAndRemoved()
    {
        EngineHost.Reset();
        EngineHost.Frame();
        // The PVE flag and SceneBase's static borderChange delegate are saved here because the
        // script changes the flag and subscribes to the event.
        bool corePve = ModeManager.Instance.m_core_Pve;
        FieldInfo borderChange = typeof(SceneBase).GetField("borderChange", BindingFlags.NonPublic | BindingFlags.Static);
        object borderHandlers = borderChange.GetValue(null);
        ModeManager.Instance.m_core_Pve = true;
        using LuaEnv env = new LuaEnv();
        try
        {
            // Nothing runs frames during DoString, so the script calls Awake, Start, Update,
            // LateUpdate and OnDestroy by hand. battle, big, events and calls are globals so the
            // later DoString calls can reach them. One Update after setMoveTarget(1, 2, 0) is
            // expected to move the object to positive x and y.
            object[] r = env.DoString(@"
                local cam = CS.UnityEngine.GameObject('cam')
                cam.tag = 'MainCamera'
                cam:AddComponent(typeof(CS.UnityEngine.Camera))
                local bgo = CS.UnityEngine.GameObject('battle')
                battle = bgo:AddComponent(typeof(CS.BattleSceneTouchMove))
                battle:Awake()
                battle:setMoveTarget(1, 2, 0)
                battle:Update()
                assert(bgo.transform.localPosition.x > 0 and bgo.transform.localPosition.y > 0)
                battle:OnDestroy()

                local tgo = CS.UnityEngine.GameObject('tip')
                tgo.transform.localPosition = CS.UnityEngine.Vector3(1, 2, 3)
                local tip = tgo:AddComponent(typeof(CS.ContinueTipBehaviour))
                tip:Start()
                assert(tip.InitPos == CS.UnityEngine.Vector3(1, 2, 3) and not tgo.activeSelf)
                tgo.transform.localPosition = CS.UnityEngine.Vector3(0, 0, 0)
                tip:ShowTip()
                assert(tgo.activeSelf and tgo.transform.localPosition == tip.InitPos)
                tip:Reset()
                assert(not tgo.activeSelf)

                local biggo = CS.UnityEngine.GameObject('big')
                local bigc = biggo:AddComponent(typeof(CS.BigSceneTouchMove))
                bigc:Awake()
                bigc:borderChange(-1, 1, 1)
                biggo.transform.position = CS.UnityEngine.Vector3(50, 50, -10)
                bigc:Start()
                assert(biggo.transform.position.x < 50 and biggo.transform.position.y < 0)
                bigc:LateUpdate()

                local pgo = CS.UnityEngine.GameObject('pve')
                pgo.transform.position = CS.UnityEngine.Vector3(5, 0, 0)
                local pve = pgo:AddComponent(typeof(CS.PveSceneTouchMove))
                pve:Awake()
                pve:borderChange(1, 2, 3)

                local vis = CS.UnityEngine.GameObject('vis'):AddComponent(typeof(CS.PveVisibleOrInvisible))
                local item = CS.UnityEngine.GameObject('item'):AddComponent(typeof(CS.ItemPreObject))
                vis.m_mapItemGroundObject:Add('3_-4', item)
                assert(vis:getGroundItemObject(3, -4) == item)
                vis:removeGroundObjectByKey(3, -4)
                assert(vis:getGroundItemObject(3, -4) == nil)
                vis:updateMapData('{}')
                vis:onExitMap()
                vis:LateUpdate()
                vis.m_mapItemObject:Add('1_1', item)
                vis:Start()
                assert(vis.m_mapItemObject.Count == 0)
                vis.m_mapItemObject:Add('1_1', item)
                vis:OnDestroy()
                assert(vis.m_mapItemObject.Count == 0)

                calls = {}
                local function onHit(hit) calls[#calls + 1] = hit.distance end
                local function onNull() calls[#calls + 1] = 0 end
                local function onGround(x, y) calls[#calls + 1] = x * 10 + y end
                big = CS.BigSceneTouchMove()
                events = {{big, 'RaycastDownFun', onHit}, {big, 'RaycastUpFun', onHit}, {big, 'RayCastSelectGroundRaycastFun', onGround},
                    {battle, 'RaycastMoveSelectObject', onHit}, {battle, 'RaycastDownFun', onHit},
                    {battle, 'RaycastUnMoveSelectObjectFun', onNull}, {battle, 'RayCastMoveRaycastNullFun', onNull}}
                for _, e in ipairs(events) do e[1][e[2]](e[1], '+', e[3]) end
                return battle, big, pve");

            BattleSceneTouchMove battle = (BattleSceneTouchMove)r[0];
            BigSceneTouchMove big = (BigSceneTouchMove)r[1];
            PveSceneTouchMove pve = (PveSceneTouchMove)r[2];
            // borderChange(1, 2, 3) fills left, right and up. m_last_pos_x_u3d holds 5, the
            // object's x position before the component was added.
            Assert.Equal(new[] { 1f, 2f, 3f, 5f }, new[] { pve.m_left, pve.m_right, pve.m_up, pve.m_last_pos_x_u3d });
            // Delegates on the static event are filtered by target, and exactly two must point at
            // pve.
            Assert.Equal(2, Array.FindAll(Handler(typeof(SceneBase), "borderChange").GetInvocationList(), d => ReferenceEquals(d.Target, pve)).Length);
            Assert.Null(Handler(typeof(MapManager), "allLoadDone"));

            // Invoking each C# delegate runs the Lua handler, and the invocation order builds the
            // expected list. big's two hit events each give 2.0, and onGround(3, 4) gives 3 * 10 +
            // 4 = 34. battle's two hit events each give 5.0, and the two no-argument events each
            // give 0.
            string[] hits = { "RaycastDownFun", "RaycastUpFun" }, battleHits = { "RaycastMoveSelectObject", "RaycastDownFun" };
            foreach (string e in hits)
                Handler(big, e).DynamicInvoke(new RaycastHit { distance = 2 });
            Handler(big, "RayCastSelectGroundRaycastFun").DynamicInvoke(3, 4);
            foreach (string e in battleHits)
                Handler(battle, e).DynamicInvoke(new RaycastHit { distance = 5 });
            Handler(battle, "RaycastUnMoveSelectObjectFun").DynamicInvoke();
            Handler(battle, "RayCastMoveRaycastNullFun").DynamicInvoke();
            // Hit distances arrive as floats, so Lua prints them as 2.0 and 5.0, while 34 and 0
            // stay integers.
            Assert.Equal("2.0,2.0,34,5.0,5.0,0,0", env.DoString("return table.concat(calls, ',')")[0]);

            // The same Lua functions are passed with '-', which must match what '+' added so that
            // every field ends null.
            env.DoString("for _, e in ipairs(events) do e[1][e[2]](e[1], '-', e[3]) end");
            foreach (string e in new[] { "RaycastDownFun", "RaycastUpFun", "RayCastSelectGroundRaycastFun" })
                Assert.Null(Handler(big, e));
            foreach (string e in new[] { "RaycastMoveSelectObject", "RaycastDownFun", "RaycastUnMoveSelectObjectFun", "RayCastMoveRaycastNullFun" })
                Assert.Null(Handler(battle, e));
        }
        finally
        {
            // Restores the flag and the static handler list, even if an assert above threw.
            ModeManager.Instance.m_core_Pve = corePve;
            borderChange.SetValue(null, borderHandlers);
        }
    }

    [Fact]
    public void ReflectedEventsTakeLuaHandlersAndRemoveThem()
    {
        EngineHost.Reset();
        // Made in C# and found by name from Lua, so both sides work on one component.
        AppStart app = new GameObject("AppStart").AddComponent<AppStart>();
        using LuaEnv env = new LuaEnv();
        // onSendMessageToLuaFun takes the operator as a string: '+' adds the Lua function as a
        // handler and '-' removes it.
        env.DoString(@"
            got = {}
            app = CS.UnityEngine.GameObject.Find('AppStart'):GetComponent(typeof(CS.AppStart))
            function onMessage(name, value) got[#got + 1] = name .. '=' .. value end
            app:onSendMessageToLuaFun('+', onMessage)");

        // Only the call made while subscribed reaches Lua; the one after '-' adds nothing, so got
        // holds a single entry.
        app.onSendMessageToLuaFunCall("OnKeyDown", "Escape");
        env.DoString("app:onSendMessageToLuaFun('-', onMessage)");
        app.onSendMessageToLuaFunCall("OnKeyDown", "Again");

        Assert.Equal("OnKeyDown=Escape", env.DoString("return table.concat(got, ',')")[0]);
        Assert.Null(Handler(app, "onSendMessageToLuaFun"));
        // An operator other than '+' or '-' comes back to C# as a LuaException.
        Assert.Throws<LuaException>(() => env.DoString("app:onSendMessageToLuaFun('*', onMessage)"));
    }

    [Fact]
    public void ExtensionMethodsAreCalledOnTheObjectsTheyExtend()
    {
        EngineHost.Reset();
        using LuaEnv env = new LuaEnv();
        // Extension methods are called with colon syntax, as if they were instance methods of
        // GameObject and RectTransform.
        object[] r = env.DoString(@"
            local go = CS.UnityEngine.GameObject('go')
            go:SetPosition(1, 2, 3)
            local rt = CS.UnityEngine.GameObject('ui', typeof(CS.UnityEngine.RectTransform)).transform
            rt:SetLocalPosition(4, 5, 0)
            rt:SetLocalScale(2, 2, 2)
            return go, rt, go:IsNull(), rt:Contains(CS.UnityEngine.Vector3(4, 5, 0))");

        Assert.Equal(new Vector3(1, 2, 3), ((GameObject)r[0]).transform.position);
        RectTransform rt = (RectTransform)r[1];
        Assert.Equal(new Vector3(4, 5, 0), rt.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), rt.localScale);
        // IsNull is false for a live object, and the rect's own position counts as inside it.
        Assert.Equal(new object[] { false, true }, new[] { r[2], r[3] });
    }

    [Fact]
    public void CSharpFailuresReachLuaAsErrorsAndTheStateGoesOn()
    {
        using LuaEnv env = new LuaEnv();
        // Each fails call runs one bad use under pcall and looks for a substring of the error. The
        // search is a plain find from index 1, so '#', '.' and '!' are not read as patterns. The
        // cases are: a type with no constructor, wrong constructor arguments, a C# exception
        // thrown from a method, a bad event operator, a nil delegate, a .NET parse error, a wrong
        // argument type and an unknown field.
        object[] r = env.DoString(@"
            local function fails(text, f, ...)
                local ok, err = pcall(f, ...)
                assert(not ok and err:find(text, 1, true), tostring(err))
            end
            fails('RectTransformExtension does not have a constructor!', CS.RectTransformExtension)
            fails('invalid arguments to ContinueTipBehaviour constructor!', CS.ContinueTipBehaviour, 1)
            local tip, big = CS.ContinueTipBehaviour(), CS.BigSceneTouchMove()
            fails('c# exception:System.NullReferenceException', tip.Start, tip)
            fails('invalid arguments to BigSceneTouchMove.RaycastDownFun!', big.RaycastDownFun, big, '*', print)
            fails('#3 need SelectGroundCallBack!', big.RayCastSelectGroundRaycastFun, big, '+', nil)
            fails('c# exception:System.FormatException', CS.System.Int32.Parse, 'x')
            local go = CS.UnityEngine.GameObject()
            fails('invalid arguments to UnityEngine.GameObject.SetActive!', go.SetActive, go, 'yes')
            fails('no field nothing to set in BigSceneTouchMove', function() big.nothing = 1 end)
            return 'went on'");
        // Reaching the return shows the Lua state survived every error that was caught inside it.
        Assert.Equal("went on", r[0]);
        // Errors Lua does not catch, such as a syntax error or error(), reach C# as LuaException
        // carrying the message. The env still evaluates afterwards and returns Lua integers as
        // long.
        Assert.Contains("'='", Assert.Throws<LuaException>(() => env.DoString("x = = 1")).Message);
        Assert.Contains("boom", Assert.Throws<LuaException>(() => env.DoString("error('boom')")).Message);
        Assert.Equal(4L, env.DoString("return 2 + 2")[0]);
    }

    [Fact]
    public void LuaBehaviourRunsItsScriptUpdateWhileBUpdateAndReleasesItsEnvironment()
    {
        EngineHost.Reset();
        GameObject go = new GameObject("hub");
        go.AddComponent<LuaBehaviourHub>();
        for (int i = 0; i < 5; i++)
            EngineHost.Frame();
        // The object's name is what the hub's Lua script writes, and after five frames it must
        // read frame 3.
        Assert.Equal("frame 3", go.name);
        // collectgarbage runs first so that only live entries count; scriptEnvs must hold one
        // while the behaviour exists.
        Assert.Equal(true, LuaBehaviour.luaEnv.DoString("collectgarbage() return next(scriptEnvs) ~= nil")[0]);

        UnityEngine.Object.Destroy(go);
        EngineHost.Frame();
        // After Destroy, one frame and a collection, the table must be empty, so the script
        // environment was not left behind.
        Assert.Equal(true, LuaBehaviour.luaEnv.DoString("collectgarbage() return next(scriptEnvs) == nil")[0]);
    }

    [Fact]
    public void LuaFunctionsAreCalledFromCSharpDirectlyAndAsDelegates()
    {
        EngineHost.Reset();
        using LuaEnv env = new LuaEnv();
        env.DoString(@"
            function move(go, v) go.name = 'moved' go.transform.position = v return go, v.x + 1, v end
            handlers = {count = 0}
            function handlers.on_hit(hit) handlers.count = handlers.count + hit.distance end
            function handlers.sum(a, b) return a + b end
            function handlers.broken() error('broken handler') end");
        GameObject go = new GameObject("still");
        env.Global.Get("move", out LuaFunction move);
        // Call returns move's three results as an object array: the same GameObject, v.x + 1 as a
        // double (1 + 1 = 2.0), and a Vector3 equal to the one passed.
        object[] r = move.Call(go, new Vector3(1, 2, 3));
        Assert.Same(go, r[0]);
        Assert.Equal(2.0, r[1]);
        Assert.Equal(new Vector3(1, 2, 3), r[2]);
        Assert.Equal("moved", go.name);
        Assert.Equal(new Vector3(1, 2, 3), go.transform.position);

        env.Global.Get("handlers", out LuaTable handlers);
        handlers.Get("on_hit", out Raycast onHit);
        handlers.Get("on_hit", out Raycast again);
        // Fetching the same Lua function twice as a Raycast gives back the same delegate instance.
        Assert.Same(onHit, again);
        onHit(new RaycastHit { distance = 2 });
        onHit(new RaycastHit { distance = 3 });
        handlers.Get("count", out int count);
        // Distances 2 and 3 add up to 5 in the Lua table, which is read back as an int.
        Assert.Equal(5, count);
        handlers.Get("sum", out Func<int, int, int> sum);
        Assert.Equal(7, sum(3, 4));
        handlers.Get("broken", out RaycastNull broken);
        // An error inside a Lua function called through a delegate is thrown in C# as
        // LuaException, and the env keeps working afterwards.
        Assert.Contains("broken handler", Assert.Throws<LuaException>(() => broken()).Message);
        Assert.Equal(4L, env.DoString("return 2 + 2")[0]);
    }
}
