/*
 * Shows the ranking screen and the five-column education tip for a chosen player. Enabling the
 * screen or choosing another tab asks GameDataManager.rankData for the top PageCount entries of
 * the current rank type. refreshRank takes a reply. A reply holding only my own entry just sets
 * the my-rank label. Any other reply is kept in current, sets the rank type and my rank, and fills
 * one RankChildCtr row per entry a frame later through a coroutine. IsThisRankInfoMon searches
 * that kept reply by cid, so it sees only the last list shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 排行榜：打开时与换页签（排行类别）时向服务器取该类排行，每个名次一行（RankChildCtr，带操作按钮），我的名次；
/// 查看披风（境界）信息
/// </summary>
public class pad_rank : TabPad
{
    /// <summary>当前排行类别（1 等级…8 竞技场）</summary>
    public uint _uintCurSelectedRankTypeIndex = 1;
    /// <summary>名次行（RankChildCtr）的父节点与模板</summary>
    public Transform rankGrid;
    public GameObject rankItem;
    public UILabel myRankLabel;
    public UIScrollView scrollView;
    public RankCloakInfoTip ToolCloakInfoTip;

    /// <summary>
    /// The last list reply taken by refreshRank; it stays null until one arrives, and then
    /// IsThisRankInfoMon answers false for every cid.
    /// </summary>
    private s2c_get_rank_info_res current;
    private GameObject pressed;
    /// <summary>一次取的名次数</summary>
    public const uint PageCount = 20;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Asks again on every enable, so the list shows the rank type chosen last, even one picked
        // while the screen was hidden.
        AskRank();
    }

    /// <summary>页签（组内的 UIToggle，第 i 个是类别 i+1）选中：换了类别就取该类排行</summary>
    public void OnRankTabChange()
    {
        // The toggle at index i stands for rank type i+1: the third toggle, index 2, asks for type
        // 3; a toggle outside tabs gives -1 and is ignored.
        int index = Array.IndexOf(tabs, UIToggle.current);
        // UIToggle calls this for the toggle turning off as well; only the one now on goes
        // further.
        if (index < 0 || !UIToggle.current.value)
        {
            return;
        }
        currentTab = index;
        // Choosing the type already shown sends no request.
        if (_uintCurSelectedRankTypeIndex != (uint)index + 1)
        {
            _uintCurSelectedRankTypeIndex = (uint)index + 1;
            // While hidden, only the type is stored; OnEnable sends the request when the screen
            // opens.
            if (gameObject.activeInHierarchy)
            {
                AskRank();
            }
        }
    }

    private void AskRank()
    {
        // Always the top page: entries from index 0, PageCount (20) of them.
        GameDataManager.rankData.get_rank_info_by_tp(_uintCurSelectedRankTypeIndex, 0, PageCount);
    }

    public string GetCurToggle()
    {
        // Empty string when no valid tab is selected or its toggle is missing.
        return currentTab >= 0 && currentTab < tabs.Length && tabs[currentTab] != null ? tabs[currentTab].name : string.Empty;
    }

    public void SetCurToggle(string name)
    {
        SelectTab(name);
        // The rank type follows the selected tab as index+1 without sending a request; the next
        // OnEnable asks for it.
        _uintCurSelectedRankTypeIndex = (uint)currentTab + 1;
    }

    /// <summary>拖动列表项时拖动列表</summary>
    public void OnDragItem(GameObject item, Vector2 delta)
    {
        if (scrollView != null)
        {
            scrollView.MoveRelative(new Vector3(0f, delta.y, 0f));
            // Only the vertical part of the drag is applied; with true the list springs back at
            // once rather than staying past its ends.
            scrollView.RestrictWithinBounds(true);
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
        // Linear search in which the first entry with the cid decides; an unknown cid answers
        // false.
        for (int i = 0; i < current.infos.Count; i++)
        {
            if (current.infos[i].cid == cid)
            {
                return current.infos[i].isMon;
            }
        }
        return false;
    }

    /// <summary>排行到了：只有我自己的一项时是我的名次，否则每项一行（行的 Start 之后下一帧填）</summary>
    public void refreshRank(s2c_get_rank_info_res data)
    {
        // With begin_idx 2 and my cid as the only entry, the label reads 3. This early return
        // leaves current, the rank type and the rows as they were.
        if (data.infos != null && data.infos.Count == 1 && data.infos[0].cid == PlayerManager.characterInfo.cid)
        {
            if (myRankLabel != null)
            {
                myRankLabel.text = (data.begin_idx + 1).ToString();
            }
            return;
        }
        current = data;
        // The type follows the reply, so the next OnEnable asks for that type.
        _uintCurSelectedRankTypeIndex = data.rnk_tp;
        refreshMyInfo(data);
        // Rows are built only while the screen is shown; a reply arriving while it is hidden is
        // still kept in current.
        if (rankGrid != null && data.infos != null && gameObject.activeInHierarchy)
        {
            StartCoroutine(FillRows(data, UIRows.Fill<RankChildCtr>(rankGrid, rankItem, data.infos.Count)));
        }
    }

    private IEnumerator FillRows(s2c_get_rank_info_res data, List<RankChildCtr> rows)
    {
        // A one-frame wait lets the new rows run their Start before they are filled.
        yield return null;
        for (int i = 0; i < rows.Count; i++)
        {
            msg_rank_info info = data.infos[i];
            Variant msg = new Variant();
            msg.setToArray();
            // Ranks count from 1: begin_idx 0 and i 0 give 1; begin_idx 20 and i 4 give 25.
            msg.pushBack(Cell((int)(data.begin_idx + i + 1)));
            Variant name = Cell(info.name);
            // The name cell carries the entry's cid beside its text.
            name["cid"] = info.cid;
            msg.pushBack(name);
            msg.pushBack(Cell(info.camp));
            // Profession text from the language table: carr 2 looks up key carr_2 in group carr.
            msg.pushBack(Cell(SystemManager.database.GetLanguagePark("carr", "carr_" + info.carr)));
            msg.pushBack(Cell(info.rnkv.ToString()));
            rows[i].InitChildMessage(msg, true, false, info.carrlvl);
        }
    }

    /// <summary>
    /// Wraps a value in a dictionary under the key text, the form each row cell takes.
    /// </summary>
    private static Variant Cell(Variant text)
    {
        Variant cell = new Variant();
        cell.useDct();
        cell["text"] = text;
        return cell;
    }

    /// <summary>我的名次（self_idx 从 1 起，0 或负为未上榜）</summary>
    public void refreshMyInfo(s2c_get_rank_info_res data)
    {
        if (myRankLabel != null)
        {
            // self_idx 3 shows 3; 0 or -1 shows a dash.
            myRankLabel.text = data.self_idx > 0 ? data.self_idx.ToString() : "-";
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
/// 排行榜里查看玩家的境界、阵法、悬赏、遂石术、隐身术（教育）信息
/// </summary>
public class RankCloakInfoTip : MonoBehaviour
{
    public UILabel nameLabel;
    /// <summary>五列：境界、阵法、悬赏、遂石术、隐身术</summary>
    public UILabel[] columns = new UILabel[5];

    public void InitCloakInfos(string name, List<education> jing, List<education> zhen, List<education> xuan, List<education> sui, List<education> ying)
    {
        // The tip is shown before it is filled, so it opens even when every list is null.
        gameObject.SetActive(true);
        if (nameLabel != null)
        {
            nameLabel.text = name;
        }
        List<education>[] lists = new List<education>[] { jing, zhen, xuan, sui, ying };
        // Stops at the shorter of columns and lists. A missing label is skipped, and a null list
        // leaves its column empty.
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
                    // One line per entry: the language text for its id, then Lv. and its level, so
                    // an entry at level 7 ends in Lv.7.
                    sb.Append(SystemManager.database.GetLanguagePark("education", lists[i][j].id.ToString())).Append(" Lv.").Append(lists[i][j].line_lvl).Append('\n');
                }
            }
            // Only the trailing newline is trimmed, so the label ends on its last entry.
            columns[i].text = sb.ToString().TrimEnd('\n');
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
