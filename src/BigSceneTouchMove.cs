using System;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class BigSceneTouchMove : MonoBehaviour
{
    public static IsoTools.IsoWorld m_World;

    public event Action<RaycastHit> RaycastDownFun;
    public event Action<RaycastHit> RaycastUpFun;
    public event SelectGroundCallBack RayCastSelectGroundRaycastFun;

    public Vector2 m_Velocity;
    public float m_fmaxScale;
    public float m_fminScale;
    public float m_fOffMaxScale;
    public float m_fOffMinScale;
    public float m_fScaleSpeed;
    public int m_BeginX;
    public int m_BeginY;
    public int m_EndX;
    public int m_EndY;
    public float m_showMoveUITime;
    public bool m_bShowMoveUITime;
    public bool m_bBeginShowHideUI;
    public bool m_bChangeScale;
    public Vector2 m_beginMousePosition;

    public void Awake()
    {
        throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
    }

    public void Start()
    {
        throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
    }

    public void LateUpdate()
    {
        throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
    }

    public void borderChange(float i_left, float i_right, float i_up)
    {
        throw new NotImplementedException("Camera controllers respond to input: SceneTouchMove, BattleSceneTouchMove, BigSceneTouchMove, PveSceneTouchMove");
    }
}
