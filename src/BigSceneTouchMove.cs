using System;
using UnityEngine;
using XLua;

/// <summary>
/// Moves the main camera over the big map: a drag pans with a glide after release, the wheel
/// zooms, a tap reports a Hero or House hit, else the ground cell under it.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class BigSceneTouchMove : MonoBehaviour
{
    public static IsoTools.IsoWorld m_World;

    public event Action<RaycastHit> RaycastDownFun;
    public event Action<RaycastHit> RaycastUpFun;
    public event SelectGroundCallBack RayCastSelectGroundRaycastFun;

    public Vector2 m_Velocity = Vector2.zero;
    public float m_fmaxScale = -1;
    public float m_fminScale = -19;
    public float m_fOffMaxScale = 0.5f;
    public float m_fOffMinScale = 1;
    public float m_fScaleSpeed = 0.7f;
    // 可选的地面格子范围
    public int m_BeginX;
    public int m_BeginY;
    public int m_EndX;
    public int m_EndY;
    // 移动结束后多久恢复显示UI
    public float m_showMoveUITime = 1;
    public bool m_bShowMoveUITime;
    public bool m_bBeginShowHideUI;
    public bool m_bChangeScale;
    public Vector2 m_beginMousePosition = Vector2.zero;

    private const float DECELERATION_SPEED = 0.1f;
    private const float MOVE_DIFF_LENTH = 10.01f;
    private const float DIFF_MOVE = 0.25f;
    private Camera theCamera;
    private Transform m_transform;
    private bool m_bIsMouseDown;
    private bool m_bMoveDrag;
    private Vector3 m_PointerStartLocalCursor;
    private Vector2 m_PrevPosition;
    private float m_fShowUITimeLeft = -1;
    // 平移边界（左，右，上），未设置时不限
    private float m_left = float.MinValue;
    private float m_right = float.MaxValue;
    private float m_up = float.MaxValue;

    public void Awake()
    {
        if (!theCamera)
        {
            theCamera = Camera.main;
        }
        m_transform = transform;
    }

    public void Start()
    {
        m_transform.position = inside(m_transform.position.x, m_transform.position.y, 0);
    }

    /// <summary>
    /// Borders in world units of the visible rectangle; repeating the same borders changes nothing.
    /// </summary>
    public void borderChange(float i_left, float i_right, float i_up)
    {
        if (m_left != i_left || m_right != i_right || m_up != i_up)
        {
            m_left = i_left;
            m_right = i_right;
            m_up = i_up;
        }
    }

    public void LateUpdate()
    {
        float deltaTime = Time.unscaledDeltaTime;
        bool touch = Input.touchCount > 0;
        Vector3 pointer = touch ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
        bool down = touch ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
        bool up = touch ? Input.GetTouch(0).phase == TouchPhase.Ended : Input.GetMouseButtonUp(0);

        if (down && !Util.IsPointerOverGameObject())
        {
            m_beginMousePosition = pointer;
            m_Velocity = Vector2.zero;
            m_PrevPosition = m_transform.position;
            m_PointerStartLocalCursor = WorldCursor(pointer);
            m_bIsMouseDown = true;
            RaycastHit hit;
            if (ScreenPointToRayEx(pointer, out hit) && RaycastDownFun != null)
            {
                RaycastDownFun(hit);
            }
        }
        else if (up && m_bIsMouseDown)
        {
            m_bIsMouseDown = false;
            m_bMoveDrag = false;
            if (!Util.IsPointerOverGameObject())
            {
                release(pointer);
            }
        }
        else if (m_bIsMouseDown)
        {
            drag(pointer, deltaTime);
        }
        else if (m_Velocity != Vector2.zero)
        {
            // 惯性滑动：每秒保留10%的速度，低于0.1时停止
            Vector2 target = m_transform.position;
            for (int i = 0; i < 2; i++)
            {
                m_Velocity[i] *= Mathf.Pow(DECELERATION_SPEED, deltaTime);
                if (Mathf.Abs(m_Velocity[i]) < 0.1)
                {
                    m_Velocity[i] = 0.0f;
                }
                target[i] += m_Velocity[i] * deltaTime;
            }
            m_transform.position = inside(target.x, target.y, 0);
        }
        if (!m_bMoveDrag)
        {
            // 拖动越界的部分缓慢回弹
            Vector3 pos = m_transform.position;
            m_transform.position = Vector3.Lerp(pos, inside(pos.x, pos.y, 0), deltaTime * 8);
        }
        scale();
        if (m_fShowUITimeLeft >= 0)
        {
            m_fShowUITimeLeft -= Time.deltaTime;
            if (m_fShowUITimeLeft < 0)
            {
                m_bBeginShowHideUI = false;
            }
        }
    }

    /// <summary>
    /// The scene follows the pointer; the velocity is kept for the glide after release, dropped while the pointer is still.
    /// </summary>
    void drag(Vector3 pointer, float deltaTime)
    {
        Vector3 delta = WorldCursor(pointer) - m_PointerStartLocalCursor;
        if (delta == Vector3.zero)
        {
            m_Velocity = Vector2.zero;
            return;
        }
        m_bMoveDrag = true;
        m_bBeginShowHideUI = true;
        m_fShowUITimeLeft = -1;
        m_transform.position = inside(m_transform.position.x + delta.x, m_transform.position.y + delta.y, DIFF_MOVE);
        Vector2 pos = m_transform.position;
        Vector3 velocity = (Vector3)(pos - m_PrevPosition) / deltaTime;
        m_Velocity = Vector3.Lerp(m_Velocity, velocity, deltaTime * 5);
        m_PrevPosition = pos;
        m_PointerStartLocalCursor = WorldCursor(pointer);
    }

    /// <summary>
    /// A release near the press is a tap: a Hero or House hit, else the ground cell under it.
    /// </summary>
    void release(Vector3 pointer)
    {
        if (Vector2.Distance(m_beginMousePosition, pointer) >= MOVE_DIFF_LENTH)
        {
            if (m_bShowMoveUITime)
            {
                m_fShowUITimeLeft = m_showMoveUITime;
            }
            return;
        }
        RaycastHit hit;
        if (ScreenPointToRayEx(pointer, out hit))
        {
            if (RaycastUpFun != null)
            {
                RaycastUpFun(hit);
            }
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(pointer);
        if (ray.direction.z == 0)
        {
            return;
        }
        Vector3 ground = ray.GetPoint(-ray.origin.z / ray.direction.z);
        int x = Mathf.FloorToInt(ground.x);
        int y = Mathf.FloorToInt(ground.y);
        if (x >= m_BeginX && x <= m_EndX && y >= m_BeginY && y <= m_EndY && RayCastSelectGroundRaycastFun != null)
        {
            RayCastSelectGroundRaycastFun(x, y);
        }
    }

    /// <summary>
    /// The wheel zooms by m_fScaleSpeed, overshooting the limits by at most the offsets; outside a
    /// zoom the camera eases back inside them.
    /// </summary>
    void scale()
    {
        float wheel = Input.GetAxis("Mouse ScrollWheel");
        Vector3 pos = m_transform.position;
        m_bChangeScale = wheel != 0;
        if (wheel < 0)
        {
            pos.z = Mathf.Max(pos.z - m_fScaleSpeed, m_fminScale - m_fOffMinScale);
        }
        else if (wheel > 0)
        {
            pos.z = Mathf.Min(pos.z + m_fScaleSpeed, m_fmaxScale + m_fOffMaxScale);
        }
        else
        {
            pos.z = Mathf.Lerp(pos.z, Mathf.Clamp(pos.z, m_fminScale, m_fmaxScale), Time.deltaTime * 2);
        }
        m_transform.position = pos;
    }

    /// <summary>
    /// The camera position nearest (x, y) whose visible rectangle stays inside the borders, with
    /// an overshoot of diff; the glide stops on a clamped axis.
    /// </summary>
    Vector3 inside(float x, float y, float diff)
    {
        float distance = Math.Abs(m_transform.position.z);
        float height = distance * Mathf.Tan(theCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float width = height * theCamera.aspect;
        if (x - width < m_left - diff)
        {
            m_Velocity.x = 0;
            x = m_left - diff + width;
        }
        else if (x + width > m_right + diff)
        {
            m_Velocity.x = 0;
            x = m_right + diff - width;
        }
        if (y + height > m_up + diff)
        {
            m_Velocity.y = 0;
            y = m_up + diff - height;
        }
        return new Vector3(x, y, m_transform.position.z);
    }

    Vector3 WorldCursor(Vector3 pointer)
    {
        pointer.z = m_transform.position.z;
        return Camera.main.ScreenToWorldPoint(pointer);
    }

    /// <summary>
    /// Hits on the "Hero" layer win over "House", within 50 units.
    /// </summary>
    bool ScreenPointToRayEx(Vector3 screenPoint, out RaycastHit selectHit)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        return Physics.Raycast(ray, out selectHit, 50, LayerMask.GetMask("Hero"))
            || Physics.Raycast(ray, out selectHit, 50, LayerMask.GetMask("House"));
    }
}
