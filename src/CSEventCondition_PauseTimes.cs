/*
 * Waits a fixed number of seconds: OnEnter parses the duration and zeroes the elapsed time, and
 * OnCheck adds each frame's deltaTime until the total reaches it.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// 暂停若干秒：参数 [秒数]，时间到即满足
/// </summary>
public class CSEventCondition_PauseTimes : CSEventCondition
{
    private float pauseTime;
    private float passTime;

    public override void OnEnter(object[] param)
    {
        if (param.Length < 1)
        {
            Debug.LogError("CSEventCondition_PauseTimes param not correct");
            return;
        }
        float.TryParse((string)param[0], NumberStyles.Float, CultureInfo.InvariantCulture, out pauseTime);
        passTime = 0;
    }

    public override bool OnCheck()
    {
        passTime += Time.deltaTime;
        // Worked example: with "1.5" at 60 fps, this returns true at about the 90th frame.
        return passTime >= pauseTime;
    }

    public override void OnExit()
    {
        passTime = 0;
    }
}
