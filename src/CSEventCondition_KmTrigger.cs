/*
 * Waits until a set number of monsters with a given mid have been killed after the condition
 * began, using the level data's kill tracker for that mid.
 */
using UnityEngine;

/// <summary>
/// 副本杀怪计数：参数 [怪物 mid, 数量]，进入条件后在副本里杀够该怪物即满足（按 s2c_lvl_km 计数）
/// </summary>
public class CSEventCondition_KmTrigger : CSEventCondition
{
    private uint mid;
    /// <summary>
    /// Defaults to 1 when only the mid is given.
    /// </summary>
    private int cnt = 1;
    private int startCnt;

    public override void OnEnter(object[] param)
    {
        if (param.Length < 1)
        {
            Debug.LogError("CSEventCondition_KmTrigger param not correct");
            return;
        }
        uint.TryParse((string)param[0], out mid);
        if (param.Length > 1)
        {
            int.TryParse((string)param[1], out cnt);
        }
        GameDataManager.levelData.addVkmKillMonData(mid);
        // Kills are counted from this baseline. For example, a start of 3 and cnt 2 are met when
        // the tracker reaches 5.
        startCnt = GameDataManager.levelData.get_vkm_kill_num(mid);
    }

    public override bool OnCheck()
    {
        return GameDataManager.levelData.get_vkm_kill_num(mid) - startCnt >= cnt;
    }

    public override void OnExit()
    {
    }
}
