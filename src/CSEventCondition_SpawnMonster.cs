/*
 * Waits until a monster with the given mid is in the scene, neither leaving nor dead.
 */
using UnityEngine;

/// <summary>
/// 等怪物刷出：参数 [怪物 mid]，该怪物出现在场景中即满足
/// </summary>
public class CSEventCondition_SpawnMonster : CSEventCondition
{
    private uint mid;

    public override void OnEnter(object[] param)
    {
        if (param.Length < 1)
        {
            Debug.LogError("CSEventCondition_SpawnMonster param not correct");
            return;
        }
        // When the parse fails, mid is 0.
        uint.TryParse((string)param[0], out mid);
    }

    public override bool OnCheck()
    {
        if (MonsterManager.Instance == null)
        {
            return false;
        }
        BaseController mon = MonsterManager.Instance.GetMonsterByMid(mid);
        // The monster is looked up again on every check, so one that dies or leaves before a check
        // passes does not satisfy it.
        return mon != null && !mon.IsLeave() && !mon.isDead();
    }

    public override void OnExit()
    {
    }
}
