/*
 * Handles the client side of items: bag, warehouse, temporary warehouse, buyback, player stalls,
 * trading, merging and map drops. The constructor registers a handler for each server response
 * with MessageDispatch. Request methods build c2s messages and send them through
 * NetworkManager.ClientHandle. Handlers apply the results to PlayerManager.bagPacks (read through
 * _bag) and to the character's currencies. Most handlers treat res 1 as success and otherwise show
 * the localized system error. The class also keeps the warehouse list, the temporary warehouse,
 * the buyback list, its own stall, pending stall queries keyed by character id, both sides of a
 * trade, map drops, and per-template cooldown end times.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Cross;
using NetSocket.Request;

/// <summary>
/// 物品模块（GameDataManager.itemData）：背包、仓库、临时仓库、回购列表、拍卖（摆摊）、交易、宝石合成、地图掉落。
/// 发出物品相关的请求，处理服务器的回复并更新 PlayerManager.bagPacks 与角色的货币。
/// </summary>
public class ItemData
{
    /// <summary>s2c_get_items_res.sold：0 背包/仓库（prepo 为仓库）、1 回购列表、2 临时仓库</summary>
    public const uint ITEMS_SOLD = 1;
    public const uint ITEMS_TEMP_REPO = 2;
    /// <summary>c2s_get_items/c2s_sort_pkg 的 tp</summary>
    public const int PKG_BAG = 0;
    public const int PKG_REPO = 1;
    public const int PKG_SOLD = 2;
    public const int PKG_TEMP_REPO = 3;
    /// <summary>
    /// Sentinel for "not given". For a use count it means no count is chosen; for auction costs and
    /// trade gold it means nothing in that field.
    /// </summary>
    private const int NONE = -9999999;

    /// <summary>仓库已开启的格子数</summary>
    public uint _repo_maxi;
    /// <summary>仓库里的物品</summary>
    public List<ItemInfo> repoItems = new List<ItemInfo>();
    /// <summary>临时仓库（背包满时放不下的物品）</summary>
    public itemInfo tempRepo;
    /// <summary>卖掉可回购的物品</summary>
    public List<sellItemInfo> soldItems = new List<sellItemInfo>();

    /// <summary>自己摆摊的格子数与上架的物品</summary>
    private uint _pshop_grid;
    public List<auc_itm> selfAucItems = new List<auc_itm>();
    /// <summary>
    /// One pending stall query per character id, where id 0 stands for a query without a cid. A
    /// second query for the same id replaces the first one's callback.
    /// </summary>
    private readonly Dictionary<uint, KeyValuePair<Variant, Action<Variant, s2c_get_ply_auc_list_res>>> _aucQuery
        = new Dictionary<uint, KeyValuePair<Variant, Action<Variant, s2c_get_ply_auc_list_res>>>();

    /// <summary>交易双方放上的东西，不在交易中时为 null</summary>
    public trade_limit_info tradeSelf;
    public trade_limit_info tradeOther;

    /// <summary>当前地图上的掉落物（掉落id → 掉落）</summary>
    public Dictionary<uint, dropItem> dropItems = new Dictionary<uint, dropItem>();

    /// <summary>物品（模板id）冷却结束的时刻（Time.realtimeSinceStartup）</summary>
    private readonly Dictionary<uint, float> _cdEnd = new Dictionary<uint, float>();

    public ItemData()
    {
        // Handlers are registered only here, so responses are handled only after an instance has
        // been constructed.
        MessageDispatch.Dispatcher.Register<s2c_get_items_res>(OnGetItems);
        MessageDispatch.Dispatcher.Register<s2c_item_change>(OnItemChange);
        MessageDispatch.Dispatcher.Register<s2c_buy_item_res>(OnBuyItem);
        MessageDispatch.Dispatcher.Register<s2c_sell_item_res>(OnSellItem);
        MessageDispatch.Dispatcher.Register<s2c_buy_sold_item_res>(OnBuySoldItem);
        MessageDispatch.Dispatcher.Register<s2c_use_uitem_res>(OnUseItem);
        MessageDispatch.Dispatcher.Register<s2c_split_item_res>(OnSplitItem);
        MessageDispatch.Dispatcher.Register<s2c_combine_item_res>(OnCombineItem);
        MessageDispatch.Dispatcher.Register<s2c_change_eqp_res>(OnChangeEqp);

        MessageDispatch.Dispatcher.Register<s2c_get_ply_auc_list_res>(OnGetPlyAucList);
        MessageDispatch.Dispatcher.Register<s2c_buy_auc_itm_res>(OnBuyAucItm);
        MessageDispatch.Dispatcher.Register<s2c_add_auc_itm_res>(OnAddAucItm);
        MessageDispatch.Dispatcher.Register<s2c_rmv_auc_itm_res>(OnRmvAucItm);
        MessageDispatch.Dispatcher.Register<s2c_fetch_auc_money_res>(OnFetchAucMoney);

        MessageDispatch.Dispatcher.Register<s2c_trade_add_itm>(OnTradeAddItm);
        MessageDispatch.Dispatcher.Register<s2c_trade_rmv_itm>(OnTradeRmvItm);
        MessageDispatch.Dispatcher.Register<s2c_trade_lock_state>(OnTradeLockState);
        MessageDispatch.Dispatcher.Register<s2c_trade_err_msg>(OnTradeErrMsg);
        MessageDispatch.Dispatcher.Register<s2c_trade_done>(OnTradeDone);

        MessageDispatch.Dispatcher.Register<s2c_stn_merge_res>(OnStnMerge);
        MessageDispatch.Dispatcher.Register<s2c_eqp_merge_res>(OnEqpMerge);
        MessageDispatch.Dispatcher.Register<s2c_itm_merge_res>(OnItmMerge);
        MessageDispatch.Dispatcher.Register<s2c_itm_query_res>(OnItmQuery);
    }

    /// <summary>
    /// Reads PlayerManager.bagPacks on every access, so a replaced bag object is picked up at once.
    /// </summary>
    private static BagPacks _bag
    {
        get { return PlayerManager.bagPacks; }
    }

    #region 使用物品
    /// <summary>
    /// 使用背包里的物品 id（模板 tpid）：idx 随机礼包选中的一项，cnt 使用个数（-9999999 为不指定：不选、1 个）。
    /// 个数超过这一堆的数量时按这一堆的数量用；个数为 0 时什么也不用。
    /// 返回 0 为已发出请求；1 背包里没有；2 冷却中；3 个数为 0
    /// </summary>
    public uint _realUseItem(int id, int tpid, int idx, int cnt)
    {
        BagItem item;
        // id is the item's instance id in BagItemPackIndexs. A missing bag, item or item info
        // shows a tip and returns 1.
        if (_bag == null || !_bag.BagItemPackIndexs.TryGetValue((uint)id, out item) || item.info == null)
        {
            _showTip(SystemManager.database.GetLanguagePark("newpanel", "bagpad46"));
            return 1;
        }
        float end;
        // A template still cooling down returns 2 without any tip.
        if (_cdEnd.TryGetValue(item.info.tpid, out end) && Time.realtimeSinceStartup < end)
        {
            return 2;
        }
        // NONE is sent to the server unchanged. Any other count is checked: for example, cnt 5 on
        // a stack of 3 sends 3, and cnt 0 returns 3 and sends nothing.
        if (cnt != NONE)
        {
            if (cnt <= 0)
            {
                return 3;
            }
            if (cnt > (int)item.info.cnt)
            {
                cnt = (int)item.info.cnt;
            }
        }
        c2s_use_uitem msg = new c2s_use_uitem();
        msg.id = item.info.id;
        msg.cnt = cnt;
        msg.idx = idx;
        // The bag is not changed here; OnUseItem applies the result when the server replies.
        NetworkManager.ClientHandle.Send(msg);
        return 0;
    }

    /// <summary>使用背包里第一个模板为 tpid 的物品；idx 为随机礼包选中的一项</summary>
    public void UseItem(int tpid, int idx)
    {
        BagItem item = _bag == null ? null : _bag.GetItemDataBytpid((uint)tpid);
        if (item == null)
        {
            _showTip(SystemManager.database.GetLanguagePark("newpanel", "bagpad46"));
            return;
        }
        _realUseItem((int)item.info.id, tpid, idx, NONE);
    }

    /// <summary>使用结果：id 剩下 cnt 个，cdtm 为冷却（毫秒），pkgs 为得到的货币</summary>
    public void OnUseItem(s2c_use_uitem_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        BagItem item;
        if (_bag.BagItemPackIndexs.TryGetValue(msg.id, out item) && msg.cdtm > 0)
        {
            // cdtm is in milliseconds, so cdtm 1500 at realtime 100 sets the end to 101.5. The
            // template id is read before ModItemCnt changes the stack.
            _cdEnd[item.info.tpid] = Time.realtimeSinceStartup + msg.cdtm / 1000f;
        }
        _bag.ModItemCnt(msg.id, msg.cnt);
        if (msg.pkgs != null)
        {
            foreach (s2c_use_uitem_res.pkgsC p in msg.pkgs)
            {
                // Each granted currency goes through _addMoney, which ignores names it does not
                // know.
                _addMoney(p.name, p.val);
            }
        }
    }

    /// <summary>背包里按功能（客户端配置 features）找物品：tpid 不为 0 时直接按它找；key 不为空时还要求配置 conf[key] == val</summary>
    public BagItem get_item_by_Features(string features, uint tpid, string key, uint val)
    {
        if (_bag == null)
        {
            return null;
        }
        if (tpid == 0)
        {
            // A tpid of 0 is resolved from the client config by the features string.
            tpid = LoadConfigManager.clientGeneralConfig.get_itemId_byFeatures(features);
        }
        foreach (KeyValuePair<uint, BagItem> kv in _bag.BagItemPackIndexs)
        {
            BagItem item = kv.Value;
            if (item == null || item.info == null || item.info.tpid != tpid)
            {
                continue;
            }
            // With a key given, the item's template value must also equal val. The first match in
            // the dictionary's enumeration order is returned.
            if (!string.IsNullOrEmpty(key) && item.GetBaseItemTempValue(key)._uint != val)
            {
                continue;
            }
            return item;
        }
        return null;
    }
    #endregion

    #region 背包、仓库、临时仓库、回购
    /// <summary>取临时仓库的物品</summary>
    public void temp_get_items()
    {
        c2s_get_items msg = new c2s_get_items();
        msg.tp = PKG_TEMP_REPO;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>临时仓库的物品 id 放回背包（npcid 为仓库 NPC，0 为不在 NPC 处）</summary>
    public void trans_repo_itm(uint id, uint npcid)
    {
        c2s_trans_repo_itm msg = new c2s_trans_repo_itm();
        msg.id = id;
        msg.npcid = npcid;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>整理：tp 0 背包、1 仓库、3 临时仓库</summary>
    public void sort_pkg(int tp)
    {
        c2s_sort_pkg msg = new c2s_sort_pkg();
        msg.tp = (uint)tp;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>把背包物品卖给商店</summary>
    public void sell_item(uint id)
    {
        c2s_sell_item msg = new c2s_sell_item();
        msg.id = id;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>物品列表：背包、仓库、回购列表或临时仓库（整个换成新的）</summary>
    public void OnGetItems(s2c_get_items_res msg)
    {
        if (msg.info == null)
        {
            return;
        }
        // sold 0 is split by prepo. The warehouse list is rebuilt from scratch, and the bag is
        // replaced wholesale through SetBagItems.
        if (msg.sold == 0)
        {
            if (msg.prepo)
            {
                _repo_maxi = msg.info.maxi;
                repoItems.Clear();
                _collect(msg.info, repoItems);
            }
            else
            {
                _bag.SetBagItems(msg.info);
            }
        }
        else if (msg.sold == ITEMS_SOLD)
        {
            // The buyback list is rebuilt only from info.itm, and earn keeps its default on these
            // entries.
            soldItems.Clear();
            if (msg.info.itm != null)
            {
                foreach (ItemInfo it in msg.info.itm)
                {
                    sellItemInfo s = new sellItemInfo();
                    s.id = it.id;
                    s.item = BagItem.Create(BagItemType.Generic);
                    s.item.Init(it);
                    soldItems.Add(s);
                }
            }
        }
        else if (msg.sold == ITEMS_TEMP_REPO)
        {
            if (msg.info.itm == null)
            {
                // itm is never null after this, so the warehouse UI and OnItemChange can iterate
                // it directly.
                msg.info.itm = new List<ItemInfo>();
            }
            tempRepo = msg.info;
            UIToolWareHouse wh = _wareHouse();
            if (wh != null)
            {
                wh.temp_set_items(msg.info);
                // The UI is refreshed only when the bag panel contains a warehouse component.
                wh.SetTileList();
            }
        }
    }

    private static void _collect(itemInfo info, List<ItemInfo> to)
    {
        if (info.itm != null)
        {
            to.AddRange(info.itm);
        }
        if (info.eqp != null)
        {
            foreach (EquipInfo e in info.eqp)
            {
                to.Add(e);
            }
        }
        List<BaseItemInfo>[] lists = new List<BaseItemInfo>[] { info.ci, info.nci };
        foreach (List<BaseItemInfo> list in lists)
        {
            if (list == null)
            {
                continue;
            }
            foreach (BaseItemInfo b in list)
            {
                ItemInfo it = new ItemInfo();
                it.id = b.id;
                it.tpid = b.tpid;
                it.cnt = b.cnt;
                it.bnd = b.bnd;
                it.expire = b.expire;
                to.Add(it);
            }
        }
    }

    /// <summary>物品变化：临时仓库整理后的顺序</summary>
    public void OnItemChange(s2c_item_change msg)
    {
        // Only the temporary warehouse ordering is handled; a message without it is ignored.
        if (msg.temprepoitmidx == null)
        {
            return;
        }
        if (tempRepo != null && tempRepo.itm != null)
        {
            foreach (itmidx idx in msg.temprepoitmidx)
            {
                foreach (ItemInfo it in tempRepo.itm)
                {
                    // Every item whose tpid equals the message's itemid gets that index, so stacks
                    // of one template end up with the same index.
                    if (it.tpid == idx.itemid)
                    {
                        it.index = idx.itemidx;
                    }
                }
            }
        }
        UIToolWareHouse wh = _wareHouse();
        // The open warehouse is re-sorted only while its GameObject is active.
        if (wh != null && wh.gameObject.activeSelf)
        {
            wh.SortItem(msg);
        }
    }

    /// <summary>卖出：物品离开背包进回购列表，得到铜钱</summary>
    public void OnSellItem(s2c_sell_item_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // A buyback entry is made only when the bag actually held the item, but the gold is added
        // either way.
        BagItem item = _bag.RemoveItem(msg.id);
        if (item != null)
        {
            sellItemInfo s = new sellItemInfo();
            s.id = msg.id;
            s.item = item;
            s.earn = msg.earn;
            soldItems.Add(s);
        }
        PlayerManager.characterInfo.gold += msg.earn;
    }

    /// <summary>回购：物品回到背包，花掉铜钱</summary>
    public void OnBuySoldItem(s2c_buy_sold_item_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // The first entry with the matching id goes back to the bag. The cost is subtracted even
        // if no entry matched.
        for (int i = 0; i < soldItems.Count; i++)
        {
            if (soldItems[i].id == msg.id)
            {
                _bag.AddItem(soldItems[i].item);
                soldItems.RemoveAt(i);
                break;
            }
        }
        PlayerManager.characterInfo.sub_gold(msg.cost);
    }

    /// <summary>拆分：frm 剩下 cnt 个，新的一堆 to</summary>
    public void OnSplitItem(s2c_split_item_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        BagItem from;
        // An unknown source id changes nothing, and no new stack is made either.
        if (!_bag.BagItemPackIndexs.TryGetValue(msg.frm.id, out from))
        {
            return;
        }
        _bag.ModItemCnt(msg.frm.id, msg.frm.cnt);
        // The new stack inherits tpid, bnd and expire from its source. For example, splitting 4
        // from a stack of 10 gives frm.cnt 6 and to.cnt 4.
        BaseItemInfo to = new BaseItemInfo();
        to.id = msg.to.id;
        to.tpid = from.info.tpid;
        to.cnt = msg.to.cnt;
        to.bnd = from.info.bnd;
        to.expire = from.info.expire;
        _bag.AddItem(to);
    }

    /// <summary>合并：to 变为 cnt 个，frm 剩下 left 个（0 为合完）</summary>
    public void OnCombineItem(s2c_combine_item_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // Both counts are absolute values from the server. A left of 0 means the source stack was
        // fully merged.
        _bag.ModItemCnt(msg.to.id, msg.to.cnt);
        _bag.ModItemCnt(msg.frm.id, msg.frm.left);
    }

    /// <summary>换装：add 穿上，rmv 脱下</summary>
    public void OnChangeEqp(s2c_change_eqp_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // Removed items are unequipped before the added one is equipped, and UpdateEqp runs only
        // after both.
        if (msg.rmv != null)
        {
            foreach (s2c_change_eqp_res.rmvC r in msg.rmv)
            {
                _bag.Unequip(r.id);
            }
        }
        if (msg.add != null)
        {
            _bag.Equip(msg.add.id);
        }
        PlayerManager.characterInfo.UpdateEqp();
    }

    /// <summary>商店/商城购买：扣掉花费（各货币的花费，正数），买到的物品进背包，再执行购买框等着的 buyCallback（一次）</summary>
    public void OnBuyItem(s2c_buy_item_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        RoleInfo role = PlayerManager.characterInfo;
        if (msg.yb != 0)
        {
            // Amounts arrive signed, and Math.Abs turns each into a positive cost.
            role.sub_yb((uint)Math.Abs(msg.yb), true);
        }
        if (msg.gld != 0)
        {
            role.sub_gold((uint)Math.Abs(msg.gld));
        }
        if (msg.bndyb != 0)
        {
            uint cost = (uint)Math.Abs(msg.bndyb);
            // Floored at 0 instead of wrapping the unsigned value: for example, bndyb 50 with a
            // cost of 80 becomes 0. clang below is handled the same way.
            role.bndyb = role.bndyb > cost ? role.bndyb - cost : 0;
        }
        // These three are floored at 0 with Math.Max. For example, shoppt 10 with a cost of -15
        // becomes 0.
        role.hexp = Math.Max(0, role.hexp - Math.Abs(msg.hexp));
        role.lotexpt = Math.Max(0, role.lotexpt - Math.Abs(msg.lotexpt));
        role.shoppt = Math.Max(0, role.shoppt - Math.Abs(msg.shoppt));
        if (msg.clang != 0)
        {
            uint cost = (uint)Math.Abs(msg.clang);
            role.clang = role.clang > cost ? role.clang - cost : 0;
        }
        // Bought items go into the bag only when gift_cid is 0 or less.
        if (msg.itms != null && msg.gift_cid <= 0)
        {
            foreach (EquipInfo e in msg.itms)
            {
                _addOrStack(e);
            }
        }
        UIToolTipShop shop = UIToolTipManager.Instance.Find<UIToolTipShop>();
        if (shop != null && shop._buyitemData.buyCallback != null)
        {
            // The pending callback is cleared before it is invoked, so it runs once even if it
            // starts another purchase.
            Action bought = shop._buyitemData.buyCallback;
            shop._buyitemData = new TempShop();
            bought();
        }
    }

    /// <summary>买到的物品：已有同 id 的一堆时换成新的数量，否则放进背包</summary>
    private void _addOrStack(EquipInfo e)
    {
        BagItem have;
        if (_bag.BagItemPackIndexs.TryGetValue(e.id, out have))
        {
            // An existing stack takes the new count; an incoming count of 0 keeps the current one.
            _bag.ModItemCnt(e.id, e.cnt > 0 ? e.cnt : have.info.cnt);
        }
        else
        {
            _bag.AddItem(e);
        }
    }
    #endregion

    #region 拍卖（摆摊）
    /// <summary>自己摆摊已开的格子数</summary>
    public uint pshop_get_grid()
    {
        return _pshop_grid;
    }

    /// <summary>取玩家 info["cid"] 的摆摊列表，到了交给 callback(info, 列表)</summary>
    public void GetPlyAucList(Variant info, Action<Variant, s2c_get_ply_auc_list_res> callback)
    {
        // A missing cid becomes 0. OnGetPlyAucList maps a reply for the player's own cid back to
        // key 0 when nothing is waiting under that cid.
        uint cid = info != null && info.ContainsKey("cid") ? info["cid"]._uint : 0;
        _aucQuery[cid] = new KeyValuePair<Variant, Action<Variant, s2c_get_ply_auc_list_res>>(info, callback);
        c2s_get_ply_auc_list msg = new c2s_get_ply_auc_list();
        msg.cid = cid;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>在摆摊列表里找 info["itemid"]，弹出购买框；已不在时提示</summary>
    public void showBuyItem(Variant info, s2c_get_ply_auc_list_res list)
    {
        uint itemid = info != null && info.ContainsKey("itemid") ? info["itemid"]._uint : 0;
        if (list != null && list.itms != null)
        {
            foreach (auc_itm a in list.itms)
            {
                if (a != null && a.itm != null && a.itm.id == itemid)
                {
                    // An item without a seller id takes the list's cid before the buy box opens.
                    if (a.cid == 0)
                    {
                        a.cid = list.cid;
                    }
                    UIToolMarketBuy tip = UIToolTipManager.Instance.ToolMarketBuy;
                    if (tip != null)
                    {
                        tip.Show(a, true);
                    }
                    return;
                }
            }
        }
        // Reached when the item is no longer listed, and shows the message for code -1.
        _showErr(-1);
    }

    public void OnGetPlyAucList(s2c_get_ply_auc_list_res msg)
    {
        uint selfCid = PlayerManager.characterInfo.cid;
        // The own stall's size and items are replaced only for replies with cid 0 or the player's
        // own cid.
        if (msg.cid == 0 || msg.cid == selfCid)
        {
            _pshop_grid = msg.maxi;
            selfAucItems = msg.itms ?? new List<auc_itm>();
        }
        KeyValuePair<Variant, Action<Variant, s2c_get_ply_auc_list_res>> q;
        // For example, with own cid 1001, a query made without a cid is stored under 0. The reply
        // carries cid 1001, no key 1001 exists, so key 0 is used and the callback is found.
        uint key = msg.cid == selfCid && !_aucQuery.ContainsKey(msg.cid) ? 0 : msg.cid;
        if (_aucQuery.TryGetValue(key, out q))
        {
            // The query is removed before its callback runs, so each callback fires at most once.
            _aucQuery.Remove(key);
            if (q.Value != null)
            {
                q.Value(q.Key, msg);
            }
        }
    }

    /// <summary>买到拍卖物品：物品进背包、扣花费；自己上架的被买走时从列表拿掉</summary>
    public void OnBuyAucItm(s2c_buy_auc_itm_res msg)
    {
        // When cid is the player's own, someone bought from this player's stall. Only the listing
        // is removed; the bag and money do not change here.
        if (msg.cid == PlayerManager.characterInfo.cid)
        {
            _removeAuc(msg.itmid != 0 ? msg.itmid : (msg.itm != null ? msg.itm.id : 0));
            return;
        }
        if (msg.itm != null)
        {
            _bag.AddItem(msg.itm);
        }
        // NONE means nothing was charged in that currency.
        if (msg.yb_cost != NONE)
        {
            PlayerManager.characterInfo.sub_yb((uint)msg.yb_cost, true);
        }
        if (msg.gld_cost != NONE)
        {
            PlayerManager.characterInfo.sub_gold((uint)msg.gld_cost);
        }
    }

    /// <summary>自己上架：物品离开背包</summary>
    public void OnAddAucItm(s2c_add_auc_itm_res msg)
    {
        uint id = msg.itm != null ? msg.itm.id : msg.itmid;
        BagItem item = _bag.RemoveItem(id);
        if (msg.itm == null && item != null)
        {
            msg.itm = item.data;    //消息只带物品id：记下离开背包的物品，下架时放回
        }
        // Any older entry for the same item is dropped first, so the list holds one entry per item
        // id.
        _removeAuc(id);
        selfAucItems.Add(msg);
    }

    /// <summary>自己下架（或到期）：物品回到背包</summary>
    public void OnRmvAucItm(s2c_rmv_auc_itm_res msg)
    {
        uint id = msg.itm != null ? msg.itm.id : msg.itmid;
        auc_itm a = _removeAuc(id);
        // The item carried by the message is preferred; otherwise the copy kept when it was listed
        // is put back.
        ItemInfo back = msg.itm ?? (a != null ? a.itm : null);
        if (back != null)
        {
            _bag.AddItem(back);
        }
    }

    private auc_itm _removeAuc(uint itemid)
    {
        for (int i = 0; i < selfAucItems.Count; i++)
        {
            auc_itm a = selfAucItems[i];
            // Matches either the listed item's id or the entry's itmid, since entries may carry
            // only one of them.
            if (a != null && ((a.itm != null && a.itm.id == itemid) || a.itmid == itemid))
            {
                selfAucItems.RemoveAt(i);
                return a;
            }
        }
        return null;
    }

    /// <summary>领取卖得的钱</summary>
    public void OnFetchAucMoney(s2c_fetch_auc_money_res msg)
    {
        if (msg.gld_add > 0)
        {
            // Only positive amounts are added.
            PlayerManager.characterInfo.gold += (uint)msg.gld_add;
        }
        if (msg.yb_add > 0)
        {
            PlayerManager.characterInfo.yb += (uint)msg.yb_add;
        }
    }
    #endregion

    #region 交易
    private trade_limit_info _tradeSide(uint cid)
    {
        // Each side is created on first use with its cid. Any cid other than the player's own is
        // treated as the other party.
        if (cid == PlayerManager.characterInfo.cid)
        {
            if (tradeSelf == null)
            {
                tradeSelf = new trade_limit_info();
                tradeSelf.cid = cid;
            }
            return tradeSelf;
        }
        if (tradeOther == null)
        {
            tradeOther = new trade_limit_info();
            tradeOther.cid = cid;
        }
        return tradeOther;
    }

    /// <summary>一方放上物品或改了铜钱</summary>
    public void OnTradeAddItm(s2c_trade_add_itm msg)
    {
        trade_limit_info side = _tradeSide(msg.cid);
        // NONE leaves the offered gold unchanged; any other value replaces it as an absolute
        // amount.
        if (msg.gold != NONE)
        {
            side.gold = (uint)msg.gold;
        }
        if (msg.add != null)
        {
            foreach (EquipInfo e in msg.add)
            {
                // Keyed by item id, so adding the same item again replaces the earlier offer.
                side.items[e.id] = e;
            }
        }
    }

    /// <summary>一方拿下物品</summary>
    public void OnTradeRmvItm(s2c_trade_rmv_itm msg)
    {
        trade_limit_info side = _tradeSide(msg.cid);
        if (msg.rmv != null)
        {
            foreach (BaseItemInfo b in msg.rmv)
            {
                side.items.Remove(b.id);
            }
        }
    }

    public void OnTradeLockState(s2c_trade_lock_state msg)
    {
        _tradeSide(msg.cid).locked = msg.locked;
    }

    /// <summary>交易出错：交易取消</summary>
    public void OnTradeErrMsg(s2c_trade_err_msg msg)
    {
        _showErr(msg.res);
        // Both sides are dropped, so the next trade message starts fresh.
        tradeSelf = null;
        tradeOther = null;
    }

    /// <summary>交易成功：自己放上的物品和铜钱给了对方，对方的进自己背包</summary>
    public void OnTradeDone(s2c_trade_done msg)
    {
        RoleInfo role = PlayerManager.characterInfo;
        if (tradeSelf != null)
        {
            foreach (KeyValuePair<uint, EquipInfo> kv in tradeSelf.items)
            {
                BagItem have;
                // An offer smaller than the stack only reduces it: 3 offered from a stack of 10
                // leaves 7. Otherwise the whole item leaves the bag.
                if (_bag.BagItemPackIndexs.TryGetValue(kv.Key, out have) && kv.Value.cnt > 0 && kv.Value.cnt < have.info.cnt)
                {
                    _bag.ModItemCnt(kv.Key, have.info.cnt - kv.Value.cnt);
                }
                else
                {
                    _bag.RemoveItem(kv.Key);
                }
            }
            role.sub_gold(tradeSelf.gold);
        }
        if (tradeOther != null)
        {
            foreach (KeyValuePair<uint, EquipInfo> kv in tradeOther.items)
            {
                // The other party's items are added exactly as offered.
                _bag.AddItem(kv.Value);
            }
            role.gold += tradeOther.gold;
        }
        // Both sides are cleared once the trade is applied.
        tradeSelf = null;
        tradeOther = null;
    }
    #endregion

    #region 合成
    /// <summary>宝石合成：批量合成（新宝石、消耗的数量变化与用完的）、单次合成的成功或失败（各宝石消耗的个数）</summary>
    public void OnStnMerge(s2c_stn_merge_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // In a batch, modcnts set absolute counts, rmvids are removed, and new stones are added or
        // merged into existing stacks.
        if (msg.batch != null)
        {
            if (msg.batch.cost != null)
            {
                if (msg.batch.cost.modcnts != null)
                {
                    foreach (s2c_stn_merge_res.modcntsC m in msg.batch.cost.modcnts)
                    {
                        _bag.ModItemCnt(m.id, m.cnt);
                    }
                }
                if (msg.batch.cost.rmvids != null)
                {
                    foreach (uint id in msg.batch.cost.rmvids)
                    {
                        _bag.RemoveItem(id);
                    }
                }
            }
            if (msg.batch.new_stn != null)
            {
                foreach (s2c_stn_merge_res.new_stnC n in msg.batch.new_stn)
                {
                    _addStone(n);
                }
            }
        }
        if (msg.succ != null)
        {
            // Stones are consumed on both success and failure; only success adds a new stone.
            _costStones(msg.succ.stns);
            if (msg.succ.new_stn_obj != null)
            {
                _addStone(msg.succ.new_stn_obj);
            }
        }
        if (msg.failed != null)
        {
            _costStones(msg.failed.stns);
        }
    }

    private void _costStones(List<s2c_stn_merge_res.stnsC> stns)
    {
        if (stns == null)
        {
            return;
        }
        foreach (s2c_stn_merge_res.stnsC s in stns)
        {
            BagItem have;
            if (_bag.BagItemPackIndexs.TryGetValue(s.id, out have))
            {
                // The cost is subtracted and floored at 0: having 5 and spending 2 leaves 3, and
                // spending 7 leaves 0.
                _bag.ModItemCnt(s.id, have.info.cnt > s.cnt_cost ? have.info.cnt - s.cnt_cost : 0);
            }
        }
    }

    private void _addStone(s2c_stn_merge_res.new_stnC n)
    {
        // An id already in the bag just takes the new absolute count.
        if (_bag.BagItemPackIndexs.ContainsKey(n.id))
        {
            _bag.ModItemCnt(n.id, n.cnt);
            return;
        }
        BaseItemInfo b = new BaseItemInfo();
        b.id = n.id;
        b.tpid = n.tpid;
        b.bnd = n.bnd;
        b.cnt = n.cnt;
        _bag.AddItem(b);
    }

    /// <summary>装备合成：用掉三件装备（与宝石、目标物品各一个），得到新装备，扣铜钱</summary>
    public void OnEqpMerge(s2c_eqp_merge_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // Ids of 0 are skipped, so fewer than three equipment pieces may be removed.
        uint[] used = new uint[] { msg.eqpid1, msg.eqpid2, msg.eqpid3 };
        foreach (uint id in used)
        {
            if (id != 0)
            {
                _bag.RemoveItem(id);
            }
        }
        uint[] one = new uint[] { msg.stnid, msg.taritmid };
        foreach (uint id in one)
        {
            BagItem have;
            if (id != 0 && _bag.BagItemPackIndexs.TryGetValue(id, out have))
            {
                // The stone and the target item each lose one, floored at 0.
                _bag.ModItemCnt(id, have.info.cnt > 1 ? have.info.cnt - 1 : 0);
            }
        }
        if (msg.new_eqp != null)
        {
            _bag.AddItem(msg.new_eqp);
        }
        PlayerManager.characterInfo.sub_gold(msg.gld_cost);
    }

    /// <summary>物品合成的结果：失败时提示（物品的增减由背包消息带来）</summary>
    public void OnItmMerge(s2c_itm_merge_res msg)
    {
        if (msg.res != 1)
        {
            _showErr(msg.res);
            return;
        }
        // Only a reported-but-failed result shows a message, the one for code -1.
        if (msg.succ_flag && !msg.succ)
        {
            _showErr(-1);
        }
    }

    /// <summary>查询到的物品（聊天里别人展示的）：弹出物品说明</summary>
    public void OnItmQuery(s2c_itm_query_res msg)
    {
        if (msg.res != 1 || msg.itm == null)
        {
            _showErr(msg.res);
            return;
        }
        // The queried item is wrapped in a fresh generic BagItem just for display and never enters
        // the bag.
        BagItem bi = BagItem.Create(BagItemType.Generic);
        bi.Init(msg.itm);
        UIToolTipManager.Instance.ShowPad(true, bi);
    }
    #endregion

    #region 地图掉落
    /// <summary>进地图时地图上已有的掉落</summary>
    public void InitDropItems(List<dropItem> dpitms)
    {
        // Cleared first, so both the dictionary and the spawned objects reflect only this list.
        ClearDropItems();
        foreach (dropItem d in dpitms)
        {
            if (d == null)
            {
                continue;
            }
            dropItems[d.dpid] = d;
            // Drops are still recorded when no DropItemManager exists; only the spawn is skipped.
            if (DropItemManager.Instance != null)
            {
                DropItemManager.Instance.Spawn(d);
            }
        }
    }

    public void ClearDropItems()
    {
        dropItems.Clear();
        if (DropItemManager.Instance != null)
        {
            DropItemManager.Instance.Dispos();
        }
    }
    #endregion

    /// <summary>得到货币（gld/gold 铜钱、yb 元宝、bndyb 绑元）</summary>
    private static void _addMoney(string name, uint val)
    {
        RoleInfo role = PlayerManager.characterInfo;
        // Names other than gld, gold, yb and bndyb are ignored.
        switch (name)
        {
            case "gld":
            case "gold":
                role.gold += val;
                break;
            case "yb":
                role.yb += val;
                break;
            case "bndyb":
                role.add_bndyb(val);
                break;
        }
    }

    /// <summary>背包界面里的临时仓库</summary>
    private static UIToolWareHouse _wareHouse()
    {
        BagPad bag = GUIManager.BagPanel;
        // The true argument makes the search include inactive children, so a hidden warehouse is
        // still found.
        return bag == null ? null : bag.GetComponentInChildren<UIToolWareHouse>(true);
    }

    private static void _showErr(int res)
    {
        _showTip(SystemManager.database.GetSystemErrorMsg(res));
    }

    private static void _showTip(string txt)
    {
        // Empty text, or no tooltip manager, shows nothing.
        if (!string.IsNullOrEmpty(txt) && UIToolTipManager.Instance != null)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(txt, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }
}
