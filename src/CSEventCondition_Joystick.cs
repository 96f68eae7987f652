/*
 * Tutorial condition that shows the on-screen joystick on entry and is met as soon as the player's
 * locomotor reports that it is moving.
 */
using UnityEngine;

/// <summary>
/// 摇杆引导：显示摇杆，主角用摇杆走起来即满足
/// </summary>
public class CSEventCondition_Joystick : CSEventCondition
{
    public override void OnEnter(object[] param)
    {
        if (WorldManager.Instance != null)
            WorldManager.Instance.ShowJoyStick(true);
    }

    public override bool OnCheck()
    {
        // Returns false until the player and its components exist, so the check keeps waiting
        // instead of failing.
        if (PlayController.Instance == null || PlayController.Instance.components == null)
        {
            return false;
        }
        return PlayController.Instance.components.locomotor.IsMoving;
    }

    public override void OnExit()
    {
    }
}
