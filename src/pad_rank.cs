using System.Collections.Generic;
using System.Text;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 排行榜：按排行类别（页签）显示名次、名字与数值，我的名次；查看披风（境界）信息
/// </summary>
public class pad_rank : TabPad
{
    /// <summary>当前排行类别（1 等级…8 竞技场）</summary>
    public uint _uintCurSelectedRankTypeIndex = 1;
    public UILabel rankListLabel;
    public UILabel myRankLabel;
    public UIScrollView scrollView;
    public RankCloakInfoTip ToolCloakInfoTip;

    private s2c_get_rank_info_res current;
    private GameObject pressed;

    public string GetCurToggle()
    {
        return currentTab >= 0 && currentTab < tabs.Length && tabs[currentTab] != null ? tabs[currentTab].name : string.Empty;
    }

    public void SetCurToggle(string name)
    {
        SelectTab(name);
        _uintCurSelectedRankTypeIndex = (uint)currentTab + 1;
    }

    /// <summary>拖动列表项时拖动列表</summary>
    public void OnDragItem(GameObject item, Vector2 delta)
    {
        if (scrollView != null)
        {
            scrollView.transform.localPosition += new Vector3(0f, delta.y, 0f);
        }
    }

    public void OnPressedChild(GameObject item, bool isPressed)
    {
        pressed = isPressed ? item : null;
    }

    /// <summary>该 cid 的排行项是不是怪物（怪物不能操作）</summary>
    public bool IsThisRankInfoMon(int cid)
    {
        if (current == null || current.infos == null)
        {
            return false;
        }
        for (int i = 0; i < current.infos.Count; i++)
        {
            if (current.infos[i].cid == cid)
            {
                return current.infos[i].isMon;
            }
        }
        return false;
    }

    public void refreshRank(s2c_get_rank_info_res data)
    {
        current = data;
        _uintCurSelectedRankTypeIndex = data.rnk_tp;
        if (rankListLabel != null && data.infos != null)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.infos.Count; i++)
            {
                msg_rank_info info = data.infos[i];
                sb.Append(data.begin_idx + i + 1).Append(". ").Append(info.name).Append("  ").Append(info.rnkv).Append('\n');
            }
            rankListLabel.text = sb.ToString().TrimEnd('\n');
        }
    }

    /// <summary>我的名次</summary>
    public void refreshMyInfo(s2c_get_rank_info_res data)
    {
        if (myRankLabel != null)
        {
            myRankLabel.text = data.self_idx >= 0 ? (data.self_idx + 1).ToString() : "-";
        }
    }

    /// <summary>竞技场里我的名次</summary>
    public void SetMyPvpRank(s2c_olarena_ladder data)
    {
        if (myRankLabel != null && data.self != null)
        {
            myRankLabel.text = data.self.rank.ToString();
        }
    }
}

/// <summary>
/// 排行榜里查看玩家的境界、真元、玄功、碎片（教育）信息
/// </summary>
public class RankCloakInfoTip : MonoBehaviour
{
    public UILabel nameLabel;
    /// <summary>四列：境界、真元、玄功、碎片</summary>
    public UILabel[] columns = new UILabel[4];

    public void InitCloakInfos(string name, List<education> jing, List<education> zhen, List<education> xuan, List<education> sui)
    {
        gameObject.SetActive(true);
        if (nameLabel != null)
        {
            nameLabel.text = name;
        }
        List<education>[] lists = new List<education>[] { jing, zhen, xuan, sui };
        for (int i = 0; i < columns.Length && i < lists.Length; i++)
        {
            if (columns[i] == null)
            {
                continue;
            }
            StringBuilder sb = new StringBuilder();
            if (lists[i] != null)
            {
                for (int j = 0; j < lists[i].Count; j++)
                {
                    sb.Append(SystemManager.database.GetLanguagePark("education", lists[i][j].id.ToString())).Append(" Lv.").Append(lists[i][j].line_lvl).Append('\n');
                }
            }
            columns[i].text = sb.ToString().TrimEnd('\n');
        }
    }
}
