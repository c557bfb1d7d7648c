/*
 * Pans and zooms the object this script sits on, using mouse, scroll wheel and touch, and reports
 * what the pointer hits on the Hero or House layers. Every clamp rebuilds the rectangle seen at
 * this object's depth from the main camera's field of view and aspect, and keeps it within x from
 * -4 to 22 and y from -17 to 3. Each Update first lets mouseEnd decide whether a release was a tap
 * or a drag. It then handles a press, the wheel, UI-driven moving (which returns early), touch
 * begin, drag or pinch, or inertia, and finally the target animation and the edge and zoom
 * spring-backs. Frames are linked through the stored pointer anchor, m_Velocity and the
 * m_bMoveDrag and m_bScale flags. Tap results go to three Lua functions bound in exLuaInface;
 * press and move results go to C# events.
 */
using UnityEngine;
using System;
using XLua;
using UnityEngine.EventSystems;
using DG.Tweening;

[LuaCallCSharp(GenFlag.No)]
public class SceneTouchMove : LuaBehaviour {
    /// <summary>
    /// Lua callbacks bound by exLuaInface: this one gets the hit of a tap, RaycastNullFun is called
    /// for a tap with no hit, and RaycastMove is called every LateUpdate while UI moving is on.
    /// </summary>
    private Raycast RaycastFun;
    private RaycastMove RaycastMove;
    private RaycastNull RaycastNullFun;
    /// <summary>
    /// Raised in UI-move mode each frame the pointer hits a Hero or House collider;
    /// RaycastUnMoveSelectObjectFun is raised when it hits nothing.
    /// </summary>
    public event Action<RaycastHit> RaycastMoveSelectObject;
    /// <summary>
    /// Raised on every mouse press or first-finger touch that hits something, before the UI check,
    /// so it fires even under UI.
    /// </summary>
    public event Action<RaycastHit> RaycastDownFun;
    public event Action RaycastUnMoveSelectObjectFun;
    /// <summary>
    /// Raised on mouse button up, and by mouseEnd when a release travelled MOVE_DIFF_LENTH pixels
    /// or more from the press.
    /// </summary>
    public event Action RayCastMoveRaycastNullFun;

    //-------当前：用于iphone，ipad,android触摸----------
    private bool m_bIsMouseDown = false;
    /// <summary>
    /// World point of the pointer at the previous frame; during a drag it is reset every frame, so
    /// the next delta is a per-frame step.
    /// </summary>
    private Vector3 m_PointerStartLocalCursor = Vector3.zero;
    /// <summary>
    /// Pointer world point from the previous frame in UI-move mode, kept apart from the normal drag
    /// anchor.
    /// </summary>
    private Vector3 m_PointerMoveUIStartLocalCursor = Vector3.zero;
    /// <summary>
    /// Screen position of the second finger; m_foldDistance holds the last pinch distance in
    /// pixels.
    /// </summary>
    private Vector2 m_PointerStartOtherLocalCursor = Vector2.zero;
    private Vector3 m_touchDeltaPosition = new Vector3();
    private float m_fNewDistance;
    private float m_foldDistance;
    private float m_moveX;
    private float m_moveY;
    private Vector2 m_PrevPosition = Vector2.zero;
    /// <summary>
    /// Inertia velocity in world units per second, built while dragging and decayed after release.
    /// </summary>
    private Vector2 m_Velocity = new Vector2();
    private Vector2 m_beginDownPosition = Vector2.zero;
    /// <summary>
    /// Screen position at press; mouseEnd compares the release against it to tell a tap from a
    /// drag.
    /// </summary>
    public Vector2 m_beginMousePosition = Vector2.zero;
    /// <summary>
    /// Used as the inertia decay base (velocity keeps 10% per second) and as the fixed drift step
    /// in UI-move mode.
    /// </summary>
    private const float DECELERATION_SPEED = 0.1f;
    private float SPEED = 0.001f;
    /// <summary>
    /// Tap threshold in screen pixels: a release closer than this to the press counts as a tap.
    /// </summary>
    private float MOVE_DIFF_LENTH = 10.01f;

    /// <summary>
    /// True while setMoveTarget's animation runs; wheel, pinch and drag input clear it.
    /// </summary>
    protected bool m_bBeginMove = false;
        
    //----------------pc----------------
    public float m_maxScaleZ = -1;
    public float m_minScaleZ = -19;
    public float m_scaleSpeed = 0.7f;
    /// <summary>
    /// Divisor turning a pinch distance change in pixels into a z change: a 10 px spread moves z by
    /// 2.
    /// </summary>
    public float m_touchSpeed = 5;

    /// <summary>
    /// When true, Update follows the pointer in UI-move mode and skips normal touch handling.
    /// </summary>
    public bool m_bBeginMoveByUI;
    public bool m_bBeginMoveScene;
    public Transform m_transform;
    private Camera theCamera;
    private Transform tx;
    /// <summary>
    /// Overshoot allowed past each border while dragging; animDragMove pulls the view back after
    /// release.
    /// </summary>
    private float m_fDiffMoveX = 0.25f;
    private float m_fDiffMoveY = 0.25f;
    private float m_fDiffMinScaleZ = 1;
    private float m_fDiffMaxScaleZ = 0.5f;
    private float m_distance;
    /// <summary>
    /// True from drag start until mouseEnd sees the release; while set, inertia and animDragMove
    /// are off.
    /// </summary>
    private bool m_bMoveDrag = false;
    /// <summary>
    /// Set by wheel or pinch zoom; while it is false the end of Update springs z back into its
    /// limits.
    /// </summary>
    private bool m_bScale = false;
    protected Vector3 m_vectMoveTarget = Vector3.zero;
    private Vector3 m_vectTargt = Vector3.zero;
    /// <summary>
    /// Cleared by a pinch so that the next one-finger drag frame re-anchors on the remaining finger
    /// instead of jumping.
    /// </summary>
    private bool m_bScaleEnd = true;

    /// <summary>
    /// Gives the Lua script its own table whose missing keys fall back to Lua globals, with this
    /// component exposed as "target". The inspector value of m_minScaleZ is replaced by -19.
    /// </summary>
    public override void Awake() {
        m_minScaleZ = -19;
        m_scriptEnv = luaEnv.NewTable();
        LuaTable meta = luaEnv.NewTable();
        meta.Set("__index", luaEnv.Global);
        m_scriptEnv.SetMetaTable(meta);
        // The metatable is already attached, so the C# handle to it can be released here.
        meta.Dispose();
        m_scriptEnv.Set("target", this);
        LoadRes(string.Empty);
        if (!theCamera)
        {
            theCamera = Camera.main;
        }
        tx = theCamera.transform;
        m_transform = transform;
    }

    /// <summary>
    /// Moves z down by scaleSpeed (positive zooms out, negative zooms in). Corners 0 and 3 are the
    /// top-left and bottom-right of the view rectangle at the new depth. If a corner crosses a
    /// border, x or y is shifted back by the overshoot: with corners[0].x at -5, x grows by 1.
    /// </summary>
    void scaleChange(float scaleSpeed)
    {
        m_distance = System.Math.Abs(m_transform.position.z - scaleSpeed);
        Vector3 center = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - scaleSpeed);
        Vector3[] corners = new Vector3[4];
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = m_distance * Mathf.Tan(halfFOV);
        float width = height * aspect;

        corners[0] = center - m_transform.right * width;
        corners[0] += m_transform.up * height;
        corners[0] += m_transform.forward * m_distance;
        corners[3] = center + m_transform.right * width;
        corners[3] -= m_transform.up * height;
        corners[3] += m_transform.forward * m_distance;

        if (corners[0].x > -4 && corners[3].x < 22 && corners[0].y < 3 && corners[3].y > -17)
        {
            m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - scaleSpeed);
        }
        else {
            m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - scaleSpeed);
            if (corners[0].x <= -4) {
                m_transform.position = new Vector3(m_transform.position.x - (corners[0].x - (-4)), m_transform.position.y, m_transform.position.z);
            }
            if (corners[3].x > 22) {
                m_transform.position = new Vector3(m_transform.position.x - (corners[3].x - 22), m_transform.position.y, m_transform.position.z);
            }
            if (corners[0].y >= 3)
            {
                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y - (corners[0].y - 3), m_transform.position.z);
            }
            if (corners[3].y <= -17)
            {
                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y - (corners[3].y - (-17)), m_transform.position.z);
            }
        }
    }

    /// <summary>
    /// Order matters: mouseEnd must run before the press checks so that a release is classed before
    /// new input resets the anchors.
    /// </summary>
    public override void Update() {
        if (m_InterfaceObject != null && m_InterfaceObject.bUpdate)
        {
            m_InterfaceObject.update();
        }
        float deltaTime = Time.unscaledDeltaTime;
        mouseEnd();
        // Press is checked before the UI test so that RaycastDownFun still fires when the press is
        // over UI. Only a press outside UI sets the drag anchor.
        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && Camera.main)
        {
            if (Camera.main && ScreenPointToRayEx(Input.mousePosition, out RaycastHit mSelectHit))
            {
                Debug.Log(mSelectHit.transform.name);
                RaycastDownFun(mSelectHit);
            }
            if (Util.IsPointerOverGameObject()) {
                return;
            }
            m_Velocity = Vector2.zero;
            m_PrevPosition = new Vector2(m_transform.position.x, m_transform.position.y);
            m_beginDownPosition = m_PrevPosition;
            Vector3 userInputPos = Input.mousePosition;
            userInputPos.z = m_transform.position.z;
            m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos);
            m_PointerMoveUIStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos);
            m_beginMousePosition = Input.mousePosition;
            m_bIsMouseDown = true;
        }

        if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
        {
            m_bScale = false;
            m_bIsMouseDown = false;
            RayCastMoveRaycastNullFun();
        }

        // Wheel back zooms out with border correction. The check lets z reach down to 1 below
        // m_minScaleZ: at z -19.5 a step gives -20.2, which the spring-back at the end of Update
        // later undoes.
        if (Input.GetAxis("Mouse ScrollWheel") < 0)            
        {
            if (m_transform.position.z > m_minScaleZ - m_fDiffMinScaleZ)
            {
                scaleChange(m_scaleSpeed);
                m_bBeginMove = false;
                m_bScale = true;
            }
        }

        // Wheel forward moves z straight up without border correction. At z -1.2 a step gives
        // -0.5, and the later Lerp eases it back to m_maxScaleZ.
        if (Input.GetAxis("Mouse ScrollWheel") > 0)            
        {
            if (m_transform.position.z < m_maxScaleZ + m_fDiffMaxScaleZ)
            {
                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z + m_scaleSpeed);
                m_bBeginMove = false;
                m_bScale = true;
            }
        }

        // UI-move mode: the scene moves opposite to the pointer's per-frame world delta and zooms
        // out by half a wheel step while z is above m_minScaleZ.
        if (m_bBeginMoveByUI && Camera.main)
        {
            if (m_bBeginMoveScene)
            {
                // Without a touch the mouse is read, also when its press began over UI.
                if (m_bIsMouseDown || Input.touchCount == 0)
                {
                    Vector3 userInputPos = Input.mousePosition;
                    userInputPos.z = m_transform.position.z;
                    m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(userInputPos) - m_PointerMoveUIStartLocalCursor;
                }
                else
                {
                    Vector3 userInputPos = Input.GetTouch(0).position;
                    userInputPos.z = m_transform.position.z;
                    m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(userInputPos) - m_PointerMoveUIStartLocalCursor;
                }
                // When the pointer did not move on an axis, motion on that axis becomes a fixed
                // 0.1 per frame in the sign of the last step, or -0.1 if that step was not
                // positive.
                if (Math.Abs(m_touchDeltaPosition.x) > 0)
                {
                    m_moveX = -m_touchDeltaPosition.x;
                }
                else
                {
                    if (m_moveX > 0)
                        m_moveX = DECELERATION_SPEED;
                    else
                        m_moveX = -DECELERATION_SPEED;
                }

                if (Math.Abs(m_touchDeltaPosition.y) > 0)
                {
                    m_moveY = -m_touchDeltaPosition.y;
                }
                else
                {
                    if (m_moveY > 0)
                        m_moveY = DECELERATION_SPEED;
                    else
                        m_moveY = -DECELERATION_SPEED;
                }
                // Strict clamp with no drag margin, so that axis's velocity is zeroed if the
                // target leaves the bounds.
                borderChange(m_moveX + m_transform.position.x, m_moveY + m_transform.position.y, m_transform.position.z, m_moveX, m_moveY);

                if (m_transform.position.z > m_minScaleZ) {
                    scaleChange(m_scaleSpeed * 0.5f);
                }
            }
            // The pointer's current world point becomes the reference for the next frame's delta,
            // and is also the point raycast for the select events.
            Vector3 userInputPos1 = Vector3.zero;
            if (m_bIsMouseDown || Input.touchCount == 0)
            {
                userInputPos1 = Input.mousePosition;
                userInputPos1.z = m_transform.position.z;
                m_PointerMoveUIStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos1);
            }
            else if (Input.touchCount > 0)
            {
                userInputPos1 = Input.GetTouch(0).position;
                userInputPos1.z = m_transform.position.z;
                m_PointerMoveUIStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos1);
            }
            if (userInputPos1 != Vector3.zero && Camera.main && ScreenPointToRayEx(userInputPos1, out RaycastHit mSelectHit)) 
            {
                RaycastMoveSelectObject(mSelectHit);
            }
            else {
                RaycastUnMoveSelectObjectFun();
            }
            // Returning here skips touch handling, inertia and both spring-backs for as long as UI
            // moving is on.
            return;
        }
        // A new touch on either of the first two fingers resets inertia and anchors. A finger
        // starting over UI returns without doing either.
        if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began || Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Began) && Camera.main)
        {
            if (Util.IsPointerOverGameObject())
            {
                return;
            }
            m_Velocity = Vector2.zero;
            m_PrevPosition = new Vector2(m_transform.position.x, m_transform.position.y);
            m_beginDownPosition = m_PrevPosition;
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Vector3 userInputPos = Input.GetTouch(0).position;
                userInputPos.z = m_transform.position.z;
                m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos);
                m_beginMousePosition = userInputPos;
                if (Camera.main)
                {
                    if (ScreenPointToRayEx(Input.GetTouch(0).position, out RaycastHit mSelectHit))
                    {
                        Debug.Log(mSelectHit.transform.name);
                        RaycastDownFun(mSelectHit);
                    }
                }
            }
            if (Input.touchCount > 1)
            {
                if (Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    m_PointerStartOtherLocalCursor = Input.GetTouch(1).position;
                    // Starting pinch distance; later frames compare against it to get the zoom
                    // step.
                    m_foldDistance = Vector2.Distance(Input.GetTouch(0).position, m_PointerStartOtherLocalCursor);
                }
            }
        }
        else if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || (m_bIsMouseDown || Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Moved))
        {
            if (Util.IsPointerOverGameObject())
            {
                return;
            }
            m_bBeginMove = false;
            if (Input.touchCount > 1)
            {
                // Pinch zoom. Spreading raises z by (new - old) / m_touchSpeed up to m_maxScaleZ
                // without border correction, while closing calls scaleChange with the difference
                // so the view is kept in bounds. Example: 100 px to 110 px raises z by 2.
                m_fNewDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                if (Mathf.Abs(m_fNewDistance - m_foldDistance) > 0.001f)
                {
                    if ((m_fNewDistance - m_foldDistance) > 0)
                    {
                        if (m_transform.position.z < m_maxScaleZ)
                        {
                            m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - (m_foldDistance - m_fNewDistance) / m_touchSpeed);
                        }
                        m_bScale = true;
                    }
                    if ((m_fNewDistance - m_foldDistance) <= 0)
                    {
                        if (m_transform.position.z > m_minScaleZ)                 
                        {
                            scaleChange((m_foldDistance - m_fNewDistance) / m_touchSpeed);
                        }
                        m_bScale = true;
                    }
                }
                // The baseline moves each frame, so each step uses only the change since the last
                // frame.
                m_foldDistance = m_fNewDistance;
                m_PointerStartOtherLocalCursor = Input.GetTouch(1).position;
                m_bScaleEnd = false;
            }
            else
            {
                if (Camera.main)
                {
                    if (m_bIsMouseDown)
                    {
                        Vector3 userInputPos = Input.mousePosition;
                        userInputPos.z = m_transform.position.z;
                        m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(userInputPos) - m_PointerStartLocalCursor;
                    }
                    else
                    {
                        Vector3 userInputPos = Input.GetTouch(0).position;
                        userInputPos.z = m_transform.position.z;
                        if (!m_bScaleEnd)
                        {
                            m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos);
                            m_bScaleEnd = true;
                        }
                        m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(userInputPos) - m_PointerStartLocalCursor;
                    }
                }

                // The object is moved by the pointer's world delta since the last frame, with the
                // drag margin allowed.
                float moveX = m_touchDeltaPosition.x;
                float moveY = m_touchDeltaPosition.y;

                m_bMoveDrag = true;

                m_Velocity = Vector2.zero;

                borderChange(moveX + m_transform.position.x, moveY + m_transform.position.y, m_transform.position.z,moveX,moveY, true);

                Vector2 pos = new Vector2(m_transform.position.x, m_transform.position.y);
                float distance = Math.Abs(Vector2.Distance(pos, m_PrevPosition));
                Vector2 move = pos - m_PrevPosition;
                // Velocity is sampled from the actual moved distance after clamping. Because
                // m_Velocity was zeroed above, the Lerp gives velocity * deltaTime * 5: moving
                // 0.02 in 0.016 s gives 1.25, stored as 0.1.
                Vector3 velvctor = (Vector3)move / deltaTime;
                if (Mathf.Abs(velvctor.x) > 0.000005f || Mathf.Abs(velvctor.y) > 0.000005f)
                {
                    m_touchDeltaPosition = Vector3.Lerp(m_Velocity, velvctor, deltaTime * 5);
                    if (m_touchDeltaPosition != Vector3.zero)
                    {
                        m_Velocity = new Vector2(m_touchDeltaPosition.x, m_touchDeltaPosition.y);
                    }
                }
                else
                {
                    m_Velocity = Vector2.zero;
                }
                m_PrevPosition.x = m_transform.position.x;
                m_PrevPosition.y = m_transform.position.y;
            }

            // Re-anchors on the current pointer after both pinch and drag, so the next frame's
            // delta starts here.
            if (Camera.main)
            {
                if (m_bIsMouseDown)
                {
                    Vector3 userInputPos = Input.mousePosition;
                    userInputPos.z = m_transform.position.z;
                    m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos);
                }
                else
                {
                    Vector3 userInputPos = Input.GetTouch(0).position;
                    userInputPos.z = m_transform.position.z;
                    m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(userInputPos);
                }
            }
        }
        else if (m_Velocity != Vector2.zero && !m_bMoveDrag)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    return;
                }
            }
            Vector2 target = new Vector2(m_transform.position.x, m_transform.position.y);
            for (int i = 0; i < 2; i++)
            {
                m_Velocity[i] *= Mathf.Pow(DECELERATION_SPEED, deltaTime);
                if (Mathf.Abs(m_Velocity[i]) < 0.1)
                {
                    m_Velocity[i] = 0.0f;
                }
                target[i] += (m_Velocity[i] * deltaTime);
            }
            m_transform.position = new Vector3(target[0], target[1], m_transform.position.z);
        }
        animMoveCameraByTargetpt();
        if (!m_bMoveDrag)
        {
            animDragMove();
        }
        // Zoom spring-back while no zoom is active. Below the minimum, z climbs 0.14 per frame
        // through scaleChange; above the maximum, it eases toward m_maxScaleZ.
        if (!m_bScale) {
            if (m_transform.position.z < m_minScaleZ)
            {
                scaleChange(-m_scaleSpeed * 0.2f);
            }
            if (m_transform.position.z > m_maxScaleZ)
            {
                m_transform.position = Vector3.Lerp(m_transform.position, new Vector3(m_transform.position.x, m_transform.position.y, m_maxScaleZ), Time.deltaTime * 2);
            }
        }
    }

    /// <summary>
    /// Eases the view back inside the borders after a drag overshoot or inertia, closing the gap at
    /// unscaledDeltaTime * 8 per frame. With corners[0].x at -4.25, the target x is 0.25 larger.
    /// </summary>
    void animDragMove() {
        m_distance = System.Math.Abs(m_transform.position.z);
        Vector3 center = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z);
        Vector3[] corners = new Vector3[4];
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = m_distance * Mathf.Tan(halfFOV);
        float width = height * aspect;

        corners[0] = center - m_transform.right * width;
        corners[0] += m_transform.up * height;
        corners[0] += m_transform.forward * m_distance;
        corners[3] = center + m_transform.right * width;
        corners[3] -= m_transform.up * height;
        corners[3] += m_transform.forward * m_distance;

        float moveX = 0;
        float moveY = 0;

        if (corners[0].x + 4 < 0)
        {
            moveX = corners[0].x + 4;
        }
        else if (corners[3].x - 22 > 0) {
            moveX = corners[3].x - 22;
        }

        if (corners[0].y - 3 > 0)
        {
            moveY = corners[0].y - 3;
        }
        else if (corners[3].y + 17 < 0) {
            moveY = corners[3].y + 17;
        }

        m_transform.position = Vector3.Lerp(m_transform.position, new Vector3(m_transform.position.x - moveX, m_transform.position.y - moveY, m_transform.position.z), Time.unscaledDeltaTime * 8);
    }

    /// <summary>
    /// Places the object at (x, y, z) after clamping each axis. The xDiff and yDiff arguments are
    /// recomputed here rather than read. With bDrag, a rectangle within 0.25 past a border is
    /// accepted; otherwise that axis's velocity is zeroed and the axis shifted back to the margin.
    /// </summary>
    void borderChange(float x,float y,float z,float xDiff,float yDiff,bool bDrag = false)
    {
        m_distance = System.Math.Abs(m_transform.position.z);
        Vector3 center = new Vector3(x, y, z);
        Vector3[] corners = new Vector3[4];
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = m_distance * Mathf.Tan(halfFOV);
        float width = height * aspect;

        corners[0] = center - m_transform.right * width;
        corners[0] += m_transform.up * height;
        corners[0] += m_transform.forward * m_distance;
        corners[3] = center + m_transform.right * width;
        corners[3] -= m_transform.up * height;
        corners[3] += m_transform.forward * m_distance;

        float diffMoveX = 0;
        float diffMoveY = 0;
        if (bDrag)
        {
            diffMoveX = m_fDiffMoveX;
            diffMoveY = m_fDiffMoveY;
        }

        xDiff = 0;
        yDiff = 0;

        // Overshoot beyond the allowed margin. Dragging with corners[0].x at -4.4 gives -4.4 + 4 +
        // 0.25 = -0.15, so x grows by 0.15 and the edge rests at -4.25.
        if (corners[0].x + 4 + diffMoveX < 0)
        {
            xDiff = corners[0].x + 4 + diffMoveX;
        }
        else if (corners[3].x - 22 - diffMoveX > 0)
        {
            xDiff = corners[3].x - 22 - diffMoveX;
        }

        if (corners[0].y - 3 - diffMoveY > 0)
        {
            yDiff = corners[0].y - 3 - diffMoveY;
        }
        else if (corners[3].y + 17 + diffMoveY < 0)
        {
            yDiff = corners[3].y + 17 + diffMoveY;
        }

        bool bMove = true;
        float moveX = x;
        float moveY = y;

        if (corners[0].x > -4 && corners[3].x < 22)
        {
            moveX = x;
        }
        else if (corners[0].x > -4 - m_fDiffMoveX && corners[3].x < 22 + m_fDiffMoveX && bDrag)
        {
            moveX = x;
        } else
        {
            m_Velocity[0] = 0;
            moveX = x - xDiff;
        }

        if (corners[0].y < 3 && corners[3].y > -17)
        {
            moveY = y;
        }
        else if (corners[0].y < 3 + m_fDiffMoveY && corners[3].y > -17 - m_fDiffMoveY && bDrag)
        {
            moveY = y;
        } else
        {
            m_Velocity[1] = 0;
            moveY = y - yDiff;
        }

        if (bMove)
        {
            m_transform.position = new Vector3(moveX, moveY, z);
        }
    }

    /// <summary>
    /// Binds the Lua callbacks by name from the script environment; those names must exist in the
    /// script for the calls in mouseEnd and LateUpdate to reach it.
    /// </summary>
    protected override void exLuaInface()
    {
        m_scriptEnv.Get("raycast_fun", out RaycastFun);
        m_scriptEnv.Get("raycastnull_fun", out RaycastNullFun);
        m_scriptEnv.Get("raycastmove_fun", out RaycastMove);
    }

    /// <summary>
    /// Runs the base cleanup first, then drops the Lua callbacks.
    /// </summary>
    public override void OnDestroy()
    {
        destroy();
        RaycastFun = null;
        RaycastNullFun = null;
        RaycastMove = null;
    }

    /// <summary>
    /// Starts an animated move of the local position toward (x, y, z), driven each Update by
    /// animMoveCameraByTargetpt.
    /// </summary>
    public void setMoveTarget(float x ,float y,float z)
    {
        m_bBeginMove = true;
        m_vectMoveTarget = new Vector3(x, y, z);
    }

    /// <summary>
    /// Each frame lerps the local position 4 * deltaTime toward the target until within 0.01. If a
    /// step pushes the view past the borders on an axis, that axis is restored and its target set
    /// to the restored value, so it stops while the other axis continues.
    /// </summary>
    void animMoveCameraByTargetpt() {
        if (m_bBeginMove)
        {
            if (Vector3.Distance(m_transform.localPosition, m_vectMoveTarget) > 0.01f)
            {
                Vector3 backupVctor = m_transform.localPosition;
                m_transform.localPosition = Vector3.Lerp(m_transform.localPosition, m_vectMoveTarget, 4 * Time.deltaTime);

                m_distance = System.Math.Abs(m_transform.position.z);
                Vector3 center = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z);
                Vector3[] corners = new Vector3[4];
                float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
                float aspect = theCamera.aspect;

                float height = m_distance * Mathf.Tan(halfFOV);
                float width = height * aspect;

                corners[0] = center - m_transform.right * width;
                corners[0] += m_transform.up * height;
                corners[0] += m_transform.forward * m_distance;
                corners[3] = center + m_transform.right * width;
                corners[3] -= m_transform.up * height;
                corners[3] += m_transform.forward * m_distance;
                if (!(corners[0].x > -4 && corners[3].x < 22))
                {
                    m_vectMoveTarget = new Vector3(backupVctor.x, m_vectMoveTarget.y, m_vectMoveTarget.z);
                    m_transform.localPosition = new Vector3(backupVctor.x, m_transform.localPosition.y, m_transform.localPosition.z);
                }
                if (!(corners[0].y < 3 && corners[3].y > -17))
                {
                    m_vectMoveTarget = new Vector3(m_vectMoveTarget.x, backupVctor.y, m_vectMoveTarget.z);
                    m_transform.localPosition = new Vector3(m_transform.localPosition.x, backupVctor.y, m_transform.localPosition.z);
                }
            }
            else
            {
                m_bBeginMove = false;
            }
        }
    }

    /// <summary>
    /// Runs after Update so that the Lua move callback sees this frame's position and select
    /// events.
    /// </summary>
    private void LateUpdate()
    {
        if (m_bBeginMoveByUI)
        {
            RaycastMove();
        }
    }

    /// <summary>
    /// Settles a release. Fewer than two touches ends pinch zoom. A release ends the drag, and
    /// unless over UI it is a tap if it moved under MOVE_DIFF_LENTH pixels from the press (raycast,
    /// then RaycastFun or RaycastNullFun), otherwise a drag end.
    /// </summary>
    void mouseEnd()
    {
        if (Input.touchCount < 2) {
            m_bScale = false;
        }
        if ((Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
        {
            m_bMoveDrag = false;

            bool overUI = Input.touchCount > 0
                ? EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)
                : EventSystem.current.IsPointerOverGameObject();
            if (overUI)
            {
                return;
            }
            Vector2 userInputPos;
            if (Input.touchCount >= 1)
            {
                userInputPos = Input.GetTouch(0).position;
            }
            else
            {
                userInputPos = Input.mousePosition;
            }
            float distance = Mathf.Abs(Vector2.Distance(new Vector2(m_beginMousePosition.x, m_beginMousePosition.y), userInputPos));
            if (MOVE_DIFF_LENTH > distance)
            {
                Debug.Log("show UI");
                if (Camera.main && ScreenPointToRayEx(userInputPos, out RaycastHit mSelectHit))
                {
                    Debug.Log(mSelectHit.transform.name);
                    RaycastFun(mSelectHit);
                }
                else
                {
                    RaycastNullFun();
                }
            }
            else
            {
                RayCastMoveRaycastNullFun();
            }
        }
    }

    /// <summary>
    /// Casts from the main camera through the screen point up to 50 units. The Hero layer is tried
    /// first, then House, so a Hero collider wins when both lie on the ray.
    /// </summary>
    bool ScreenPointToRayEx(Vector3 screenPoint, out RaycastHit selectHit)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        if (!Physics.Raycast(ray, out selectHit, 50, LayerMask.GetMask("Hero")))
        {
            if (!Physics.Raycast(ray, out selectHit, 50, LayerMask.GetMask("House")))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }
}
