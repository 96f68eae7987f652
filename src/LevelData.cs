/*
 * Tracks the client's view of dungeon levels from the server messages registered in the
 * constructor: the current level, known instances, daily and bought counts, tower progress and
 * clan territory. Entering first reuses a known instance from _lvls; otherwise it sends a
 * check-in. The check-in or create reply then sends the actual enter request, and the enter reply
 * sets _cur_level. _cur_level gates kill counting, side info and the leave handling. Several
 * handlers change the stored server objects in place, UI panels are called only when they exist,
 * and count getters fall back to the level config when the server has sent nothing.
 */
using System;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 副本（关卡 level）数据：进入/离开副本、当前所在副本、各副本今天的剩余次数和购买次数、
/// 副本共享次数、爬塔（章节）进度、帮派领地。
/// 进入副本：c2s_check_in_lvl -> s2c_check_in_lvl_res（或队长创建后 s2c_create_lvl_res）-> c2s_enter_lvl -> s2c_enter_lvl_res；
/// 离开：c2s_leave_lvl -> s2c_leave_lvl。消息类在 NetSocket/Request/msg_level.cs。
/// </summary>
public class LevelData
{
    /// <summary>当前所在副本的进入信息，不在副本中为null</summary>
    public s2c_enter_lvl_res _cur_level;

    /// <summary>自己/队伍已开的副本实例（s2c_get_associate_lvls_res）</summary>
    protected List<msg_lvls> _lvls = new List<msg_lvls>();
    /// <summary>
    /// Replaced together with _lvls by each associate-levels reply, and set to an empty list when
    /// the reply has none.
    /// </summary>
    protected List<msg_entercds> _entercds = new List<msg_entercds>();
    /// <summary>副本id -> 今天的次数、最好成绩等</summary>
    protected Dictionary<uint, msg_lvls_info> _lvlInfo = new Dictionary<uint, msg_lvls_info>();
    /// <summary>副本id -> 今天已购买的次数</summary>
    protected Dictionary<uint, uint> _buyCnt = new Dictionary<uint, uint>();
    /// <summary>进过的副本</summary>
    protected List<uint> _entered = new List<uint>();
    /// <summary>副本共享次数（按共享类型）</summary>
    protected Dictionary<uint, msg_lvlshare> _lvlShare = new Dictionary<uint, msg_lvlshare>();
    /// <summary>爬塔章节进度</summary>
    protected s2c_get_lvlmis_res _lvlmis;
    /// <summary>本副本里各怪物的击杀数</summary>
    protected Dictionary<uint, int> _vkm = new Dictionary<uint, int>();
    /// <summary>最近一次副本结束与领到的奖励</summary>
    protected s2c_lvl_fin _lastFin;
    /// <summary>
    /// Set only by a prize reply and reset to null by each enter reply, so GetPrize reflects the
    /// current run.
    /// </summary>
    protected Variant _prize;
    /// <summary>帮派领地 -> 所属帮派，领地 -> 申请攻打的帮派</summary>
    protected Dictionary<uint, uint> _clteOwner = new Dictionary<uint, uint>();
    /// <summary>
    /// Territory id to the clans that asked to attack it. It is filled only by getWarReqChunk
    /// replies and read by is_city_war.
    /// </summary>
    protected Dictionary<uint, List<uint>> _clteReqs = new Dictionary<uint, List<uint>>();
    /// <summary>
    /// At most one pending callback per territory id: a second request for the same territory
    /// replaces the first callback before any reply arrives.
    /// </summary>
    protected Dictionary<uint, Action<s2c_clanter_res>> _clteCallback = new Dictionary<uint, Action<s2c_clanter_res>>();

    public LevelData()
    {
        MessageDispatch.Dispatcher.Register<s2c_check_in_lvl_res>(OnCheckInLvlRes);
        MessageDispatch.Dispatcher.Register<s2c_create_lvl_res>(OnCreateLvlRes);
        MessageDispatch.Dispatcher.Register<s2c_enter_lvl_res>(OnEnterLvlRes);
        MessageDispatch.Dispatcher.Register<s2c_get_associate_lvls_res>(OnGetAssociateLvlsRes);
        MessageDispatch.Dispatcher.Register<s2c_get_lvl_info_res>(OnGetLvlInfoRes);
        MessageDispatch.Dispatcher.Register<s2c_lvl_fin>(OnLvlFin);
        MessageDispatch.Dispatcher.Register<s2c_lvl_get_prize_res>(OnLvlGetPrizeRes);
        MessageDispatch.Dispatcher.Register<s2c_lvl_side_info>(OnLvlSideInfo);
        MessageDispatch.Dispatcher.Register<s2c_close_lvl_res>(OnCloseLvlRes);
        MessageDispatch.Dispatcher.Register<s2c_lvl_km>(OnLvlKm);
        MessageDispatch.Dispatcher.Register<s2c_leave_lvl>(OnLeaveLvl);
        MessageDispatch.Dispatcher.Register<s2c_err_msg>(OnErrMsg);
        MessageDispatch.Dispatcher.Register<s2c_lvl_err_msg>(OnLvlErrMsg);
        MessageDispatch.Dispatcher.Register<s2c_get_lvlmis_res>(OnGetLvlmisRes);
        MessageDispatch.Dispatcher.Register<s2c_lvlmis_changed>(OnLvlmisChanged);
        MessageDispatch.Dispatcher.Register<s2c_clanter_res>(OnClanterRes);
    }

    #region 当前副本

    /// <summary>
    /// Depends only on _cur_level, which is set by an enter reply and cleared by a leave reply;
    /// sending a leave request does not change it.
    /// </summary>
    public bool in_level
    {
        get { return _cur_level != null; }
    }

    /// <summary>当前副本id，不在副本中为0</summary>
    public uint Curltpid
    {
        get { return _cur_level == null ? 0u : _cur_level.ltpid; }
    }

    public int current_lvl
    {
        get { return (int)Curltpid; }
    }

    public uint current_diff
    {
        get { return _cur_level == null ? 0u : _cur_level.diff_lvl; }
    }

    public s2c_enter_lvl_res get_curr_lvl_info()
    {
        return _cur_level;
    }

    /// <summary>当前副本的配置，不在副本中为null</summary>
    public Variant get_curr_lvl_conf()
    {
        return _cur_level == null ? null : LoadConfigManager.svrLevelConfig.get_level_data(_cur_level.ltpid);
    }

    /// <summary>在战斗服（跨服）的副本里</summary>
    public bool IsInBattleSrvLvl()
    {
        // bslvl may be absent, and an absent value counts as not being in a battle-server level.
        return _cur_level != null && _cur_level.bslvl != null && _cur_level.bslvl._bool;
    }

    #endregion

    #region 进入与离开

    /// <summary>
    /// 进入副本 ltpid：已有这个副本的实例时直接进入，否则请求进入（服务器检查次数、消耗后开副本）。
    /// team 为随队伍（房间）一起进入，cost_tp 为消耗方式，buy_enter_lvl 为花钱买次数进入，rank 为排名，mapid 为指定地图
    /// </summary>
    public void enter_scritp(uint ltpid, uint npcid = 0, int diff = 1, bool team = false, int cost_tp = 0, bool buy_enter_lvl = false, int rank = -1, uint mapid = 0)
    {
        // While already in a level, no request is sent; the localized message is shown instead.
        if (in_level)
        {
            _showErrStr("common", "lvltrans");
            return;
        }
        // A known instance skips the server check and enters it directly by llid.
        msg_lvls lvl = get_lvl_llid(ltpid);
        if (lvl != null)
        {
            _enter(lvl.llid);
            return;
        }
        c2s_check_in_lvl msg = new c2s_check_in_lvl();
        msg.ltpid = ltpid;
        msg.npcid = npcid;
        // Difficulty is clamped to at least 1, so 0 or -3 is sent as 1.
        msg.diff_lvl = (uint)Math.Max(diff, 1);
        msg.team = team;
        msg.cost_tp = cost_tp;
        msg.buy_enter_lvl = buy_enter_lvl;
        msg.rank = rank;
        msg.mapid = mapid;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void leave_lvl()
    {
        NetworkManager.ClientHandle.Send(new c2s_leave_lvl());
    }

    /// <summary>退出副本（副本引导面板上的退出按钮确认后）</summary>
    public void OutLevel()
    {
        // Only sends the request; the level state is cleared later, when s2c_leave_lvl arrives.
        leave_lvl();
    }

    protected void _enter(uint llid)
    {
        c2s_enter_lvl msg = new c2s_enter_lvl();
        msg.llid = llid;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnCheckInLvlRes(s2c_check_in_lvl_res data)
    {
        // Enters only when the server returned an instance and match is false. A zero llid or a
        // match result sends nothing here.
        if (data.llid > 0 && !data.match)
        {
            _enter((uint)data.llid);
        }
    }

    /// <summary>副本开好了（自己或队长开的）：记下实例并进入</summary>
    public void OnCreateLvlRes(s2c_create_lvl_res data)
    {
        msg_lvls lvl = new msg_lvls();
        lvl.llid = (uint)data.llid;
        lvl.ltpid = data.ltpid;
        lvl.diff_lvl = (uint)data.diff_lvl;
        lvl.cost_tp = (uint)Math.Max(data.cost_tp, 0);
        // Drops any older instance of the same level, so get_lvl_llid finds this new one.
        _lvls.RemoveAll(l => l.ltpid == lvl.ltpid);
        _lvls.Add(lvl);
        // When already inside a level, the instance is only recorded; a later enter_scritp call
        // can then reuse it.
        if (!in_level)
        {
            _enter(lvl.llid);
        }
    }

    public void OnEnterLvlRes(s2c_enter_lvl_res data)
    {
        // Resets the per-run state, so the finish result, prize and kill counts from a previous
        // level do not leak into this one.
        _cur_level = data;
        _lastFin = null;
        _prize = null;
        _vkm.Clear();
        // Keeps _entered free of duplicates.
        if (!_entered.Contains(data.ltpid))
        {
            _entered.Add(data.ltpid);
        }
        Variant conf = LoadConfigManager.svrLevelConfig.get_level_data(data.ltpid);
        if (conf != null && GUIManager.CopyGuidePanel != null)
        {
            GUIManager.CopyGuidePanel.OnEnterLevel(conf, data);
        }
    }

    public void OnLeaveLvl(s2c_leave_lvl data)
    {
        // The config and finish flag are read before _cur_level is cleared, because
        // get_curr_lvl_conf returns null once it is null. isFin is true only if a finish message
        // arrived after the last enter.
        Variant conf = get_curr_lvl_conf();
        bool isFin = _lastFin != null;
        _cur_level = null;
        _vkm.Clear();
        if (GUIManager.CopyGuidePanel != null)
        {
            GUIManager.CopyGuidePanel.OnLeaveLevel(conf, isFin);
        }
    }

    /// <summary>副本结束：显示胜负</summary>
    public void OnLvlFin(s2c_lvl_fin data)
    {
        _lastFin = data;
        // self_win, when present, takes precedence over real_win.
        bool win = data.self_win != null ? data.self_win._bool : data.real_win;
        if (GUIManager.CopyEndPanel != null)
        {
            GUIManager.CopyEndPanel.isdead = !win;
            GUIManager.CopyEndPanel.ShowPad(true);
        }
        // Requests all level counts again, since finishing a run can change them.
        get_ply_lvlinfo();
    }

    public void OnCloseLvlRes(s2c_close_lvl_res data)
    {
        _lvls.RemoveAll(l => l.llid == data.llid);
    }

    /// <summary>队伍变了：队伍的副本实例随之变，重新要</summary>
    public void on_ply_teamid_chang()
    {
        // Type 2 asks for the team's instances, and reset drops the old list first so instances
        // from the previous team cannot be reused.
        get_associate_lvls(2, true);
    }

    #endregion

    #region 副本中

    /// <summary>副本里杀了怪（或阵营得分）</summary>
    public void OnLvlKm(s2c_lvl_km data)
    {
        // Kill messages that arrive outside a level are ignored.
        if (_cur_level == null)
        {
            return;
        }
        // -9999999 marks a part that is absent. A message may carry a kill, a side score, or both.
        if (data.mid != -9999999)
        {
            uint mid = (uint)data.mid;
            int cnt;
            // For an unseen monster, TryGetValue leaves cnt at 0, so the first kill stores 1.
            _vkm.TryGetValue(mid, out cnt);
            _vkm[mid] = cnt + 1;
            _subLeft(mid);
            if (GUIManager.CopyGuidePanel != null)
            {
                GUIManager.CopyGuidePanel.LevelKill();
                GUIManager.CopyGuidePanel.RefreshVkmData();
            }
        }
        if (data.pt != -9999999)
        {
            if (_cur_level.sidept == null)
            {
                _cur_level.sidept = new List<msg_level_sidept>();
            }
            // Side scores are updated in place on the current enter data. A missing side is
            // created, and pt is overwritten, not added.
            msg_level_sidept side = _cur_level.sidept.Find(s => s.sideid == data.sideid);
            if (side == null)
            {
                side = new msg_level_sidept();
                side.sideid = data.sideid;
                _cur_level.sidept.Add(side);
            }
            side.pt = (uint)data.pt;
        }
    }

    public void OnLvlSideInfo(s2c_lvl_side_info data)
    {
        if (_cur_level == null)
        {
            return;
        }
        // Each field is replaced only when present, so a partial update keeps the other values.
        if (data.sideclan != null)
        {
            _cur_level.sideclan = data.sideclan;
        }
        if (data.kumiteply != null)
        {
            _cur_level.kumiteply = data.kumiteply;
        }
        if (data.round_change != null)
        {
            _cur_level.cur_round = (int)data.round_change.cur_round;
            _cur_level.round_tm = data.round_change.round_tm;
            if (GUIManager.CopyGuidePanel != null)
            {
                GUIManager.CopyGuidePanel.OnLevelRoundChange(data.round_change);
            }
        }
    }

    /// <summary>要统计击杀数的怪物</summary>
    public void addVkmKillMonData(uint mid)
    {
        // Adds the monster with a count of 0 without touching an existing count. Entries added
        // before an enter reply are lost, because OnEnterLvlRes clears _vkm.
        if (!_vkm.ContainsKey(mid))
        {
            _vkm[mid] = 0;
        }
    }

    public int get_vkm_kill_num(uint mid)
    {
        int cnt;
        return _vkm.TryGetValue(mid, out cnt) ? cnt : 0;
    }

    public void OnLvlGetPrizeRes(s2c_lvl_get_prize_res data)
    {
        // Stores the reward as key/value pairs, overwriting any earlier prize from the same run.
        _prize = APP.createGroup("cid", data.cid, "tpid", data.tpid, "ltpid", data.ltpid, "cnt", data.cnt);
    }

    /// <summary>本次副本领到的奖励 {cid,tpid,ltpid,cnt}，没有时为null</summary>
    public Variant GetPrize()
    {
        return _prize;
    }

    /// <summary>奖励的条件检查</summary>
    public bool _checkAwdAtt(Variant attchk)
    {
        return checks.is_attchk(attchk, PlayerManager.characterInfo);
    }

    public void OnErrMsg(s2c_err_msg data)
    {
        // The numeric result becomes the key in the clientError text group. A key with no text
        // shows nothing.
        _showErrStr("clientError", data.res.ToString());
    }

    public void OnLvlErrMsg(s2c_lvl_err_msg data)
    {
        _showErrStr("clientError", data.res.ToString());
    }

    #endregion

    #region 副本次数

    /// <summary>要自己（tp=0）或队伍（tp=2）已开的副本实例；reset 为先丢掉已记下的</summary>
    public void get_associate_lvls(int tp, bool reset = false)
    {
        if (reset)
        {
            _lvls.Clear();
        }
        c2s_get_associate_lvls msg = new c2s_get_associate_lvls();
        msg.tp = (uint)tp;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>要全部副本今天的次数等信息</summary>
    public void get_ply_lvlinfo()
    {
        c2s_get_lvl_info msg = new c2s_get_lvl_info();
        // ltpid 0 asks for every level, and a reply with 0 makes OnGetLvlInfoRes clear its caches
        // first.
        msg.ltpid = 0;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnGetAssociateLvlsRes(s2c_get_associate_lvls_res data)
    {
        // Replaces both lists wholesale; null lists become empty.
        _lvls = data.lvls ?? new List<msg_lvls>();
        _entercds = data.entercds ?? new List<msg_entercds>();
    }

    /// <summary>副本信息：ltpid 为0时是全部，否则只是这一个副本的</summary>
    public void OnGetLvlInfoRes(s2c_get_lvl_info_res data)
    {
        // A full reply rebuilds the caches from scratch. A single-level reply merges, so a reply
        // for ltpid 12 updates only entry 12 and keeps the rest.
        if (data.ltpid == 0)
        {
            _lvlInfo.Clear();
            _buyCnt.Clear();
            _entered.Clear();
        }
        if (data.lvls != null)
        {
            foreach (msg_lvls_info info in data.lvls)
            {
                _lvlInfo[info.ltpid] = info;
            }
        }
        if (data.buy_lvls != null)
        {
            foreach (msg_buy_lvls buy in data.buy_lvls)
            {
                _buyCnt[buy.ltpid] = buy.buy_cnt;
            }
        }
        if (data.entered != null)
        {
            foreach (uint ltpid in data.entered)
            {
                if (!_entered.Contains(ltpid))
                {
                    _entered.Add(ltpid);
                }
            }
        }
        // Missions are told about count changes after every reply, full or partial.
        if (PlayerManager.Instance != null && PlayerManager.Instance.mission != null)
        {
            PlayerManager.Instance.mission.onLevelCntChange();
        }
    }

    /// <summary>自己/队伍已开的这个副本的实例，没有时为null</summary>
    public msg_lvls get_lvl_llid(uint ltpid)
    {
        return _lvls.Find(l => l.ltpid == ltpid);
    }

    public bool has_enter_lvl(int ltpid)
    {
        return _entered.Contains((uint)ltpid);
    }

    /// <summary>今天还能免费进的次数；服务器没给时按配置的每日次数（dalyrep），不限次数的副本为 -1</summary>
    public int get_lvl_residue_cnt(uint ltpid)
    {
        msg_lvls_info info;
        // A cntleft of -9999999 is not used. Example: with dalyrep 3 the result is 3, and without
        // a positive dalyrep it is -1.
        if (_lvlInfo.TryGetValue(ltpid, out info) && info.cntleft != -9999999)
        {
            return info.cntleft;
        }
        Variant conf = LoadConfigManager.svrLevelConfig.get_level_data(ltpid);
        if (conf != null && conf.ContainsKey("dalyrep") && conf["dalyrep"]._int > 0)
        {
            return conf["dalyrep"]._int;
        }
        return -1;
    }

    /// <summary>今天还能购买的次数：配置的可购买次数（VIP 另加）减去已买的</summary>
    public int GetCanBuyCnt(uint ltpid)
    {
        Variant conf = LoadConfigManager.svrLevelConfig.get_level_data(ltpid);
        // Only the first element of canbuy_enter_lvl_conf is read.
        if (conf == null || !conf.ContainsKey("canbuy_enter_lvl_conf") || conf["canbuy_enter_lvl_conf"][0] == null)
        {
            return 0;
        }
        Variant buy = conf["canbuy_enter_lvl_conf"][0];
        int total = buy["buycnt"]._int;
        if (PlayerManager.characterInfo.vip > 0 && buy.ContainsKey("vipbuycnt"))
        {
            total += buy["vipbuycnt"]._int;
        }
        uint bought;
        _buyCnt.TryGetValue(ltpid, out bought);
        // Never below 0. Example: buycnt 2 plus vipbuycnt 1 for a VIP who bought 4 gives max(3 -
        // 4, 0) = 0.
        return Math.Max(total - (int)bought, 0);
    }

    public void SetLvlShare(List<msg_lvlshare> shares)
    {
        if (shares == null)
        {
            return;
        }
        foreach (msg_lvlshare share in shares)
        {
            // Keyed by share type: later entries replace earlier ones, and types not in the list
            // are kept.
            _lvlShare[share.tp] = share;
        }
    }

    public msg_lvlshare GetLvlShareByTp(uint tp)
    {
        msg_lvlshare share;
        return _lvlShare.TryGetValue(tp, out share) ? share : null;
    }

    /// <summary>副本某难度通关可得的物品：各地图 awdfin.itm 的 [{id,cnt}]</summary>
    public Variant GetItems(uint ltpid, int lv)
    {
        Variant ret = new Variant();
        ret.setToArray();
        Variant conf = LoadConfigManager.svrLevelConfig.get_level_data(ltpid);
        // lv indexes diff_lvl directly. Items from all maps are appended in map order, and
        // duplicates are not merged.
        if (conf == null || !conf.ContainsKey("diff_lvl") || conf["diff_lvl"][lv] == null)
        {
            return ret;
        }
        Variant diff = conf["diff_lvl"][lv];
        if (!diff.ContainsKey("map"))
        {
            return ret;
        }
        foreach (Variant map in diff["map"]._arr)
        {
            if (map == null || !map.ContainsKey("awdfin") || !map["awdfin"].ContainsKey("itm"))
            {
                continue;
            }
            foreach (Variant itm in map["awdfin"]["itm"]._arr)
            {
                ret.pushBack(itm);
            }
        }
        return ret;
    }

    #endregion

    #region 爬塔

    /// <summary>爬塔章节进度，服务器还没给时为null</summary>
    public s2c_get_lvlmis_res get_lvlmis_data()
    {
        return _lvlmis;
    }

    public void OnGetLvlmisRes(s2c_get_lvlmis_res data)
    {
        _lvlmis = data;
    }

    /// <summary>一关的进度/领奖状态变了</summary>
    public void OnLvlmisChanged(s2c_lvlmis_changed data)
    {
        // Changes that arrive before the full progress reply are dropped.
        if (_lvlmis == null)
        {
            return;
        }
        // Upserts the prize state for this stage.
        s2c_get_lvlmis_res.prizesC prize = _lvlmis.prizes.Find(p => p.lmisid == data.lmisid);
        if (prize == null)
        {
            prize = new s2c_get_lvlmis_res.prizesC();
            prize.lmisid = data.lmisid;
            _lvlmis.prizes.Add(prize);
        }
        prize.prize = data.prize;
        // The line comes from the config for this stage id.
        uint line = (uint)LoadConfigManager.svrLevelConfig.GetlvlmisLine(data.lmisid);
        s2c_get_lvlmis_res.mislineC ml = _lvlmis.misline.Find(m => m.lineid == line);
        if (ml == null)
        {
            ml = new s2c_get_lvlmis_res.mislineC();
            ml.lineid = line;
            _lvlmis.misline.Add(ml);
        }
        // Progress on a line only moves forward: an older stage id does not lower lmisid.
        if (data.lmisid > ml.lmisid)
        {
            ml.lmisid = data.lmisid;
        }
        if (PlayerManager.Instance != null && PlayerManager.Instance.mission != null)
        {
            PlayerManager.Instance.mission.onLevelCntChange();
        }
    }

    #endregion

    #region 帮派领地

    /// <summary>要各领地的所属</summary>
    public void GetTerritory()
    {
        c2s_clanter msg = new c2s_clanter();
        msg.tp = (uint)SLTER.getGHsBase;
        msg.clteid = 0;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>要领地 clteid 的信息，回来时调 back</summary>
    public void GetClanTerrInfo(uint clteid, Action<s2c_clanter_res> back)
    {
        // The callback is stored before sending, so the reply can find it.
        _clteCallback[clteid] = back;
        c2s_clanter msg = new c2s_clanter();
        msg.tp = (uint)SLTER.getGHsBase;
        msg.clteid = clteid;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void OnClanterRes(s2c_clanter_res data)
    {
        // entry and getGHsBase replies update the owner, and getWarReqChunk replies update the
        // request list. The callback below runs for any reply type with a matching territory id.
        if (data.tp == (uint)SLTER.entry || data.tp == (uint)SLTER.getGHsBase)
        {
            _clteOwner[data.clteid] = data.clanid;
        }
        else if (data.tp == (uint)SLTER.getWarReqChunk)
        {
            _clteReqs[data.clteid] = data.war_reqs ?? new List<uint>();
        }
        Action<s2c_clanter_res> back;
        if (_clteCallback.TryGetValue(data.clteid, out back))
        {
            // Removed before it is invoked, so each callback runs at most once.
            _clteCallback.Remove(data.clteid);
            if (back != null)
            {
                back(data);
            }
        }
    }

    /// <summary>领地的所属帮派，没有时为0</summary>
    public uint IsClanHasClte(uint clteid)
    {
        uint clanid;
        return _clteOwner.TryGetValue(clteid, out clanid) ? clanid : 0u;
    }

    /// <summary>领地战副本：自己的帮派占有这块领地或申请了攻打它</summary>
    public bool is_city_war(uint clteid, uint ltpid)
    {
        // A clanid of 0 means no clan, so the result is always false.
        uint clanid = PlayerManager.characterInfo.clanid;
        if (clanid == 0)
        {
            return false;
        }
        if (IsClanHasClte(clteid) == clanid)
        {
            return true;
        }
        List<uint> reqs;
        return _clteReqs.TryGetValue(clteid, out reqs) && reqs.Contains(clanid);
    }

    #endregion

    /// <summary>本副本剩余怪物数减一</summary>
    protected void _subLeft(uint mid)
    {
        // Nothing to decrement when the level has no monster list.
        if (_cur_level.km == null)
        {
            return;
        }
        msg_level_km km = _cur_level.km.Find(k => k.mid == mid);
        // The remaining count stops at 0; kills of monsters not in the list change nothing here.
        if (km != null && km.cntleft > 0)
        {
            km.cntleft--;
        }
    }

    protected void _showErrStr(string group, string key)
    {
        // Missing or empty text shows no tip.
        string msg = SystemManager.database.GetLanguagePark(group, key);
        if (!string.IsNullOrEmpty(msg))
        {
            UIToolTipManager.Instance.ShowPopTipMessage(msg, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }
}
