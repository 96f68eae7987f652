/*
 * Task window built on TabPad. The page type passed to ShowPad maps to a tab, and the
 * task-tracking list creates row buttons that call ShowMission, which fills the title, goal and
 * reward labels from the mission configuration for the player's camp. A parallel set of rj labels
 * is filled the same way from curRjMisid. setAwdData writes curMisid, and changeLabel and
 * SetTaskContent read it, so setAwdData must run before changeLabel.
 */
using System.Collections.Generic;
using System.Text;
using Cross;
using UnityEngine;

/// <summary>
/// 任务界面：主线/支线页（2）与日常页（1），显示选中任务的目标与奖励，前往任务
/// </summary>
public class TaskPanel : TabPad
{
    /// <summary>当前页类型：1 日常，2 主线</summary>
    public int currType = 2;
    public UILabel titleLabel;
    public UILabel goalLabel;
    public UILabel awardLabel;
    public UILabel rjTitleLabel;
    public UILabel rjGoalLabel;
    public UILabel rjAwardLabel;

    public uint curMisid;
    public uint curRjMisid;

    public override void ShowPad(bool isShow, int type)
    {
        // Any type other than 1 is treated as 2, and the tab index is type − 1, so type 1 opens
        // tab 0 and type 2 opens tab 1.
        currType = type == 1 ? 1 : 2;
        base.ShowPad(isShow, type - 1);
    }

    private static Variant MisConf(uint misid)
    {
        // Id 0 means no mission and returns before the configuration lookup.
        if (misid == 0)
        {
            return null;
        }
        return LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
    }

    private static string MisName(uint misid)
    {
        Variant conf = MisConf(misid);
        return conf == null ? string.Empty : SystemManager.database.GetLanguagePark("misname", conf["id"]._str);
    }

    private static string Awards(uint misid)
    {
        Variant conf = MisConf(misid);
        if (conf == null || !conf.ContainsKey("awards"))
        {
            return string.Empty;
        }
        // Item awards are written as "name xN" and other awards as their type name, a space and
        // the count, one per line, and the final newline is trimmed.
        Variant awds = UIUtility.GetAwardItems(conf["awards"]["award"]);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < awds.Count; i++)
        {
            Variant a = awds[i];
            if (a.ContainsKey("tpid"))
            {
                sb.Append(SystemManager.database.GetLanguagePark("itemname", a["tpid"]._str)).Append(" x").Append(a["cnt"]._str).Append('\n');
            }
            else
            {
                sb.Append(SystemManager.database.GetLanguagePark("UI_Class_Utility", a["type"]._str)).Append(' ').Append(a["cnt"]._str).Append('\n');
            }
        }
        return sb.ToString().TrimEnd('\n');
    }

    private static string Goal(int misid)
    {
        Variant conf = MisConf((uint)misid);
        if (conf == null)
        {
            return string.Empty;
        }
        return SystemManager.database.GetLanguagePark("misdesc", conf["id"]._str);
    }

    /// <summary>主线页的标题</summary>
    public void changeLabel()
    {
        if (titleLabel != null)
        {
            titleLabel.text = MisName(curMisid);
        }
    }

    public void changeRjLabel()
    {
        if (rjTitleLabel != null)
        {
            rjTitleLabel.text = MisName(curRjMisid);
        }
    }

    public void setAwdData(uint misid)
    {
        curMisid = misid;
        if (awardLabel != null)
        {
            awardLabel.text = Awards(misid);
        }
    }

    public void setGoalData(int misid)
    {
        if (goalLabel != null)
        {
            goalLabel.text = Goal(misid);
        }
    }

    public void setRjAwdData(uint misid)
    {
        curRjMisid = misid;
        if (rjAwardLabel != null)
        {
            rjAwardLabel.text = Awards(misid);
        }
    }

    public void setRjGoalData(int misid)
    {
        if (rjGoalLabel != null)
        {
            rjGoalLabel.text = Goal(misid);
        }
    }

    /// <summary>任务列表：每条追踪内容一行（missionTemplate，由模板 missionRow 复制到 missionGrid 下）；点一行显示那个任务</summary>
    public UIGrid missionGrid;
    public GameObject missionRow;
    public List<missionTemplate> rows = new List<missionTemplate>();
    private readonly List<uint> rowMisids = new List<uint>();

    /// <summary>任务追踪的内容（与主界面相同）；还没有任务时 content 为空</summary>
    public void SetTaskContent(List<Variant> content)
    {
        if (missionGrid == null || missionRow == null)
        {
            return;
        }
        // Entries without str are dropped, so rows and rowMisids line up index for index with
        // shown, not with content.
        List<Variant> shown = content != null ? content.FindAll(c => c.ContainsKey("str")) : new List<Variant>();
        rows = UIRows.Fill<missionTemplate>(missionGrid.transform, missionRow, shown.Count);
        rowMisids.Clear();
        for (int i = 0; i < shown.Count; i++)
        {
            missionTemplate t = rows[i];
            // The click handler reads t.OnPress at click time, so the delegate assigned further
            // down is the one that runs.
            UIEventListener.Get(t.gameObject).onClick = delegate(GameObject g) { t.OnPress(); };
            t.desc.text = shown[i]["str"]._str;
            // A row gets a mission id only when tp names a mission that exists for the player's
            // camp; otherwise it gets 0 and still shows its text. Because misid is declared inside
            // the loop, each row's delegate captures its own copy.
            uint misid = shown[i].ContainsKey("tp") && MisConf(shown[i]["tp"]._uint) != null ? shown[i]["tp"]._uint : 0;
            rowMisids.Add(misid);
            t.OnPress = delegate() { ShowMission(misid); };
        }
        // The first row that has a mission is selected only when nothing is selected yet or the
        // selected mission has left the list, so a refresh keeps the current choice.
        int first = rowMisids.FindIndex(id => id != 0);
        if (first >= 0 && (curMisid == 0 || !rowMisids.Contains(curMisid)))
        {
            rows[first].OnPress();
        }
    }

    /// <summary>主线页显示任务 misid 的标题、目标与奖励，它那一行标为选中</summary>
    public void ShowMission(uint misid)
    {
        setAwdData(misid);
        changeLabel();
        setGoalData((int)misid);
        for (int i = 0; i < rows.Count; i++)
        {
            // Every row carrying misid is highlighted; the bounds check covers rows that outnumber
            // rowMisids.
            rows[i].bg.spriteName = i < rowMisids.Count && rowMisids[i] == misid ? "mission_sel" : "mission_bg";
        }
    }

    /// <summary>前往任务 misid（自动寻路）</summary>
    public void Gotomis(uint misid)
    {
        ShowPad(false);
        PlayerManager.Instance.mission.AutoMis(misid);
    }
}
