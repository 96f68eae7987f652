/*
 * Draws the clan panel from GameDataManager.clanData whenever it is shown or a tab is set by name.
 * Without a clan it shows the clan list. With a clan it shows the clan name, members, join
 * requests and logs, each list rebuilt by Fill from its template item. The task and shop pages
 * refresh on their own. Tasks only reposition their grid; the shop writes each item's remaining
 * daily count, found through the item object's name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 帮会界面：信息、成员、任务、商店等页（页签按对象名），创建帮会的子窗口。
/// 未加入帮会时显示 noClanPage（创建帮会、军团列表：每个军团一项 clanlist），加入后显示 memberPage：帮会名，
/// 页签 ClanMember 成员（每人一项 clanMemberinfo，点开 clanmemberfun）、ClanApply 申请（每条一项 applyListprefab）、
/// ClanDonate 捐献（ClanGongXian）、ClanLog 日志（每条一项 clanLog）
/// </summary>
public class ClanPanel : TabPad
{
    public GameObject _CreatClanPanel;
    public ClanTaskPage _clanTask;
    public ClanShopPage _clanShop;
    /// <summary>有俸禄可领的红点</summary>
    public GameObject SalaryRed;
    /// <summary>成员列表当前页</summary>
    public int pageIndex = 1;
    /// <summary>未加入帮会时的页</summary>
    public GameObject noClanPage;
    /// <summary>成员页：帮会名、成员列表（模板 memberItem 按成员复制到 memberGrid 下）</summary>
    public GameObject memberPage;
    public UILabel clanNameLabel;
    public UIGrid memberGrid;
    public GameObject memberItem;
    public UIGrid clanListGrid;
    public GameObject clanListItem;
    public UIGrid applyGrid;
    public GameObject applyItem;
    public UIGrid logGrid;
    public GameObject logItem;

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            RefreshClan();
        }
    }

    /// <summary>按帮会数据显示：没有帮会时的页与军团列表，或帮会名、成员、申请与日志</summary>
    public void RefreshClan()
    {
        ClanData clan = GameDataManager.clanData;
        bool has = clan.HasClan;
        NGUITools.SetActive(noClanPage, !has);
        NGUITools.SetActive(memberPage, has);
        if (!has)
        {
            List<clan_listC> clans = clan.GetClanList();
            // Returns right after the list, so the member, request and log lists are not touched
            // without a clan.
            Fill<clanlist>(clanListGrid, clanListItem, clans.Count, (c, i) => c.SetClanList(clans[i]));
            return;
        }
        clan_base_info info = clan.getBaseInfo();
        if (clanNameLabel != null)
        {
            // With no base info the name is left empty.
            clanNameLabel.text = info != null ? info.clname : string.Empty;
        }
        List<clan_plysC> plys = clan.GetClanPlys();
        // A null member list gives zero items.
        Fill<clanMemberinfo>(memberGrid, memberItem, plys != null ? plys.Count : 0, (m, i) => m.SetInfo(plys[i]));
        List<clan_reqsC> reqs = clan.GetClanReqs();
        // Members who are not plain members may approve, and each request item receives that flag.
        bool canAprov = !clan.selfIsClanNormal();
        Fill<applyListprefab>(applyGrid, applyItem, reqs.Count, (a, i) => a.Setdata(reqs[i], canAprov));
        List<NetSocket.Request.s2c_clan_logs.logC> logs = clan.GetClanLogs();
        Fill<clanLog>(logGrid, logItem, logs.Count, (l, i) =>
        {
            // tm is seconds since the Unix epoch, shown in local time as month-day hour:minute.
            // For example, 0 is 01-01 00:00 UTC before the local offset.
            l.settime(new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(logs[i].tm).ToLocalTime().ToString("MM-dd HH:mm"));
            l.setvalue(logs[i].txt);
        });
    }

    /// <summary>列表：去掉 grid 下的旧项（含项自己正在销毁的），模板 item 按条数复制到 grid 下，按序号命名，每项由 set 填入</summary>
    static void Fill<T>(UIGrid grid, GameObject item, int count, System.Action<T, int> set) where T : Component
    {
        if (grid == null || item == null)
        {
            return;
        }
        Transform list = grid.transform;
        for (int i = list.childCount - 1; i >= 0; i--)
        {
            GameObject old = list.GetChild(i).gameObject;
            // Destroy takes effect only at the end of the frame. Detaching first takes the old
            // item out of the grid at once, so the reposition does not count it.
            old.transform.parent = null;
            Object.Destroy(old);
        }
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, item);
            // Items are named 0, 1, 2… in list order.
            go.name = i.ToString();
            go.SetActive(true);
            set(go.GetComponent<T>(), i);
        }
        // The grid lays out the new items on its next update.
        grid.repositionNow = true;
    }

    public void SetTog(string name)
    {
        SelectTab(name);
        // Redraws after switching tab, unlike ChangeTog.
        RefreshClan();
    }

    public void ChangeTog(int index)
    {
        SelectTab(index);
    }

    public void SetpageIndex(int index)
    {
        pageIndex = index;
    }

    /// <summary>
    /// 把帮主告诉捐献页：自己是帮主时为自己的 cid，否则为 0
    /// </summary>
    public void getleaderpcid()
    {
        // Non-leaders pass 0.
        uint leader = GameDataManager.clanData.selfIsClanLeader() ? PlayerManager.characterInfo.cid : 0u;
        // Includes inactive children, so hidden donate pages also get the value.
        ClanGongXian[] pages = GetComponentsInChildren<ClanGongXian>(true);
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].leaderid = leader;
        }
    }
}

/// <summary>
/// 帮会任务页：任务条目由任务数据填入 grid，刷新时重新排列
/// </summary>
public class ClanTaskPage : MonoBehaviour
{
    public UIGrid grid;

    public void RefreshClanMis()
    {
        if (grid != null)
        {
            // Only repositions the grid; it does not rebuild any entries.
            grid.repositionNow = true;
        }
    }
}

/// <summary>
/// 帮会商店页：按每日可买数量刷新各物品的剩余
/// </summary>
public class ClanShopPage : MonoBehaviour
{
    /// <summary>物品格子：名字为物品 tpid，子节点 left 为剩余数量</summary>
    public GameObject[] items = new GameObject[0];

    public void RefreshClanShop()
    {
        item_can_buy canBuy = GameDataManager.playerFunData.GetShopDayItemCntData();
        if (canBuy == null || canBuy.clan == null)
        {
            return;
        }
        for (int i = 0; i < items.Length; i++)
        {
            uint tpid;
            sell s;
            // Skips cells that are missing, whose name is not a number, or whose tpid has no clan
            // entry.
            if (items[i] == null || !uint.TryParse(items[i].name, out tpid) || !canBuy.clan.TryGetValue(tpid, out s))
            {
                continue;
            }
            Transform left = items[i].transform.Find("left");
            if (left != null && left.GetComponent<UILabel>() != null)
            {
                // Writes the remaining count into the cell's child label named left.
                left.GetComponent<UILabel>().text = s.left_cnt.ToString();
            }
        }
    }
}
