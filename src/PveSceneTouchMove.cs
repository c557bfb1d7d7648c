/*
 * Tracks the PVE scene's current left, right and top borders by listening to
 * SceneBase.borderChange. On each real change it stores the new borders, records this object's x
 * position and sets both door-move flags back to true.
 */
using UnityEngine;

public partial class PveSceneTouchMove : MonoBehaviour
{
    private float mLastPersX;

    private float mLastPersY;

    // 当前边界（左，右，上）
    public float m_left;
    public float m_right;
    public float m_up;
    // 边界变化时相机的x
    public float m_last_pos_x_u3d;
    public bool m_can_move_left_door;
    public bool m_can_move_right_door;

    public void Awake()
    {
        // Outside PVE mode the object destroys itself and returns before subscribing, so
        // borderChange is never hooked up.
        if (!ModeManager.Instance.m_core_Pve)
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
            return;
        }

        SceneBase.borderChange += borderChange;
    }

    public void borderChange(float i_left, float i_ight, float i_up)
    {
        // Only a change in at least one value resets the snapshot and flags. Repeating the same
        // three values leaves m_last_pos_x_u3d and both door flags untouched.
        if(m_left != i_left || m_right != i_ight || m_up != i_up)
        {
            m_left = i_left;
            m_right = i_ight;
            m_up = i_up;
            m_last_pos_x_u3d = gameObject.transform.position.x;
            m_can_move_left_door = true;
            m_can_move_right_door = true;
        }
    }
}
