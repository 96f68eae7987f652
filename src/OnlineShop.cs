/*
 * Drives the shop panel. On show it selects the stored tab, updates the remaining daily counts of
 * discount items from player data, and fills the item slots from goods. CurrentToggle is
 * one-based, while TabPad's tab index is zero-based. Buying a recharge item builds an order
 * dictionary and hands it as JSON to the platform SDK connector.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商城：元宝、绑定元宝、折扣、充值等页；充值项的价格与购买
/// </summary>
public class OnlineShop : TabPad
{
    /// <summary>打开时选中的页（1 开始）</summary>
    public int CurrentToggle = 1;
    /// <summary>
    /// Optional label; SetRechargeYB skips it when it is unset.
    /// </summary>
    public UILabel rechargePriceLabel;
    /// <summary>折扣商店的物品</summary>
    public List<ShopItmsInfo> dbmktItems = new List<ShopItmsInfo>();
    /// <summary>商品页上的格子（点击弹出购买框）</summary>
    public shopItem[] shopItems = new shopItem[0];
    /// <summary>在售的商品，按格子顺序</summary>
    public List<ShopItmsInfo> goods = new List<ShopItmsInfo>();

    /// <summary>
    /// The last recharge item selected or bought.
    /// </summary>
    private Rechargeinfo currentRecharge;

    public void SetCurrentToggle(int toggle)
    {
        CurrentToggle = toggle;
    }

    /// <summary>按页签对象名选中</summary>
    public void SetTog(string name)
    {
        SelectTab(name);
        // Converts the zero-based tab to the one-based toggle; tab 2 becomes toggle 3.
        CurrentToggle = currentTab + 1;
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // The tab is selected first, then remaining counts are refreshed, then the slots.
            SelectTab(CurrentToggle - 1);
            RefreshShopData();
            RefreshGoods();
        }
    }

    /// <summary>商品格子显示在售的商品，多出的格子隐藏</summary>
    public void RefreshGoods()
    {
        for (int i = 0; i < shopItems.Length; i++)
        {
            if (shopItems[i] == null)
            {
                continue;
            }
            // With 8 slots and 5 goods, slots 5–7 are hidden; a null entry in goods also hides its
            // slot.
            bool has = i < goods.Count && goods[i] != null;
            shopItems[i].gameObject.SetActive(has);
            if (has)
            {
                shopItems[i].SetInfo(goods[i]);
            }
        }
    }

    public override void ShowPad(bool isShow, int type)
    {
        // The toggle is stored before showing, because ShowPad(bool) selects the tab from it.
        CurrentToggle = type;
        ShowPad(isShow);
    }

    /// <summary>按每日可买数量刷新折扣商店的剩余</summary>
    public void RefreshShopData()
    {
        item_can_buy canBuy = GameDataManager.playerFunData.GetShopDayItemCntData();
        if (canBuy == null || canBuy.sell == null)
        {
            // With no daily data, the existing counts stay as they were.
            return;
        }
        for (int i = 0; i < dbmktItems.Count; i++)
        {
            sell s;
            // Items missing from the sell map keep their earlier cntleft.
            if (canBuy.sell.TryGetValue(dbmktItems[i].tpid, out s))
            {
                dbmktItems[i].cntleft = s.left_cnt;
            }
        }
    }

    /// <summary>折扣商店里的物品 tpid</summary>
    public ShopItmsInfo checkDbmktItem(uint tpid)
    {
        // A linear search that returns the first item with a matching tpid, or null.
        for (int i = 0; i < dbmktItems.Count; i++)
        {
            if (dbmktItems[i].tpid == tpid)
            {
                return dbmktItems[i];
            }
        }
        return null;
    }

    public void SetRechargeYB(string price)
    {
        if (rechargePriceLabel != null)
        {
            rechargePriceLabel.text = price;
        }
    }

    public void SetItems(Rechargeinfo info)
    {
        currentRecharge = info;
    }

    /// <summary>
    /// 购买充值项：交给平台支付（没有支付渠道时回答未支付，不发放）
    /// </summary>
    public void Recharging(Rechargeinfo info)
    {
        // Stored even when the method returns early below.
        currentRecharge = info;
        if (info == null || PlatformSdkManager.Instance == null)
        {
            return;
        }
        // The order carries the role id, item id, zone id and price as strings.
        Dictionary<string, string> order = new Dictionary<string, string>();
        order.Add("roleID", PlayerManager.characterInfo.cid.ToString());
        order.Add("itemID", info.id.ToString());
        order.Add("zoneID", SystemManager.sid.ToString());
        order.Add("price", info.Price.ToString());
        PlatformSdkManager.Instance.Connector.ExchangeGoods(UIUtility.ConvertToJSON(order));
    }
}
