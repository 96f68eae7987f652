/*
 * Holds the investment status that player messages hand in, and the server state of recharge-card
 * activities. initCardData requests the month, level-up and week investment info. It also sends
 * one c2s_get_ract per open daily or cumulative card activity that needs info. Each reply is
 * stored by ractid in _cardActs and passed on to the activity data for award counts. The card
 * getters rebuild their tiers from the server config's target list on every call, so before a
 * reply arrives they show zero charged and no claimed tier.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 卡与投资：
/// 升级投资、周投资的状态由 PlayerFunData 收到 s2c_ply_msg tp=13 时交来（RefreshUplvlInvest、OnGetUplvlInvestBack、RefreshTouziState）；
/// 充值卡活动（客户端活动表 kfact/hfact/act1 里 type 为 card_DAYGET 每日充值、card_CUMGET 累计充值的活动）：
/// 向服务器要活动期间的充值数与已领的档（c2s_get_ract tp=18 ractid），回包 s2c_get_ract_res tp=18：
/// charge_yb 为充值的元宝数，gotawd 为已领的档（tid）。各档为 svr_general act 表该活动的 target（{tid,tcyb}），
/// 按钮状态 btn_state：0 充值未达到，1 可领，2 已领
/// </summary>
public class CardData
{
    public const int RACT_TP_CARD = 18;

    /// <summary>充值卡活动 ractid -> 服务器的回包</summary>
    protected readonly Dictionary<uint, s2c_get_ract_res> _cardActs = new Dictionary<uint, s2c_get_ract_res>();
    protected s2c_ply_msg _uplvlInvest;
    protected s2c_ply_msg _weekInvest;

    public CardData()
    {
        // Registers the reply handler under RACT_TP_CARD, the same tp that _requestCardActs puts
        // in each request.
        MessageDispatch.Dispatcher.Register<s2c_get_ract_res>(RACT_TP_CARD, OnCardActRes);
    }

    /// <summary>升级投资的状态（各等级未返还的绑定元宝）</summary>
    public s2c_ply_msg uplvlInvest
    {
        get { return _uplvlInvest; }
    }

    /// <summary>周投资的状态（开始时间、已返还的天）</summary>
    public s2c_ply_msg weekInvest
    {
        get { return _weekInvest; }
    }

    /// <summary>进游戏时：要各投资的状态与开放中的充值卡活动的数据</summary>
    public void initCardData()
    {
        PlayerFunData fun = GameDataManager.playerFunData;
        fun.GetMonthInvestInfo();
        fun.GetUplvlInvestInfo();
        fun.GetWeekInfo();
        NewActivityData act = GameDataManager.newActivityData;
        _requestCardActs(act.getOpenKFActCliConf());
        _requestCardActs(act.getOpenHFActCliConf());
        _requestCardActs(act.getOpenAct1CliConf());
    }

    public void OnCardActRes(s2c_get_ract_res msg)
    {
        // A later reply for the same ractid replaces the earlier one.
        _cardActs[msg.ractid] = msg;
        NewActivityData act = GameDataManager.newActivityData;
        act.setHfAwdActCnt(msg);
        act.setActAwdActCnt(msg, act.getOpenAct1CliConf());
    }

    public List<msg_cards> getHfDayCards()
    {
        return _cards(GameDataManager.newActivityData.getOpenHFActCliConf(), GameDataManager.newActivityData.TYPE_CARDDAY);
    }

    public List<msg_cards> getHfCumCards()
    {
        return _cards(GameDataManager.newActivityData.getOpenHFActCliConf(), GameDataManager.newActivityData.TYPE_CARDCUM);
    }

    public List<msg_cards> getComDayCards()
    {
        return _cards(GameDataManager.newActivityData.getOpenAct1CliConf(), GameDataManager.newActivityData.TYPE_CARDDAY);
    }

    public List<msg_cards> getComCumCards()
    {
        return _cards(GameDataManager.newActivityData.getOpenAct1CliConf(), GameDataManager.newActivityData.TYPE_CARDCUM);
    }

    /// <summary>开服累计充值：充值数与各档（c_confSort 为可领的在前、已领的在后的显示顺序）；没有这个活动时为 null</summary>
    public _kf_charge_cumulate getDataKfchargeCumulate()
    {
        // Only the first cumulative-card activity among the open kf activities is used.
        Variant cliconf = _findAct(GameDataManager.newActivityData.getOpenKFActCliConf(), GameDataManager.newActivityData.TYPE_CARDCUM);
        if (cliconf == null)
        {
            return null;
        }
        // The activity id from the client list is also the key into _cardActs and the server
        // config lookup.
        uint ractid = cliconf["id"]._uint;
        s2c_get_ract_res info;
        _cardActs.TryGetValue(ractid, out info);
        _kf_charge_cumulate d = new _kf_charge_cumulate();
        // With no stored reply, the charged amount is 0.
        d.tcyb_kf = info == null ? 0 : info.charge_yb;
        d.cards = _makeCards(GameDataManager.newActivityData.TYPE_CARDCUM, ractid);
        // Sorts a copy, so cards keeps the config order. Example (state, tcyb): (2,100), (1,300),
        // (0,500), (1,200) sorts to 200, 300, 500, 100.
        d.c_confSort = new List<msg_cards>(d.cards);
        d.c_confSort.Sort((a, b) =>
        {
            int c = _sortKey(a.btn_state).CompareTo(_sortKey(b.btn_state));
            return c != 0 ? c : a.tcyb.CompareTo(b.tcyb);
        });
        return d;
    }

    /// <summary>升级投资的状态（tp=13 subtp=4）</summary>
    public void RefreshUplvlInvest(s2c_ply_msg msg)
    {
        _uplvlInvest = msg;
    }

    /// <summary>领了升级投资等级 lvl 的返还（tp=13 subtp=6）：这一级不再有未返还的，刷新提示</summary>
    public void OnGetUplvlInvestBack(s2c_ply_msg msg)
    {
        if (_uplvlInvest == null || _uplvlInvest.noretbndyb == null)
        {
            return;
        }
        for (int i = 0; i < _uplvlInvest.noretbndyb.Count; i++)
        {
            msg_noretbndyb n = _uplvlInvest.noretbndyb[i];
            // Every entry for that level is zeroed, not only the first.
            if (n != null && n.level == (uint)msg.lvl)
            {
                n.bndyb = 0;
            }
        }
        // The reminder is refreshed from the list that was just updated.
        GameDataManager.playerFunData.showUpLevelRemind(_uplvlInvest);
    }

    /// <summary>周投资的状态变了（tp=13 subtp=8、9、10）</summary>
    public void RefreshTouziState(s2c_ply_msg msg)
    {
        _weekInvest = msg;
    }

    private void _requestCardActs(Variant confs)
    {
        if (confs == null || !confs.isArr)
        {
            return;
        }
        NewActivityData act = GameDataManager.newActivityData;
        for (int i = 0; i < confs._arr.Count; i++)
        {
            Variant cliconf = confs._arr[i];
            string type = cliconf["type"]._str;
            // Activities of any other type are skipped and not requested.
            if (type != act.TYPE_CARDDAY && type != act.TYPE_CARDCUM)
            {
                continue;
            }
            Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(type, cliconf["id"]._int);
            // IsNeedGetInfo decides for each activity whether a request is sent.
            if (!act.IsNeedGetInfo(type, svrconf, cliconf))
            {
                continue;
            }
            c2s_get_ract msg = new c2s_get_ract();
            msg.tp = RACT_TP_CARD;
            msg.ractid = cliconf["id"]._uint;
            NetworkManager.ClientHandle.Send(msg);
        }
    }

    private static Variant _findAct(Variant confs, string type)
    {
        if (confs == null || !confs.isArr)
        {
            return null;
        }
        for (int i = 0; i < confs._arr.Count; i++)
        {
            if (confs._arr[i]["type"]._str == type)
            {
                return confs._arr[i];
            }
        }
        return null;
    }

    private List<msg_cards> _cards(Variant confs, string type)
    {
        Variant cliconf = _findAct(confs, type);
        if (cliconf == null)
        {
            // A missing activity gives an empty list rather than null.
            return new List<msg_cards>();
        }
        return _makeCards(type, cliconf["id"]._uint);
    }

    private List<msg_cards> _makeCards(string type, uint ractid)
    {
        List<msg_cards> ret = new List<msg_cards>();
        Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(type, (int)ractid);
        // No server config, or no target key in it, yields an empty list.
        if (svrconf == null || !svrconf.ContainsKey("target"))
        {
            return ret;
        }
        s2c_get_ract_res info;
        _cardActs.TryGetValue(ractid, out info);
        uint charged = info == null ? 0 : info.charge_yb;
        List<Variant> targets = svrconf["target"]._arr;
        for (int i = 0; i < targets.Count; i++)
        {
            msg_cards card = new msg_cards();
            card.funcpar = targets[i]["tid"]._uint;
            // funcpar and cardid both hold the tier's tid, once as a number and once as a string.
            card.cardid = targets[i]["tid"]._str;
            card.tcyb = targets[i]["tcyb"]._uint;
            // A tier whose tid is in gotawd is claimed, whatever the charged amount.
            if (info != null && info.gotawd != null && info.gotawd.Contains(card.funcpar))
            {
                card.btn_state = 2;
            }
            else
            {
                // With 300 charged, a tier at tcyb 300 is claimable (1) and one at 500 is
                // unreached (0).
                card.btn_state = charged >= card.tcyb ? 1 : 0;
            }
            ret.Add(card);
        }
        return ret;
    }

    /// <summary>显示顺序：可领、未达到、已领</summary>
    private static int _sortKey(int btn_state)
    {
        // Maps state 1 to 0, state 0 to 1, and every other state to 2.
        return btn_state == 1 ? 0 : (btn_state == 0 ? 1 : 2);
    }
}
