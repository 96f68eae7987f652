/*
 * Holds the client-side copy of the hero's bag and worn equipment, and sends item use, purchase
 * and slot-opening requests. The bag is keyed by server item id, so adding an item with an id
 * already present replaces it. Worn equipment is keyed by the slot position from the item config.
 * Every change to the bag dictionary increments version, which BagPad polls to redraw. Equip and
 * Unequip move items between the two dictionaries through RemoveItem and AddItem. UseItem, the buy
 * methods and mod_pkg_spc only send messages.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 身上的一件装备
/// </summary>
public class EquipmentItem
{
    public EquipInfo info;
    /// <summary>物品配置（svr_item 里的 {tp, conf:{...}}）</summary>
    public Variant baseItemTemp;

    public EquipmentItem(EquipInfo equip)
    {
        info = equip;
        // A null equip or unknown tpid gets an empty Variant, so GetBaseItemTempValue never meets
        // null.
        baseItemTemp = (equip != null ? LoadConfigManager.svrItemConfig.get_item_conf(equip.tpid) : null) ?? new Variant();
    }

    /// <summary>物品配置 conf 里的一项，没有时为空值</summary>
    public Variant GetBaseItemTempValue(string key)
    {
        if (baseItemTemp != null && baseItemTemp.ContainsKey("conf") && baseItemTemp["conf"].ContainsKey(key))
        {
            return baseItemTemp["conf"][key];
        }
        return new Variant();
    }
}

/// <summary>
/// 主角的背包：背包物品（物品id → 物品）、身上装备（部位 → 装备）、开启的格子数；
/// 查数量，以及使用、购买物品、开格子的请求
/// </summary>
public class BagPacks
{
    public Dictionary<uint, BagItem> BagItemPackIndexs = new Dictionary<uint, BagItem>();
    public Dictionary<uint, EquipmentItem> EquipmentPackIndexs = new Dictionary<uint, EquipmentItem>();
    /// <summary>背包已开启的格子数</summary>
    public uint bagOpenCount;
    /// <summary>打包购买已到手的物品（等背包刷新带出具体物品）</summary>
    public List<PackUpItemInfo> packUpItems = new List<PackUpItemInfo>();
    /// <summary>背包内容每变一次加一（界面据此刷新）</summary>
    public int version;

    /// <summary>背包里某物品（模板id）的总数</summary>
    public int GetItemCount(int tpid)
    {
        int cnt = 0;
        foreach (KeyValuePair<uint, BagItem> kv in BagItemPackIndexs)
        {
            if (kv.Value != null && kv.Value.info != null && kv.Value.info.tpid == tpid)
            {
                // Sums stacks across all entries with that template, e.g. stacks of 20 and 5 give
                // 25.
                cnt += (int)kv.Value.info.cnt;
            }
        }
        return cnt;
    }

    /// <summary>背包里第一个该模板的物品，没有时为null</summary>
    public BagItem GetItemDataBytpid(uint tpid)
    {
        // Follows dictionary enumeration order, which is not guaranteed to be insertion order, so
        // which matching stack is returned is not fixed.
        foreach (KeyValuePair<uint, BagItem> kv in BagItemPackIndexs)
        {
            if (kv.Value != null && kv.Value.info != null && kv.Value.info.tpid == tpid)
            {
                return kv.Value;
            }
        }
        return null;
    }

    /// <summary>打包购买到手（具体物品随后的物品变化消息加入背包）</summary>
    public void AddBagItem(PackUpItemInfo itm)
    {
        if (itm != null)
        {
            // Only recorded in packUpItems; BagItemPackIndexs and version are not touched.
            packUpItems.Add(itm);
        }
    }

    /// <summary>
    /// 使用物品：id 为背包物品id，或没有这个id时按模板id找背包里的第一个；
    /// idx 为随机礼包里选中的一项，cnt 为使用个数：为 -9999999 时不指定（不选、使用 1 个）
    /// </summary>
    public void UseItem(uint id, int idx = -9999999, int cnt = -9999999)
    {
        BagItem item;
        // id is tried first as a server item id, then as a template id. A template id equal to an
        // existing item id therefore picks that item.
        if (!BagItemPackIndexs.TryGetValue(id, out item))
        {
            item = GetItemDataBytpid(id);
        }
        if (item == null || item.info == null)
        {
            return;
        }
        // The resolved item's own id and tpid are passed on, not the argument, together with the
        // unchanged idx and cnt.
        GameDataManager.itemData._realUseItem((int)item.info.id, (int)item.info.tpid, idx, cnt);
    }

    /// <summary>批量使用 num 个</summary>
    public void SetBatchData(BagItem data, int num)
    {
        // A count of zero or less sends nothing.
        if (data != null && data.info != null && num > 0)
        {
            UseItem(data.info.id, -9999999, num);
        }
    }

    public void user_Item(BagItem data)
    {
        if (data != null && data.info != null)
        {
            UseItem(data.info.id);
        }
    }

    #region 背包内容的变化（物品模块按服务器消息调用）
    /// <summary>背包内容整个换成服务器给的（可堆叠物品、不可堆叠物品、装备），maxi 为开启的格子数</summary>
    public void SetBagItems(itemInfo info)
    {
        // version is incremented even when info is null, so the bag redraws as empty; bagOpenCount
        // then keeps its old value.
        version++;
        BagItemPackIndexs.Clear();
        if (info == null)
        {
            return;
        }
        bagOpenCount = info.maxi;
        if (info.ci != null)
        {
            foreach (BaseItemInfo bi in info.ci)
            {
                // All three lists go into one dictionary keyed by id, so a later entry with the
                // same id replaces an earlier one.
                AddItem(bi);
            }
        }
        if (info.nci != null)
        {
            foreach (BaseItemInfo bi in info.nci)
            {
                AddItem(bi);
            }
        }
        if (info.eqp != null)
        {
            foreach (EquipInfo e in info.eqp)
            {
                AddItem(e);
            }
        }
    }

    /// <summary>加入（或替换同 id 的）一个物品</summary>
    public BagItem AddItem(ItemInfo data)
    {
        if (data == null)
        {
            return null;
        }
        BagItem item = BagItem.Create(BagItemType.Generic);
        // Equipment goes through the EquipInfo overload, so avatar_expire and the EquipInfo type
        // are kept in data.
        EquipInfo eqp = data as EquipInfo;
        if (eqp != null)
        {
            item.Init(eqp);
        }
        else
        {
            item.Init(data);
        }
        // Storing by id means an item the server sends again is refreshed, not duplicated.
        BagItemPackIndexs[item.info.id] = item;
        version++;
        return item;
    }

    public BagItem AddItem(BaseItemInfo data)
    {
        if (data == null)
        {
            return null;
        }
        BagItem item = BagItem.Create(BagItemType.Generic);
        item.Init(data);
        BagItemPackIndexs[item.info.id] = item;
        version++;
        return item;
    }

    /// <summary>加入一个已有的物品（拍卖取回、回购、交易得到）</summary>
    public void AddItem(BagItem item)
    {
        if (item != null && item.info != null)
        {
            // Reset to None, whatever position the item carried before.
            item.posType = PositionType.None;
            BagItemPackIndexs[item.info.id] = item;
            version++;
        }
    }

    /// <summary>拿走一个物品，返回它（没有时为 null）</summary>
    public BagItem RemoveItem(uint id)
    {
        BagItem item;
        if (BagItemPackIndexs.TryGetValue(id, out item))
        {
            BagItemPackIndexs.Remove(id);
            version++;
        }
        // item is null when the id is absent, and version is then left unchanged.
        return item;
    }

    /// <summary>物品的数量变为 cnt，0 为用完（拿走）</summary>
    public void ModItemCnt(uint id, uint cnt)
    {
        BagItem item;
        if (!BagItemPackIndexs.TryGetValue(id, out item))
        {
            return;
        }
        // Incremented before the zero check, so both a removal and a count change trigger a
        // redraw.
        version++;
        if (cnt == 0)
        {
            BagItemPackIndexs.Remove(id);
            return;
        }
        item.info.cnt = cnt;
        if (item.data != null)
        {
            item.data.cnt = cnt;
        }
    }

    /// <summary>穿上背包里的装备（换下同部位的放回背包）</summary>
    public void Equip(uint id)
    {
        BagItem item = RemoveItem(id);
        if (item == null)
        {
            return;
        }
        // When the bag copy was not built from an EquipInfo, an EquipInfo is put together from
        // info and from the extra fields kept in data.
        EquipInfo eqp = item.data as EquipInfo;
        if (eqp == null)
        {
            eqp = new EquipInfo();
            eqp.id = item.info.id;
            eqp.tpid = item.info.tpid;
            eqp.cnt = item.info.cnt;
            eqp.bnd = item.info.bnd;
            eqp.expire = item.info.expire;
            eqp.flvl = item.info.flvl;
            eqp.avatar_expire = item.info.avatar_expire;
            if (item.data != null)
            {
                eqp.stn = item.data.stn;
                eqp.fpt = item.data.fpt;
                eqp.fp = item.data.fp;
                eqp.exatt = item.data.exatt;
                eqp.flag = item.data.flag;
            }
        }
        // The slot comes from the item config, so pieces that share a slot replace each other.
        uint pos = (uint)LoadConfigManager.svrItemConfig.getEqpPosByTpid(eqp.tpid);
        EquipmentItem old;
        // The old piece goes back to the bag only if it is a different item, so equipping the same
        // id again does not duplicate it.
        if (EquipmentPackIndexs.TryGetValue(pos, out old) && old != null && old.info != null && old.info.id != eqp.id)
        {
            AddItem(old.info);
        }
        EquipmentPackIndexs[pos] = new EquipmentItem(eqp);
    }

    /// <summary>脱下装备放回背包</summary>
    public void Unequip(uint id)
    {
        foreach (KeyValuePair<uint, EquipmentItem> kv in EquipmentPackIndexs)
        {
            if (kv.Value != null && kv.Value.info != null && kv.Value.info.id == id)
            {
                // The removal inside foreach is followed at once by return, so the enumerator is
                // never advanced after the dictionary changes.
                EquipmentPackIndexs.Remove(kv.Key);
                AddItem(kv.Value.info);
                return;
            }
        }
    }
    #endregion

    /// <summary>不自动拾取的物品（autopick 配置 notcollect）</summary>
    public bool IsNotColotItm(Variant data)
    {
        if (data == null || !data.ContainsKey("tpid"))
        {
            return false;
        }
        uint tpid = data["tpid"]._uint;
        // Config entries are strings; ones that do not parse as uint are skipped.
        string[] items = LoadConfigManager.clientGeneralConfig.GetAutoPickItems("notcollect");
        for (int i = 0; i < items.Length; i++)
        {
            uint id;
            if (uint.TryParse(items[i], out id) && id == tpid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>跑商购买货物</summary>
    public void inBusinessBuyitem(uint tpid, uint count)
    {
        // Sent as a normal purchase with npcid 0, mktp 0 and gift_cid -1.
        BuyItemNormal(0, tpid, count, 0, -1);
    }

    /// <summary>商店/商城购买</summary>
    public void BuyItemNormal(uint npcid, uint tpid, uint count, uint mktp, int gift_cid)
    {
        c2s_buy_item msg = new c2s_buy_item();
        msg.npcid = npcid;
        msg.tpid = tpid;
        msg.cnt = count;
        msg.mktp = mktp;
        msg.gift_cid = gift_cid;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>开启格子：tp 0 背包、1 仓库、2 摆摊</summary>
    public void mod_pkg_spc(uint count, int tp = 0)
    {
        c2s_mod_pkg_spc msg = new c2s_mod_pkg_spc();
        msg.cnt = count;
        msg.tp = (uint)tp;
        NetworkManager.ClientHandle.Send(msg);
    }
}
