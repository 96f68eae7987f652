/// <summary>
/// 杀光敌对怪物即满足
/// </summary>
public class CSEventCondition_KillAllMonster : CSEventCondition
{
    public override void OnEnter(object[] param)
    {
    }

    /// <summary>
    /// Keeps waiting while no MonsterManager exists; otherwise it is met once the manager reports
    /// every enemy monster killed.
    /// </summary>
    public override bool OnCheck()
    {
        if (MonsterManager.Instance == null)
        {
            return false;
        }
        return MonsterManager.Instance.IsAllEnemyMonsterKilled();
    }

    public override void OnExit()
    {
    }
}
