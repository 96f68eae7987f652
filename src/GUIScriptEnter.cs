/// <summary>
/// 副本入口：进入关卡（副本）
/// </summary>
public class GUIScriptEnter : PadBase
{
    /// <summary>
    /// 进入关卡 ltpid（npcid 为从哪个 NPC 进入，diff 为难度，buy_enter_lvl 为花钱进入，isOffline 为离线挂机，rank 为排名，mapid 为指定地图）
    /// </summary>
    public void ToEnterScript(uint ltpid, int npcid, int diff, bool buy_enter_lvl, bool isOffline, int rank, uint mapid)
    {
        GameDataManager.levelData.enter_scritp(ltpid, (uint)npcid, diff, false, 0, buy_enter_lvl, rank, mapid);
    }

    /// <summary>从 NPC 对话进入关卡 ltpid</summary>
    public void EnterScript(uint ltpid, uint npcid)
    {
        ToEnterScript(ltpid, (int)npcid, 1, false, false, -1, 0);
    }
}
