/*
 * Base for the guide blocks: a subclass calls ShowGuide to activate its object, set the level name
 * and fill the remaining time, and Update refreshes the time every frame. The enter data and end
 * time are both read from GUIManager.CopyGuidePanel, so that panel must hold the current level
 * before a block is shown.
 */
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 副本引导面板（CopyGuidePanel）左侧各玩法信息块的共同部分：
/// 打开时显示自己和关卡名，每帧刷新副本剩余时间
/// </summary>
public class CopyGuideBase : MonoBehaviour
{
    public UILabel lvlName;
    public UILabel timeRemain;

    /// <summary>当前副本的进入信息</summary>
    protected s2c_enter_lvl_res LvlInfo
    {
        get { return GUIManager.CopyGuidePanel._curLvlData; }
    }

    /// <summary>当前副本当前难度的配置</summary>
    protected Variant DiffConf()
    {
        Variant conf = GameDataManager.levelData.get_curr_lvl_conf();
        if (conf == null || !conf.ContainsKey("diff_lvl"))
        {
            return null;
        }
        // Difficulty configs are indexed by levelData.current_diff within the level's diff_lvl.
        return conf["diff_lvl"][(int)GameDataManager.levelData.current_diff];
    }

    protected void ShowGuide()
    {
        gameObject.SetActive(true);
        if (lvlName != null && LvlInfo != null)
        {
            lvlName.text = SystemManager.database.GetLanguagePark("levelName", LvlInfo.ltpid.ToString());
        }
        RefreshTime();
    }

    protected virtual void Update()
    {
        RefreshTime();
    }

    protected void RefreshTime()
    {
        if (timeRemain == null)
        {
            return;
        }
        // Server time is divided by 1000 before comparing it with _endTm: at 125000 the value is
        // 125, and with _endTm 185 the label shows 60 passed to get_time. At or after the end the
        // label is blank.
        long now = NetSocket.Connection.cur_server_tm / 1000;
        double end = GUIManager.CopyGuidePanel._endTm;
        timeRemain.text = end > now ? UIUtility.get_time((uint)(end - now), true, true) : string.Empty;
    }
}
