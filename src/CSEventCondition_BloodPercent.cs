/*
 * Waits until one monster's health falls to a set percentage. OnEnter parses the monster id and
 * the threshold from two configured strings. OnCheck runs every frame, looks the monster up and
 * compares its current health share with that threshold; a dead monster counts as done.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// 怪物血量：参数 [怪物 mid, 百分比]，该怪物血量降到百分比以下（或已死）即满足
/// </summary>
public class CSEventCondition_BloodPercent : CSEventCondition
{
    private uint mid;
    private float percent;

    public override void OnEnter(object[] param)
    {
        if (param.Length < 2)
        {
            Debug.LogError("CSEventCondition_BloodPercent param not correct");
            return;
        }
        uint.TryParse((string)param[0], out mid);
        // Parsed with the invariant culture, so a threshold written as "30.5" reads as 30.5
        // whatever the device locale.
        float.TryParse((string)param[1], NumberStyles.Float, CultureInfo.InvariantCulture, out percent);
    }

    public override bool OnCheck()
    {
        if (MonsterManager.Instance == null)
        {
            return false;
        }
        BaseController mon = MonsterManager.Instance.GetMonsterByMid(mid);
        if (mon == null)
        {
            return false;
        }
        if (mon.isDead())
        {
            return true;
        }
        BaseAttrInfo attr = mon.BaseAttr;
        if (attr == null || attr.max_hp <= 0)
        {
            return false;
        }
        // Worked example: hp 250 of max_hp 1000 gives 25, which meets a percent of 30; at hp 310
        // the result is 31 and the wait goes on.
        return attr.hp * 100f / attr.max_hp <= percent;
    }

    public override void OnExit()
    {
    }
}
