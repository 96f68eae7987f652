/*
 * Holds the state behind the opening-server activity screen. RefreshActivityInfo rebuilds the open
 * list from client configs that pass NewActivityData.IsNeedGetInfo, keeps or resets the selection,
 * then calls OnGetAwdInfo. For an awdact selection, OnGetAwdInfo asks NewActivityData to recompute
 * the targets. This class does not compute targets or button state itself: it only stores what is
 * handed to refreshFirModeInfo and SetGetBtnEnable. A purchase sends c2s_get_ract with tp 17, and
 * the reply, routed through the constructor's registration, reloads that activity's
 * limited-purchase data.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 开服活动界面的数据：开放中的开服活动、当前选中的活动（_curSelectActId），
/// 选中的目标奖励活动（awdact）各目标的领取情况（NewActivityData._refershFirMode 算好后交来 refreshFirModeInfo），
/// 领奖按钮的状态（SetGetBtnEnable：0 灰，1 可领，2 已领）。活动数据到了（OnGetAwdInfo）、开放的活动变了（RefreshActivityInfo）时重算。
/// 限购活动的购买（_onEvtBack "buyShopAct"）：c2s_get_ract tp=17 ractid tid=道具 tpid，回包 s2c_get_ract_res tp=17 后重新要该活动的限购数据
/// </summary>
public class LGUINewKfActivityData
{
    /// <summary>
    /// The same tp value is used for the purchase request and for the reply registration, so both
    /// sides of a purchase meet here.
    /// </summary>
    public const int RACT_TP_BUY_SHOP = 17;

    /// <summary>
    /// Matched against each config's "id" field; it is 0 when no activity is open.
    /// </summary>
    public int _curSelectActId;
    protected readonly List<Variant> _openActs = new List<Variant>();
    protected List<first_mode> _firModeInfo = new List<first_mode>();
    protected int _getBtnState;
    protected int _getBtnTid;

    public LGUINewKfActivityData()
    {
        MessageDispatch.Dispatcher.Register<s2c_get_ract_res>(RACT_TP_BUY_SHOP, OnBuyShopActRes);
    }

    /// <summary>开放中的开服活动（客户端配置 {type,id,...}）</summary>
    public List<Variant> openActs
    {
        get { return _openActs; }
    }

    /// <summary>选中活动的各目标及能否领</summary>
    public List<first_mode> firModeInfo
    {
        get { return _firModeInfo; }
    }

    public int getBtnState
    {
        get { return _getBtnState; }
    }

    public int getBtnTid
    {
        get { return _getBtnTid; }
    }

    /// <summary>开服时间（秒）</summary>
    public long getServerTime()
    {
        return GameDataManager.activityData.firstracttmt;
    }

    /// <summary>开放的开服活动变了：重列开放中的活动，选中的不再开放时改选第一个</summary>
    public void RefreshActivityInfo()
    {
        NewActivityData act = GameDataManager.newActivityData;
        _openActs.Clear();
        Variant confs = act.getOpenKFActCliConf();
        // The null and array checks sit in the loop condition, so a missing or non-array config
        // leaves the list empty instead of throwing.
        for (int i = 0; confs != null && confs.isArr && i < confs._arr.Count; i++)
        {
            Variant cliconf = confs._arr[i];
            Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, cliconf["id"]._int);
            if (act.IsNeedGetInfo(cliconf["type"]._str, svrconf, cliconf))
            {
                _openActs.Add(cliconf);
            }
        }
        // The selection is kept while it is still open; otherwise the first open activity is
        // picked. Example: open ids [3, 5] with 7 selected gives 3, and with no open activities it
        // gives 0.
        if (_find(_openActs, _curSelectActId) == null)
        {
            _curSelectActId = _openActs.Count > 0 ? _openActs[0]["id"]._int : 0;
        }
        OnGetAwdInfo();
    }

    /// <summary>活动数据到了：重算选中的目标奖励活动的各目标</summary>
    public void OnGetAwdInfo()
    {
        NewActivityData act = GameDataManager.newActivityData;
        Variant cliconf = _find(_openActs, _curSelectActId);
        // Non-awdact selections return early without clearing _firModeInfo or the button state, so
        // earlier values remain.
        if (cliconf == null || cliconf["type"]._str != act.TYPE_AWDACT)
        {
            return;
        }
        Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(act.TYPE_AWDACT, _curSelectActId);
        if (svrconf == null || !svrconf.ContainsKey("target"))
        {
            return;
        }
        act._refershFirMode(act.GetAwdActInfo((uint)_curSelectActId), act.TYPE_AWDACT, _curSelectActId);
    }

    public void refreshFirModeInfo(List<first_mode> info)
    {
        // A null list is replaced by an empty one, so firModeInfo never returns null.
        _firModeInfo = info ?? new List<first_mode>();
    }

    public void SetGetBtnEnable(int btnState, int tid)
    {
        _getBtnState = btnState;
        _getBtnTid = tid;
    }

    /// <summary>界面上的操作：buyShopAct 为买选中的限购活动的第 par 个道具，left 为还能买的个数</summary>
    public void _onEvtBack(string evt, string par, int left)
    {
        // Nothing is sent unless the event is a purchase, at least one item is left, and the
        // selected activity has a shopping config.
        if (evt != "buyShopAct" || left <= 0 || LoadConfigManager.svrGeneralConfig.GetShoppingActConf(_curSelectActId) == null)
        {
            return;
        }
        // par is parsed as an integer index; a tpid of 0 or less means there is nothing to buy.
        int tpid = GameDataManager.newActivityData.getCurBuyTpid(par.ToInt(), (uint)_curSelectActId);
        if (tpid <= 0)
        {
            return;
        }
        c2s_get_ract msg = new c2s_get_ract();
        msg.tp = RACT_TP_BUY_SHOP;
        msg.ractid = (uint)_curSelectActId;
        msg.tid = (uint)tpid;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnBuyShopActRes(s2c_get_ract_res msg)
    {
        // Reloads the data for the activity id in the reply, which can differ from the current
        // selection.
        GameDataManager.newActivityData.GetShoppingData(msg.ractid);
    }

    private static Variant _find(List<Variant> acts, int id)
    {
        // Linear scan that returns the first config whose id matches, or null.
        for (int i = 0; i < acts.Count; i++)
        {
            if (acts[i]["id"]._int == id)
            {
                return acts[i];
            }
        }
        return null;
    }
}
