using UnityEngine;

/// <summary>
/// 帮会界面：信息、成员、任务、商店等页（页签按对象名），创建帮会的子窗口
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

    public void SetTog(string name)
    {
        SelectTab(name);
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
        uint leader = GameDataManager.clanData.selfIsClanLeader() ? PlayerManager.characterInfo.cid : 0u;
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
            if (items[i] == null || !uint.TryParse(items[i].name, out tpid) || !canBuy.clan.TryGetValue(tpid, out s))
            {
                continue;
            }
            Transform left = items[i].transform.Find("left");
            if (left != null && left.GetComponent<UILabel>() != null)
            {
                left.GetComponent<UILabel>().text = s.left_cnt.ToString();
            }
        }
    }
}
