/*
 * Shows the copy-map pad at a chosen group and small group, turns that pair into a level id
 * through the singlelvl config, and can enter that level or claim the tower sweep award. ShowPad
 * selects the tab for Group and stores the resolved id in curLtpid, which EnterLVL reads later.
 * Group and SmallGroup must therefore be set before the pad is shown. Hiding the pad clears
 * Istrans.
 */
using Cross;
using UnityEngine;

/// <summary>
/// 副本（地图传送）界面：按大组、小组显示副本，进入选中的关卡，千层塔扫荡领奖，九层扫荡
/// </summary>
public class Pad_CopyMap : TabPad
{
    /// <summary>打开时的大组、小组（从链接打开时设置）</summary>
    public int Group = 1;
    public int SmallGroup = 1;
    /// <summary>是否从传送链接打开</summary>
    public bool Istrans;
    /// <summary>九层内容里是否显示着模型</summary>
    public bool flag;
    public GameObject nineSweepPanel;
    public NineContent _NineContent;
    /// <summary>江湖奇遇（大富翁）的红点</summary>
    public GameObject jhqyRedPoint;

    /// <summary>选中的关卡与千层塔关卡</summary>
    public uint curLtpid;
    /// <summary>选中关卡的名字</summary>
    public UILabel levelLabel;
    public uint towerLtpid;

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // Tabs count from 0 and groups count from 1, so Group 1 selects tab 0.
            SelectTab(Group - 1);
            curLtpid = GroupLtpid(Group, SmallGroup);
            if (levelLabel != null)
            {
                levelLabel.text = SystemManager.database.GetLanguagePark("levelName", curLtpid.ToString());
            }
        }
        else
        {
            Istrans = false;
        }
    }

    /// <summary>大组 group 第 smallGroup 小组的关卡（singlelvl 表：组 -> [{ltpid:"关卡id,..."}] 中的第一个），没有为 0</summary>
    public static uint GroupLtpid(int group, int smallGroup)
    {
        Variant grp = LoadConfigManager.clientGeneralConfig.GetSinglelvlInfos(group);
        uint ltpid = 0;
        // smallGroup counts from 1. In a group of 3 entries, values 1 to 3 map to indexes 0 to 2,
        // and any other value leaves the result at 0.
        if (grp != null && smallGroup >= 1 && smallGroup <= grp.Count && grp[smallGroup - 1].ContainsKey("ltpid"))
        {
            // Only the first id in the comma list is used, so "1201,1202" gives 1201. If parsing
            // fails, TryParse sets ltpid to 0 and the method returns 0.
            uint.TryParse(grp[smallGroup - 1]["ltpid"]._str.Split(',')[0], out ltpid);
        }
        return ltpid;
    }

    /// <summary>千层塔的客户端数据：上一层与本层的关卡任务</summary>
    public Variant GetTowerClientData(Variant prelvlmis, Variant levelmis)
    {
        return APP.createGroup("pre", prelvlmis, "cur", levelmis);
    }

    /// <summary>进入选中的关卡</summary>
    public void EnterLVL()
    {
        // 0 means no level was resolved, so nothing is entered.
        if (curLtpid != 0)
        {
            GUIManager.ScriptEnter.ToEnterScript(curLtpid, 0, 1, false, false, -1, 0);
        }
    }

    public void SetJHQYRedPoint(bool show)
    {
        NGUITools.SetActive(jhqyRedPoint, show);
    }

    /// <summary>领千层塔扫荡的奖励</summary>
    public void getTowerSweepAwd()
    {
        // A towerLtpid of 0 sends no award request.
        if (towerLtpid != 0)
        {
            GameDataManager.playerFunData.GetSweepSingleLvlAwd(towerLtpid);
        }
    }
}

/// <summary>
/// 九层内容：显示关卡模型
/// </summary>
public class NineContent : MonoBehaviour
{
    public Transform ModelTrans;
}
