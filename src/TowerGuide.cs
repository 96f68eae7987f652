/*
 * Fills the tower-copy guide labels when a tower level is entered. The floor number comes from the
 * level config, and the awards are the finish awards of the current difficulty's first map.
 */
using Cross;
using NetSocket.Request;

/// <summary>
/// 爬塔副本的引导：第几层、击杀进度、本层奖励
/// </summary>
public class TowerGuide : CopyGuideBase
{
    public UILabel floor;
    public UILabel killCnt;
    public UILabel awards;

    /// <summary>本层开始的服务器时间（秒）</summary>
    public double _startTm;
    /// <summary>是否在爬塔副本中</summary>
    public bool istower;

    public void SetKillCnt(string str)
    {
        if (killCnt != null)
        {
            killCnt.text = str;
        }
    }

    /// <summary>
    /// 进入爬塔副本：info 为 {pre: 上一关, cur: 本关}（爬塔关配置 lvlmis）
    /// </summary>
    public void _scriptTowerOpen(s2c_enter_lvl_res data, Variant info)
    {
        istower = true;
        ShowGuide();
        // cur stays null when info or its cur key is missing, and it is still passed to the floor
        // lookup.
        Variant cur = info != null && info.ContainsKey("cur") ? info["cur"] : null;
        if (floor != null)
        {
            uint f = LoadConfigManager.svrLevelConfig.GetLevelMisFloor(cur);
            floor.text = f.ToString();
        }
        if (awards != null)
        {
            Variant diff = DiffConf();
            // Only the first map entry of the difficulty config is read; with no awdfin the awards
            // label is blanked.
            Variant map = diff != null && diff.ContainsKey("map") ? diff["map"][0] : null;
            awards.text = map != null && map.ContainsKey("awdfin")
                ? APP.Instance.GetAwardItemsText(map["awdfin"], APP.createGroup("flag", true, "short", true))
                : string.Empty;
        }
    }
}
