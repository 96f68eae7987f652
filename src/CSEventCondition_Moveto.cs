/*
 * Waits until the player character stands near a ground point. OnEnter parses x, a second
 * coordinate and an optional arrival radius, and shows the joystick so the player can walk.
 * OnCheck measures the flat distance every frame until it falls below the radius.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// 走到某处：参数 [x, y, 到达距离]，主角自己走到离目标点小于到达距离即满足
/// </summary>
public class CSEventCondition_Moveto : CSEventCondition
{
    private Vector2 targetPos;
    private float arrivedis = 0.2f;

    public override void OnEnter(object[] param)
    {
        if (param.Length < 2)
        {
            Debug.LogError("CSEventCondition_Moveto param not correct");
            return;
        }
        float.TryParse((string)param[0], NumberStyles.Float, CultureInfo.InvariantCulture, out targetPos.x);
        float.TryParse((string)param[1], NumberStyles.Float, CultureInfo.InvariantCulture, out targetPos.y);
        if (param.Length > 2)
        {
            float.TryParse((string)param[2], NumberStyles.Float, CultureInfo.InvariantCulture, out arrivedis);
        }
        if (WorldManager.Instance != null)
            WorldManager.Instance.ShowJoyStick(true);
    }

    public override bool OnCheck()
    {
        if (PlayController.Instance == null || PlayController.Instance.CacheTrans == null)
            return false;
        Vector3 pos = PlayController.Instance.CacheTrans.position;
        // World x and z are compared with targetPos.x and targetPos.y, so height is ignored. With
        // the 0.2 default, offsets of 0.1 on x and 0.15 on z give about 0.18, which counts as
        // arrived.
        return Vector2.Distance(new Vector2(pos.x, pos.z), targetPos) < arrivedis;
    }

    public override void OnExit()
    {
    }
}
