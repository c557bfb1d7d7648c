/*
 * Drives a camera rig in a battle scene from mouse and touch input: dragging pans the component's
 * own transform in x and y, the scroll wheel and a two-finger pinch move it in z, and releasing a
 * drag lets it glide on and ease back. Each Update works in a fixed order: release handling in
 * mouseEnd, then press, scroll, drag or pinch, then the scripted target move, the pull back inside
 * the border and the z spring. The allowed area is a rectangle of x and y limits. borderChange,
 * animDragMove and animMoveCameraByTargetpt each rebuild the visible rectangle from the camera's
 * field of view and aspect at the current depth and compare its corners to those limits. Raycasts
 * through Camera.main report hits to listeners through events, and a UI-driven mode replaces the
 * normal drag handling while m_bBeginMoveByUI is set.
 */
using System;
using UnityEngine;
using XLua;
using ThreeDISevenZeroR.UnityGameFramework.Runtime;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine.SceneManagement;
using kernel;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

/// <summary>
/// Marked for xLua so Lua scripts can call its public members, such as setMoveTarget and the
/// events.
/// </summary>
[XLua.LuaCallCSharp]
public class BattleSceneTouchMove : LuaBehaviour
{
    /// <summary>
    /// 射线拾取碰撞体
    /// </summary>
    RaycastMove RaycastMove;
    RaycastNull RaycastNullFun;

    /// <summary>
    /// These three events are invoked without a null test, so each needs a subscriber while its
    /// path can run: RaycastDownFun on presses, the other two in the UI-driven mode. This one gets
    /// the hit under the pointer on each UI-driven frame whose raycast hits.
    /// </summary>
    public event Action<RaycastHit> RaycastMoveSelectObject;
    /// <summary>
    /// Raised when a press lands on a collider. The mouse branch raycasts before its UI test, so a
    /// mouse press over UI still raises it, while a finger press over UI does not.
    /// </summary>
    public event Action<RaycastHit> RaycastDownFun;
    /// <summary>
    /// Raised on each UI-driven frame whose pointer raycast hits nothing.
    /// </summary>
    public event Action RaycastUnMoveSelectObjectFun;
    public event Action RayCastMoveRaycastNullFun;

    /// <summary>
    /// True between a left mouse press that did not start over UI and its release; while set, the
    /// drag code reads the mouse instead of touch 0.
    /// </summary>
    private bool m_bIsMouseDown;
    private Vector3 m_touchDeltaPosition;
    private float m_fNewDistance;
    /// <summary>
    /// Pixel distance between the two fingers at the previous pinch frame; each pinch frame
    /// compares against it and then replaces it.
    /// </summary>
    private float m_foldDistance;
    /// <summary>
    /// World point under the pointer at the previous drag frame. It is re-anchored after every drag
    /// step, so each frame's delta covers one frame of movement.
    /// </summary>
    private Vector3 m_PointerStartLocalCursor = Vector3.zero;
    /// <summary>
    /// The same per-frame anchor, used only by the UI-driven mode.
    /// </summary>
    private Vector3 m_PointerMoveUIStartLocalCursor = Vector3.zero;

    /// <summary>
    /// Screen position of the second finger during a pinch.
    /// </summary>
    private Vector2 m_PointerStartOtherLocalCursor = Vector2.zero;

    private float m_moveX;
    private float m_moveY;
    /// <summary>
    /// Glide velocity in world units per second, set during a one-finger or mouse drag and spent
    /// once the drag ends.
    /// </summary>
    private Vector2 m_Velocity;
    /// <summary>
    /// Rig x and y at the previous drag frame, used to measure how far the last step really moved
    /// after clamping.
    /// </summary>
    private Vector2 m_PrevPosition = Vector2.zero;
    private Vector2 m_beginDownPosition = Vector2.zero;
    /// <summary>
    /// Screen position where the press began; mouseEnd treats a release closer than MOVE_DIFF_LENTH
    /// pixels to it as a tap.
    /// </summary>
    public Vector2 m_beginMousePosition = Vector2.zero;
    private float SPEED = 0.001f;


    private float MOVE_DIFF_LENTH = 10.01f;
    /// <summary>
    /// z limits of the rig. Scrolling may pass them by m_fDiffMinScaleZ below and m_fDiffMaxScaleZ
    /// above, and the end of Update springs z back when no zoom is active.
    /// </summary>
    public float m_maxScaleZ = 2;
    public float m_minScaleZ = -19;
    /// <summary>
    /// z step per scroll frame. The UI-driven mode uses half of it and the spring back from below
    /// m_minScaleZ uses a fifth.
    /// </summary>
    public float m_scaleSpeed = 0.7f;
    /// <summary>
    /// Pixels of pinch-distance change per unit of z.
    /// </summary>
    public float m_touchSpeed = 5f;
    /// <summary>
    /// Used in two ways: the glide keeps this fraction of its velocity per second, and the
    /// UI-driven mode drifts this many units per frame along an axis whose pointer delta is zero.
    /// </summary>
    private const float DECELERATION_SPEED = 0.1f;
    /// <summary>
    /// Margin a finger or mouse drag may push the view past each x or y border; animDragMove pulls
    /// it back once the drag ends.
    /// </summary>
    private float m_fDiffMoveX = 0.25f;
    private float m_fDiffMoveY = 0.25f;
    private float m_fDiffMinScaleZ = 1f;
    private float m_fDiffMaxScaleZ = 0.5f;
    /// <summary>
    /// True while a move started by setMoveTarget runs; scrolling, dragging and pinching clear it.
    /// </summary>
    protected bool m_bBeginMove = false;
    protected Vector3 m_vectMoveTarget = Vector3.zero;
    /// <summary>
    /// Switches Update to the UI-driven mode, which skips the normal press, drag, pinch and glide
    /// handling as well as the target move and both springs.
    /// </summary>
    public bool m_bBeginMoveByUI = false;
    /// <summary>
    /// Borders the visible rectangle must stay inside: left x, right x, top y and bottom y.
    /// </summary>
    public float m_xDiff = -4;
    public float m_xDiffRight = 22;
    public float m_yDiffUp = 3;
    public float m_yDiffDown = -17;
    /// <summary>
    /// 以某个点为中心缩放
    /// </summary>
    public bool m_bBeginMoveScene = false;

    public Transform m_transform;
    /// <summary>
    /// Supplies field of view and aspect for the rectangle sums; conversions and raycasts use
    /// Camera.main instead.
    /// </summary>
    private Camera theCamera;
    private Transform tx;

    Vector3 m_vectTargt = Vector3.zero;

    #region 相机屏幕中心点
    /// <summary>
    /// 相机屏幕中心点
    /// </summary>
    private float m_distance;
    /// <summary>
    /// True during a one-finger or mouse drag. mouseEnd clears it on release, which lets the glide
    /// and animDragMove run.
    /// </summary>
    private bool m_bMoveDrag = false;
    /// <summary>
    /// Set on a frame with a scroll or pinch zoom and blocks the z spring. mouseEnd clears it
    /// whenever fewer than two fingers touch, so a scroll blocks the spring only for its own frame.
    /// </summary>
    bool m_bScale = false;
    /// <summary>
    /// Cleared after a pinch frame, so the next one-finger drag frame re-anchors
    /// m_PointerStartLocalCursor to the remaining finger instead of jumping by the pinch's
    /// movement.
    /// </summary>
    private bool m_bScaleEnd = true;
    #endregion

    public override void Awake()
    {
        // Builds a per-instance Lua environment whose missing keys fall back to the global table
        // and exposes this component to it as target before loading resources.
        m_scriptEnv = luaEnv.NewTable();
        LuaTable meta = luaEnv.NewTable();
        meta.Set("__index", luaEnv.Global);
        m_scriptEnv.SetMetaTable(meta);
        meta.Dispose();
        m_scriptEnv.Set("target", this);
        LoadRes(string.Empty);
        if (!theCamera)
        {//如果相机未赋值，则自动赋一个Main Camera
            theCamera = Camera.main;
        }
        tx = theCamera.transform;
        m_transform = transform;
    }

    //移动屏幕中心点  
    private void scaleChange(float scaleSpeed)
    {
        // Moves the rig by -scaleSpeed along z, so a positive value lowers z and a negative one
        // raises it; m_distance is left at the new distance. Example: z = -10 with scaleSpeed 0.7
        // gives z = -10.7 and m_distance 10.7.
        m_distance = Math.Abs(m_transform.position.z - scaleSpeed);
        Vector3 _temppos = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - scaleSpeed);
        // 近平面的corners  
        Vector3[] corners = new Vector3[4];
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = m_distance * Mathf.Tan(halfFOV);
        float width = height * aspect;
        // UpperLeft  
        corners[0] = _temppos - (m_transform.right * width);
        corners[0] += m_transform.up * height;
        corners[0] += m_transform.forward * m_distance;
        // LowerRight  
        corners[3] = _temppos + m_transform.right * width;
        corners[3] -= m_transform.up * height;
        corners[3] += m_transform.forward * m_distance;
        m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - scaleSpeed);
    }

    /// <summary>
    /// The drag, glide and pull back use unscaled time, so a zero Time.timeScale does not stop
    /// them; the target move and the upper z spring use Time.deltaTime.
    /// </summary>
    public override void Update()
    {
        if (m_InterfaceObject != null && m_InterfaceObject.bUpdate)
        {
            m_InterfaceObject.update();
        }
        float deltatime = Time.unscaledDeltaTime;
        // Release handling runs first, so m_bMoveDrag and m_bScale are already cleared on the
        // frame a press ends.
        mouseEnd();
        //射线检测碰撞体
        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && Camera.main)
        {
            RaycastHit hit;
            if (Camera.main && ScreenPointToRayEx(Input.mousePosition, out hit))
            {
                Debug.Log(hit.transform.name);
                RaycastDownFun.Invoke(hit);
            }
        }
        #region UI忽略射线
        // A mouse press that starts over UI ends this frame here and leaves m_bIsMouseDown false,
        // so no mouse drag follows it.
        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && Camera.main)
        {
            if (Util.IsPointerOverGameObject())
            {
                return;
            }
            m_Velocity = Vector2.zero;
            m_PrevPosition = new Vector2(m_transform.position.x, m_transform.position.y);
            m_beginDownPosition = m_PrevPosition;
            Vector3 _mousepoint = Input.mousePosition;
            // The rig's z is passed as the depth for ScreenToWorldPoint; every pointer conversion
            // in this class follows the same rule.
            _mousepoint.z = m_transform.position.z;
            m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(_mousepoint);
            m_PointerMoveUIStartLocalCursor = Camera.main.ScreenToWorldPoint(_mousepoint);
            m_beginMousePosition = Input.mousePosition;
            m_bIsMouseDown = true;
        }

        if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
        {
            m_bScale = false;
            m_bIsMouseDown = false;
        }
        #endregion

        // Scroll down lowers z while z is above m_minScaleZ - m_fDiffMinScaleZ (-20 with the
        // defaults), and scroll up raises it while z is below m_maxScaleZ + m_fDiffMaxScaleZ
        // (2.5). The test comes before the step, so z = -19.8 can still reach -20.5.
        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            if (m_transform.position.z > m_minScaleZ - m_fDiffMinScaleZ)
            {
                scaleChange(m_scaleSpeed);
                m_bBeginMove = false;
                m_bScale = true;
            }
        }
        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            if (m_transform.position.z < m_maxScaleZ + m_fDiffMaxScaleZ)
            {
                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z + m_scaleSpeed);
                m_bBeginMove = false;
                m_bScale = true;
            }
        }

        #region 拖动相关
        // UI-driven mode. The anchor is refreshed below on every frame, so this delta is the
        // pointer's world movement since the previous frame.
        if (m_bBeginMoveByUI && Camera.main)
        {
            if (m_bBeginMoveScene)
            {
                // Without a touch the mouse is read, also when its press began over UI.
                if (m_bIsMouseDown || Input.touchCount == 0)
                {
                    Vector3 temp = Input.mousePosition;
                    temp.z = m_transform.position.z;
                    m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(temp) - m_PointerMoveUIStartLocalCursor;
                }
                else
                {
                    Vector3 temp = Input.GetTouch(0).position;
                    temp.z = m_transform.position.z;
                    m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(temp) - m_PointerMoveUIStartLocalCursor;
                }

                // Here the rig moves opposite to the pointer's delta. An axis with no delta keeps
                // drifting 0.1 per frame in the sign of its last step, and an axis whose last step
                // was exactly zero drifts negative.
                if (Math.Abs(m_touchDeltaPosition.x) > 0f)
                {
                    m_moveX = -m_touchDeltaPosition.x;
                }
                else
                {
                    if (m_moveX > 0)
                    {
                        m_moveX = DECELERATION_SPEED;
                    }
                    else
                    {
                        m_moveX = -DECELERATION_SPEED;
                    }

                }
                if (Math.Abs(m_touchDeltaPosition.y) > 0f)
                {
                    m_moveY = -m_touchDeltaPosition.y;
                }
                else
                {
                    if (m_moveY > 0)
                    {
                        m_moveY = DECELERATION_SPEED;
                    }
                    else
                    {
                        m_moveY = -DECELERATION_SPEED;
                    }
                }
                // Clamped to the strict border, with no drag band.
                borderChange(m_moveX + m_transform.position.x, m_moveY + m_transform.position.y, m_transform.position.z, m_moveX, m_moveY);
                if (m_transform.position.z > m_minScaleZ)
                {
                    scaleChange(m_scaleSpeed * 0.5f);
                }
            }

            // Refresh the anchor, report what lies under the pointer, then end Update early.
            Vector3 _temp = Vector3.zero;
            if (m_bIsMouseDown || Input.touchCount == 0)
            {
                _temp = Input.mousePosition;
                _temp.z = m_transform.position.z;
                m_PointerMoveUIStartLocalCursor = Camera.main.ScreenToWorldPoint(_temp);
            }
            else
            {
                if (Input.touchCount > 0)
                {
                    _temp = Input.GetTouch(0).position;
                    _temp.z = m_transform.position.z;
                    m_PointerMoveUIStartLocalCursor = Camera.main.ScreenToWorldPoint(_temp);
                }
            }
            RaycastHit hitSelect;
            if (_temp != Vector3.zero && Camera.main && ScreenPointToRayEx(_temp, out hitSelect))
            {
                RaycastMoveSelectObject(hitSelect);
            }
            else
            {
                RaycastUnMoveSelectObjectFun.Invoke();
            }
            return;
        }
        else
        {
            // Normal mode, press: a first or second finger touching down resets the glide and
            // records where the gesture starts.
            if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began || (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Began)) && Camera.main)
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
                    Vector3 _touchpoint = Input.GetTouch(0).position;
                    _touchpoint.z = m_transform.position.z;
                    m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(_touchpoint);
                    m_beginMousePosition = _touchpoint;
                    if (Camera.main)
                    {
                        RaycastHit hit;
                        if (ScreenPointToRayEx(Input.GetTouch(0).position, out hit))
                        {
                            Debug.Log(hit.transform.name);
                            RaycastDownFun.Invoke(hit);
                        }
                    }
                }
                // A second finger starting sets the reference pinch distance in pixels.
                if (Input.touchCount > 1)
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        m_PointerStartOtherLocalCursor = Input.GetTouch(1).position;
                        m_foldDistance = Vector2.Distance(Input.GetTouch(0).position, m_PointerStartOtherLocalCursor);
                    }
                }
            }
            else if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || m_bIsMouseDown || (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Moved))
            {
                // Drag or pinch runs while either finger moves or the mouse is held; UI under the
                // pointer stops the frame here.
                if (Util.IsPointerOverGameObject())
                {
                    return;
                }
                m_bBeginMove = false;
                if (Input.touchCount > 1)
                {
                    m_fNewDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                    // Spreading the fingers raises z by the growth divided by m_touchSpeed while z
                    // is below m_maxScaleZ. Closing them lowers z the same way through
                    // scaleChange, or snaps z to m_minScaleZ once it is at or below that limit.
                    // Example: 200 to 250 pixels with m_touchSpeed 5 raises z by 10.
                    if (Mathf.Abs(m_fNewDistance - m_foldDistance) > 0.001f)
                    {
                        if (m_fNewDistance - m_foldDistance > 0f)
                        {
                            if (m_transform.position.z < m_maxScaleZ)
                            {
                                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z - (m_foldDistance - m_fNewDistance) / m_touchSpeed);
                            }
                            m_bScale = true;
                        }
                        if (m_fNewDistance - m_foldDistance <= 0f)
                        {
                            if (m_transform.position.z > m_minScaleZ)
                            {
                                scaleChange((m_foldDistance - m_fNewDistance) / m_touchSpeed);
                            }
                            else
                            {
                                m_transform.position = new Vector3(m_transform.position.x, m_transform.position.y, m_minScaleZ);
                            }
                            m_bScale = true;
                        }
                    }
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
                            Vector3 _mousepoint = Input.mousePosition;
                            _mousepoint.z = m_transform.position.z;
                            m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(_mousepoint) - m_PointerStartLocalCursor;
                        }
                        else
                        {
                            Vector3 _touchpoint = Input.GetTouch(0).position;
                            _touchpoint.z = m_transform.position.z;
                            // First one-finger frame after a pinch.
                            if (!m_bScaleEnd)
                            {
                                m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(_touchpoint);
                                m_bScaleEnd = true;
                            }
                            m_touchDeltaPosition = Camera.main.ScreenToWorldPoint(_touchpoint) - m_PointerStartLocalCursor;
                        }
                    }
                    float moveX = m_touchDeltaPosition.x;
                    float moveY = m_touchDeltaPosition.y;
                    m_bMoveDrag = true;
                    m_Velocity = Vector2.zero;
                    // With bDrag the clamp allows the m_fDiffMoveX and m_fDiffMoveY band.
                    borderChange(moveX + m_transform.position.x, moveY + m_transform.position.y, m_transform.position.z, moveX, moveY, true);
                    Vector2 curPosition = new Vector2(m_transform.position.x, m_transform.position.y);
                    // The velocity comes from the movement that survived clamping. m_Velocity was
                    // zeroed just above, so the Lerp yields newVelocity * deltatime * 5. Example:
                    // 0.1 units in a 0.02 s frame gives 5 units/s, times 0.1, a glide of 0.5.
                    // Below 5e-06 on both axes the glide stops.
                    Vector2 offset = curPosition - m_PrevPosition;
                    Vector3 newVelocity = offset / deltatime;
                    if (Mathf.Abs(newVelocity.x) > 5e-06 || Mathf.Abs(newVelocity.y) > 5e-06)
                    {
                        m_touchDeltaPosition = Vector3.Lerp(m_Velocity, newVelocity, deltatime * 5f);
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
                // Re-anchor to the pointer's current world point, the mouse while it is held and
                // otherwise finger 0, so the next frame's delta starts here.
                if (Camera.main)
                {
                    if (m_bIsMouseDown)
                    {
                        Vector3 _mousepoint = Input.mousePosition;
                        _mousepoint.z = m_transform.position.z;
                        m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(_mousepoint);
                    }
                    else
                    {
                        Vector3 _touchpoint = Input.GetTouch(0).position;
                        _touchpoint.z = m_transform.position.z;
                        m_PointerStartLocalCursor = Camera.main.ScreenToWorldPoint(_touchpoint);
                    }
                }
            }
            else if (m_Velocity != Vector2.zero && !m_bMoveDrag)
            {
                // Glide: a finger resting still keeps the velocity undecayed and skips the rest of
                // Update for this frame.
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                    {
                        return;
                    }
                }
                Vector2 position = new Vector2(m_transform.position.x, m_transform.position.y);
                // Each axis keeps DECELERATION_SPEED^deltatime of its speed, 10% per second, and
                // stops below 0.1. Example: 2 units/s over 0.02 s becomes about 1.91 and moves the
                // rig about 0.038.
                for (int axis = 0; axis < 2; axis++)
                {
                    m_Velocity[axis] *= Mathf.Pow(DECELERATION_SPEED, deltatime);
                    if (Mathf.Abs(m_Velocity[axis]) < 0.1)
                    {
                        m_Velocity[axis] = 0f;
                    }
                    position[axis] += m_Velocity[axis] * deltatime;
                }
                m_transform.position = new Vector3(position[0], position[1], m_transform.position.z);
            }
        }
        #endregion

        animMoveCameraByTargetpt();
        // The pull back runs only outside a drag, so the drag band in borderChange stays usable
        // while the pointer is down.
        if (!m_bMoveDrag)
        {
            animDragMove();
        }

        if (!m_bScale)
        {
            #region
            // Below m_minScaleZ, z climbs a fifth of a scroll step per frame regardless of frame
            // time. Above m_maxScaleZ it closes Time.deltaTime * 2 of the gap per frame. Example:
            // z = -19.5 with step 0.7 goes to -19.36, -19.22, -19.08, then -18.94 and stops.
            if (m_transform.position.z < m_minScaleZ)
            {
                scaleChange(-m_scaleSpeed * 0.2f);
            }
            if (m_transform.position.z > m_maxScaleZ)
            {
                m_transform.position = Vector3.Lerp(m_transform.position, new Vector3(m_transform.position.x, m_transform.position.y, m_maxScaleZ), Time.deltaTime * 2f);
            }
            #endregion
        }
    }

    private void animDragMove()
    {
        // Visible rectangle at depth |z|: half-height |z| * tan(fov / 2) and half-width
        // half-height * aspect, with corners[0] at the upper left and corners[3] at the lower
        // right. Example with an unrotated transform, z = -10, fov 60 and aspect 16/9: half-height
        // 5.77, half-width 10.26.
        m_distance = Math.Abs(m_transform.position.z);
        Vector3 _temppos = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z);
        // 近平面的corners  
        Vector3[] corners = new Vector3[4];
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = m_distance * Mathf.Tan(halfFOV);
        float width = height * aspect;
        // UpperLeft  
        corners[0] = _temppos - (m_transform.right * width);
        corners[0] += m_transform.up * height;
        corners[0] += m_transform.forward * m_distance;
        // LowerRight  
        corners[3] = _temppos + m_transform.right * width;
        corners[3] -= m_transform.up * height;
        corners[3] += m_transform.forward * m_distance;
        float tempX = 0;
        // Each axis corrects one side at most, so a rectangle wider or taller than the area is
        // corrected on the left or top side. Example with the rectangle above at x = 5: the left
        // edge -5.26 is 1.26 past m_xDiff, so the target x becomes 6.26.
        if (corners[0].x - m_xDiff < 0)
        {
            tempX = corners[0].x - m_xDiff;
        }
        else if (corners[3].x - m_xDiffRight > 0)
        {
            tempX = corners[3].x - m_xDiffRight;
        }
        float tempY = 0;
        if (corners[0].y - m_yDiffUp > 0)
        {
            tempY = corners[0].y - m_yDiffUp;
        }
        else if (corners[3].y - m_yDiffDown < 0)
        {
            tempY = corners[3].y - m_yDiffDown;
        }
        // Each frame closes Time.unscaledDeltaTime * 8 of the gap, so the correction eases in over
        // several frames.
        m_transform.position = Vector3.Lerp(m_transform.position, new Vector3(m_transform.position.x - tempX, m_transform.position.y - tempY, m_transform.position.z), Time.unscaledDeltaTime * 8f);
    }

    /// <summary>
    /// Writes (x, y, z) to the rig with each axis clamped so the visible rectangle stays inside the
    /// border, or with bDrag up to the drag band past it. The rectangle size comes from the rig's
    /// current z, not the z argument.
    /// </summary>
    private void borderChange(float x, float y, float z, float xDiff, float yDiff, bool bDrag = false)  //边界检测
    {
        m_distance = Math.Abs(m_transform.position.z);
        Vector3 _temppos = new Vector3(x, y, z);
        // 近平面的corners  
        Vector3[] corners = new Vector3[4];
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;

        float height = m_distance * Mathf.Tan(halfFOV);
        float width = height * aspect;
        // UpperLeft  
        corners[0] = _temppos - (m_transform.right * width);
        corners[0] += m_transform.up * height;
        corners[0] += m_transform.forward * m_distance;
        // LowerRight  
        corners[3] = _temppos + m_transform.right * width;
        corners[3] -= m_transform.up * height;
        corners[3] += m_transform.forward * m_distance;

        float fDiffMoveX = 0;
        float fDiffMoveY = 0;

        if (bDrag)
        {
            fDiffMoveX = m_fDiffMoveX;
            fDiffMoveY = m_fDiffMoveY;
        }
        // The incoming xDiff and yDiff are replaced by the overshoot past the borders (with the
        // drag band), which the else branches below take back; a blocked axis also loses its
        // glide velocity.
        xDiff = 0;
        yDiff = 0;
        // Overshoot per side, measured against the border widened by the band when bDrag is set.
        // Example: a left edge at -4.5 gives xDiff -0.5 without bDrag, so x rises by 0.5 and the
        // edge lands on -4; with bDrag the edge lands on -4.25.
        if (corners[0].x - m_xDiff + fDiffMoveX < 0)
        {
            xDiff = corners[0].x - m_xDiff + fDiffMoveX;
        }
        else if (corners[3].x - m_xDiffRight - fDiffMoveX > 0)
        {
            xDiff = corners[3].x - m_xDiffRight - fDiffMoveX;
        }
        if (corners[0].y - m_yDiffUp - fDiffMoveY > 0)
        {
            yDiff = corners[0].y - m_yDiffUp - fDiffMoveY;
        }
        else if (corners[3].y - m_yDiffDown + fDiffMoveY < 0)
        {
            yDiff = corners[3].y - m_yDiffDown + fDiffMoveY;
        }
        bool bScale = true;

        float tempX = x;
        float tempY = y;

        #region
        // An axis inside the strict border, or inside the band during a drag, is taken as given.
        // Without bDrag an edge lying exactly on a border fails this test but has zero overshoot,
        // so it stays where it is.
        if (corners[0].x > m_xDiff && corners[3].x < m_xDiffRight)
        {
            tempX = x;
        }
        else if (corners[0].x > m_xDiff - m_fDiffMoveX && corners[3].x < m_xDiffRight + m_fDiffMoveX && bDrag)
        {
            tempX = x;
        }
        else
        {
            m_Velocity.x = 0;
            tempX = x - xDiff;
        }
        if (corners[0].y < m_yDiffUp && corners[3].y > m_yDiffDown)
        {
            tempY = y;
        }
        else if (corners[0].y < m_yDiffUp + m_fDiffMoveY && corners[3].y > m_yDiffDown - m_fDiffMoveY && bDrag)
        {
            tempY = y;
        }
        else
        {
            m_Velocity.y = 0;
            tempY = y - yDiff;
        }
        #endregion
        if (bScale)
        {
            m_transform.position = new Vector3(tempX, tempY, z);
        }

    }
    /// <summary>
    /// Base hook, given no behaviour here.
    /// </summary>
    protected override void exLuaInface()
    {

    }



    public override void OnDestroy()
    {
        // Calls the base class destroy, then drops the two delegate references.
        destroy();
        RaycastNullFun = null;
        RaycastMove = null;
    }
    /// <summary>
    /// Starts an eased move of the rig's local position toward (x, y, z). animMoveCameraByTargetpt
    /// advances it each Update; any scroll, drag or pinch cancels it, and it does not advance in
    /// the UI-driven mode.
    /// </summary>
    public void setMoveTarget(float x, float y, float z)
    {
        m_bBeginMove = true;
        m_vectMoveTarget = new Vector3(x, y, z);
    }
    private void animMoveCameraByTargetpt()
    {
        if (m_bBeginMove)
        {
            // Each frame covers 4 * Time.deltaTime of the remaining gap, and the move ends within
            // 0.01 of the target. An axis whose step leaves the border is reset to its value
            // before the step and pinned in the target, so the move goes on along the other axes.
            if (Vector3.Distance(m_transform.localPosition, m_vectMoveTarget) > 0.01f)
            {
                Vector3 _posTemp = m_transform.localPosition;
                m_transform.localPosition = Vector3.Lerp(m_transform.localPosition, m_vectMoveTarget, 4f * Time.deltaTime);
                m_distance = Math.Abs(m_transform.position.z);
                Vector3 _temppos = new Vector3(m_transform.position.x, m_transform.position.y, m_transform.position.z);
                // 近平面的corners  
                Vector3[] corners = new Vector3[4];
                float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
                float aspect = theCamera.aspect;

                float height = m_distance * Mathf.Tan(halfFOV);
                float width = height * aspect;
                // UpperLeft  
                corners[0] = _temppos - (m_transform.right * width);
                corners[0] += m_transform.up * height;
                corners[0] += m_transform.forward * m_distance;
                // LowerRight  
                corners[3] = _temppos + m_transform.right * width;
                corners[3] -= m_transform.up * height;
                corners[3] += m_transform.forward * m_distance;
                if (!(corners[0].x > m_xDiff && corners[3].x < m_xDiffRight))
                {
                    m_vectMoveTarget = new Vector3(_posTemp.x, m_vectMoveTarget.y, m_vectMoveTarget.z);
                    m_transform.localPosition = new Vector3(_posTemp.x, m_transform.localPosition.y, m_transform.localPosition.z);
                }
                if (!(corners[0].y < m_yDiffUp && corners[3].y > m_yDiffDown))
                {
                    m_vectMoveTarget = new Vector3(m_vectMoveTarget.x, _posTemp.y, m_vectMoveTarget.z);
                    m_transform.localPosition = new Vector3(m_transform.localPosition.x, _posTemp.y, m_transform.localPosition.z);
                }
            }
            else
            {
                m_bBeginMove = false;
            }
        }
    }
    private void LateUpdate()
    {
        // In the UI-driven mode, calls the RaycastMove delegate once all Update calls of the frame
        // have run, if one is set.
        if (m_bBeginMoveByUI && this.RaycastMove != null)
        {
            this.RaycastMove.Invoke();
        }
    }
    private void mouseEnd()
    {
        // With fewer than two fingers the zoom flag is cleared every frame, so a pinch keeps it
        // only while both fingers are down.
        if (Input.touchCount < 2)
        {
            m_bScale = false;
        }
        // On mouse up or a lone finger ending, the drag ends so the glide and pull back resume.
        // This happens before the UI test, so releasing over UI ends the drag too.
        if ((Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
        {
            m_bMoveDrag = false;
            bool bOverUI = Input.touchCount > 0
                ? EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)
                : EventSystem.current.IsPointerOverGameObject();
            if (bOverUI)
            {
                return;
            }

            Vector2 _mousePosition;
            if (Input.touchCount >= 1)
            {
                _mousePosition = Input.GetTouch(0).position;
            }
            else
            {
                _mousePosition = Input.mousePosition;
            }

            // A release within MOVE_DIFF_LENTH (10.01) pixels of the press point counts as a tap:
            // it raycasts there and writes the hit's name to the log.
            float distance = Mathf.Abs(Vector2.Distance(new Vector2(m_beginMousePosition.x, m_beginMousePosition.y), _mousePosition));

            if (MOVE_DIFF_LENTH > distance)
            {//放开
                Debug.Log("show UI");

                RaycastHit hit;
                if (Camera.main && ScreenPointToRayEx(_mousePosition, out hit))
                {
                    Debug.Log(hit.transform.name);
                }
            }
        }
    }
    /// <summary>
    /// Casts from Camera.main through a screen point with Physics.Raycast's default distance and
    /// layers, returns whether anything was hit and leaves the hit in selectHit. Every caller
    /// checks Camera.main first.
    /// </summary>
    private bool ScreenPointToRayEx(Vector3 screenPoint, out RaycastHit selectHit)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        if (!Physics.Raycast(ray, out selectHit))
        {
            return false;
        }
        return true;
    }
}
