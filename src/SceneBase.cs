/*
 * Raises the static borderChange event with the left, right and top bounds, if it has subscribers.
 */
using System;

public class SceneBase
{
    // 场景边界变化（左，右，上）
    public static event Action<float, float, float> borderChange;

    public static void OnBorderChange(float left, float right, float up)
    {
        if (borderChange != null)
            borderChange(left, right, up);
    }
}
