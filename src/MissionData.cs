/*
 * Tracks the player's missions on the client and derives each mission's state from server messages
 * and the server mission config. The constructor registers handlers that update three stores:
 * misacept (accepted missions with progress), _finished (done missions and repeats left) and
 * _lines (each line's current mission). Every handler ends with _refresh, which asks the mission
 * tracker to redraw. The query methods then combine these stores to answer whether a mission is
 * accepted, completable, done or acceptable. get_mis_state checks them in that order. Most lookups
 * read PlayerManager.characterInfo.camp, so a character must be loaded first.
 */
using System;
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 任务数据：已接的任务及其进度、已完成的任务、各任务线进行到的任务，
/// 由此算出可接的任务、任务是否已达成（可交）等。
/// 已接任务 misacept 以任务id为键：{misid, configdata: 任务配置, goal: 任务目标, data: 进度}，
/// 进度 data：{misid, km:[{monid,cnt}], colm:[{monid,cnt}], kp, pzkp, pzckp, fintm, cntleft, mis_skil}。
/// 服务器消息：接任务 s2c_accept_mis_res，交任务 s2c_comit_mis_res，进度 s2c_mis_data_modify，
/// 放弃 s2c_abord_mis_res，任务线 s2c_get_mis_line_state_res，已完成的任务 s2c_get_fined_mis_state_res。
/// </summary>
public class MissionData
{
    /// <summary>任务状态（get_mis_state）</summary>
    public const int MIS_STATE_NONE = 0;            //不能接
    public const int MIS_STATE_ACCEPTABLE = 1;      //可接
    public const int MIS_STATE_COMPLETE = 2;        //已接且目标已达成，可交
    public const int MIS_STATE_HAS_COMPLETE = 3;    //已交（完成）
    public const int MIS_STATE_ACCEPTED = 4;        //已接，进行中

    /// <summary>
    /// uint.MaxValue marks a progress field the server left unset. _setIf skips such values, so
    /// earlier progress is kept.
    /// </summary>
    private const uint NONE = 4294967295u;

    /// <summary>已接的任务：任务id -> {misid, configdata, goal, data}</summary>
    public Variant misacept;

    /// <summary>已完成的任务 -> 今天还能再做的次数</summary>
    protected Dictionary<uint, uint> _finished = new Dictionary<uint, uint>();
    /// <summary>任务线 -> 这条线当前的任务（0 表示这条线已做完）</summary>
    protected Dictionary<uint, uint> _lines = new Dictionary<uint, uint>();
    /// <summary>已接任务里要做的动作（operate 目标）-> {operate, misid, complete}</summary>
    protected Dictionary<string, Variant> _operates = new Dictionary<string, Variant>();
    /// <summary>攻略任务目标（mis_tar）是否完成</summary>
    protected Dictionary<uint, bool> _misTar = new Dictionary<uint, bool>();

    public MissionData()
    {
        misacept = new Variant();
        // Entries are stored under (int)misid and enumerated through _uintdct elsewhere in this
        // class.
        misacept.useIntDct();
        MessageDispatch.Dispatcher.Register<s2c_accept_mis_res>(OnAcceptMisRes);
        MessageDispatch.Dispatcher.Register<s2c_comit_mis_res>(OnComitMisRes);
        MessageDispatch.Dispatcher.Register<s2c_mis_data_modify>(OnMisDataModify);
        MessageDispatch.Dispatcher.Register<s2c_abord_mis_res>(OnAbordMisRes);
        MessageDispatch.Dispatcher.Register<s2c_get_mis_line_state_res>(OnMisLineState);
        MessageDispatch.Dispatcher.Register<s2c_get_fined_mis_state_res>(OnFinedMisState);
    }

    #region 消息

    public void OnAcceptMisRes(s2c_accept_mis_res data)
    {
        // Only res 1 is success. Any other code shows the clientError text for that code, if one
        // exists.
        if (data.res != 1 || data.mis == null)
        {
            _showErr(data.res);
            return;
        }
        _setAccepted(data.mis);
        _refresh(data.mis.misid);
    }

    public void OnComitMisRes(s2c_comit_mis_res data)
    {
        if (data.res != 1)
        {
            _showErr(data.res);
            return;
        }
        _removeAccepted(data.misid);
        // A cntleft of 0 makes _isAcceptable reject the mission until OnFinedMisState supplies a
        // repeat count.
        _finished[data.misid] = 0;
        PlayerManager.Instance.FinishMis(data.misid);
        if (data.achives != null)
        {
            for (int i = 0; i < data.achives.Count; i++)
            {
                PlayerManager.Instance.AddAchive(data.achives[i]);
            }
        }
        _refresh(0);
    }

    public void OnMisDataModify(s2c_mis_data_modify msg)
    {
        misacept m = msg.data;
        Variant accept = get_accept_mis_info(m.misid);
        if (accept == null)
        {
            return;
        }
        Variant data = accept["data"];
        // The same cnt goes to both the kill list and the collect list. Each list changes only
        // when its monster id is positive.
        if (m.monid > 0)
        {
            _setCnt(data, "km", m.monid, m.cnt);
        }
        if (m.colmid > 0)
        {
            _setCnt(data, "colm", m.colmid, m.cnt);
        }
        _setIf(data, "kp", m.kp);
        _setIf(data, "pzkp", m.pzkp);
        _setIf(data, "pzckp", m.pzckp);
        // 带“动作”目标的任务：服务器记下进度即动作已做
        foreach (Variant op in _operates.Values)
        {
            if (op["misid"]._uint == m.misid)
            {
                op["complete"] = true;
            }
        }
        _refresh(m.misid);
    }

    public void OnAbordMisRes(s2c_abord_mis_res data)
    {
        _removeAccepted(data.misid);
        _refresh(0);
    }

    public void OnMisLineState(s2c_get_mis_line_state_res data)
    {
        if (data.misline != null)
        {
            for (int i = 0; i < data.misline.Count; i++)
            {
                // A curmis of 0 means the line is finished, which is_mis_has_complete treats as
                // completing every mission on it.
                _lines[data.misline[i].lineid] = data.misline[i].curmis;
            }
        }
        _refresh(0);
    }

    public void OnFinedMisState(s2c_get_fined_mis_state_res data)
    {
        if (data.misfined != null)
        {
            for (int i = 0; i < data.misfined.Count; i++)
            {
                _finished[data.misfined[i].misid] = data.misfined[i].cntleft;
            }
        }
        if (data.unfined != null)
        {
            for (int i = 0; i < data.unfined.Count; i++)
            {
                // Removing the entry lets the mission count as not done again, unless its line
                // position still implies it is done.
                _finished.Remove(data.unfined[i]);
            }
        }
        _refresh(0);
    }

    #endregion

    #region 已接任务

    /// <summary>进游戏时的已接任务</summary>
    public void set_accepted_mis(List<misacept> list)
    {
        // Cleared before rebuilding, so a null list leaves no accepted missions and no operate
        // goals.
        misacept._uintdct.Clear();
        _operates.Clear();
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            _setAccepted(list[i]);
        }
    }

    /// <summary>每日重置后的已接任务</summary>
    public void ResetAcceptedMis(List<misacept> list)
    {
        set_accepted_mis(list);
        _refresh(0);
    }

    public Variant get_accept_mis_info(uint misid)
    {
        return misacept.ContainsKey((int)misid) ? misacept[(int)misid] : null;
    }

    public bool is_accepted_mis(uint misid)
    {
        return misacept.ContainsKey((int)misid);
    }

    /// <summary>放弃任务</summary>
    public void AbordMis(int misid)
    {
        c2s_abord_mis msg = new c2s_abord_mis();
        msg.misid = (uint)misid;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>已接的任务可以放弃（任务配置没有禁止放弃）</summary>
    public bool is_cant_abord_mis(int misid, Variant config)
    {
        if (!is_accepted_mis((uint)misid))
        {
            return false;
        }
        if (config == null)
        {
            config = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        }
        // Returns true only for an accepted mission whose config is missing or does not set
        // accept.noabord.
        return config == null || !_f(_f(config, "accept"), "noabord")._bool;
    }

    /// <summary>
    /// 日常任务（带 rmis）是否仍然有效：是分到的任务，或这种日常任务今天还能接；日常任务信息还没到时也算有效
    /// </summary>
    public bool is_can_accept_able_rmis(Variant configdata)
    {
        if (configdata == null || !configdata.ContainsKey("rmis"))
        {
            return true;
        }
        int rmis = configdata["rmis"]._int;
        // A mission without rmis passes. So does one whose daily-mission info has not arrived.
        // Otherwise it passes when it is the mission currently assigned for that rmis, or when
        // that rmis can still be taken today.
        if (GameDataManager.rmissionData.GetPlayerRmisInfo(rmis) == null)
        {
            return true;
        }
        return GameDataManager.rmissionData.GetPlayerRmisCurrQualMis((uint)rmis) == configdata["id"]._uint
            || GameDataManager.rmissionData.IsRmisCanAccept(rmis);
    }

    /// <summary>技能变了：技能类任务的进度跟着变，刷新追踪</summary>
    public void skillMisChange()
    {
        // Only the first accepted mission that has mis_skil progress is refreshed, then the loop
        // stops.
        foreach (Variant mis in misacept._uintdct.Values)
        {
            if (mis["data"].ContainsKey("mis_skil"))
            {
                _refresh(mis["misid"]._uint);
                return;
            }
        }
    }

    #endregion

    #region 完成与状态

    /// <summary>任务已交过（完成）</summary>
    public bool is_mis_has_complete(uint misid)
    {
        if (misid == 0)
        {
            return false;
        }
        // Any entry counts as done, even one that still has repeats left.
        if (_finished.ContainsKey(misid))
        {
            return true;
        }
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        uint cur;
        if (conf == null || !_lines.TryGetValue(_f(conf, "misline")._uint, out cur))
        {
            return false;
        }
        if (cur == 0)
        {
            // 这条线已做完
            return true;
        }
        // 是这条线当前任务的前置（沿 premis 往前）
        HashSet<uint> seen = new HashSet<uint>();
        // Walks back along premis links from the line's current mission. For example, with current
        // 103 and links 103→102→101→0, asking about 101 returns true, while asking about 103
        // returns false. The seen set stops the walk if the links form a cycle.
        uint pre = _premis(cur);
        while (pre != 0 && seen.Add(pre))
        {
            if (pre == misid)
            {
                return true;
            }
            pre = _premis(pre);
        }
        return false;
    }

    /// <summary>已接的任务目标全部达成（可以交）</summary>
    public bool is_mis_complete(uint misid)
    {
        Variant accept = get_accept_mis_info(misid);
        if (accept == null)
        {
            return false;
        }
        Variant goal = accept["goal"];
        Variant data = accept["data"];
        // get_mission_goal returns an empty Variant when there is no goal. Such a mission passes
        // every check below and is completable.
        if (goal == null)
        {
            return true;
        }
        RoleInfo role = PlayerManager.characterInfo;
        // fintm is in seconds, so the server time in milliseconds is divided by 1000 before
        // comparing.
        if (goal.ContainsKey("tm") && data.ContainsKey("fintm") && data["fintm"]._int64 <= NetSocket.Connection.cur_server_ms_tm / 1000)
        {
            // 限时任务已超时
            return false;
        }
        if (goal.ContainsKey("kilmon"))
        {
            foreach (Variant km in goal["kilmon"]._arr)
            {
                // A monster with no progress entry counts as 0 killed.
                if (_getCnt(data, "km", km["monid"]._uint) < km["cnt"]._uint)
                {
                    return false;
                }
            }
        }
        if (goal.ContainsKey("colmon"))
        {
            List<Variant> colmon = goal["colmon"]._arr;
            for (int j = 0; j < colmon.Count; j++)
            {
                uint has = _getCnt(data, "colm", colmon[j]["monid"]._uint);
                if (has < colmon[j]["cnt"]._uint)
                {
                    return false;
                }
            }
        }
        string[] itemGoals = new string[] { "colitm", "ownitm" };
        for (int g = 0; g < itemGoals.Length; g++)
        {
            if (!goal.ContainsKey(itemGoals[g]))
            {
                continue;
            }
            foreach (Variant itm in goal[itemGoals[g]]._arr)
            {
                // Item goals use the current bag count rather than stored progress. If the bag is
                // not loaded, the goal fails.
                if (PlayerManager.bagPacks == null || PlayerManager.bagPacks.GetItemCount(itm["tpid"]._int) < itm["cnt"]._int)
                {
                    return false;
                }
            }
        }
        string[] kpGoals = new string[] { "kp", "pzkp" };
        for (int g = 0; g < kpGoals.Length; g++)
        {
            // The threshold is the cnt of the first entry in the goal array. Missing progress
            // fails.
            if (goal.ContainsKey(kpGoals[g]) && (!data.ContainsKey(kpGoals[g]) || data[kpGoals[g]]._uint < goal[kpGoals[g]][0]["cnt"]._uint))
            {
                return false;
            }
        }
        // pzckp passes only when its stored value is exactly 1.
        if (goal.ContainsKey("pzckp") && _f(data, "pzckp")._int != 1)
        {
            return false;
        }
        if (goal.ContainsKey("joinclan") && role.clanid == 0)
        {
            return false;
        }
        if (goal.ContainsKey("attchk") && !checks.is_attchk(goal["attchk"], role))
        {
            return false;
        }
        if (goal.ContainsKey("enterlvl") && !GameDataManager.levelData.has_enter_lvl(goal["enterlvl"]._int))
        {
            return false;
        }
        if (goal.ContainsKey("mis_tar"))
        {
            bool any = false;
            foreach (Variant tar in goal["mis_tar"]._arr)
            {
                // Passes if any one target is complete. An empty target list fails.
                any = any || isMissTarComplete(tar._uint);
            }
            if (!any)
            {
                return false;
            }
        }
        if (goal.ContainsKey("operate"))
        {
            Variant op = get_mis_operate(goal["operate"]._str);
            // When no operate entry exists, the goal does not block completion.
            if (op != null && !op["complete"]._bool)
            {
                return false;
            }
        }
        if (goal.ContainsKey("qa"))
        {
            Variant qa = get_mis_qa(_f(goal["qa"], "qamis")._int);
            // When the qa mission has no config, the goal does not block completion.
            if (qa != null && !qa["complete"]._bool)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>任务状态：MIS_STATE_*</summary>
    public int get_mis_state(uint misid)
    {
        // An accepted mission is never reported as done or acceptable, even when _finished also
        // lists it.
        if (is_accepted_mis(misid))
        {
            return is_mis_complete(misid) ? MIS_STATE_COMPLETE : MIS_STATE_ACCEPTED;
        }
        if (is_mis_has_complete(misid))
        {
            return MIS_STATE_HAS_COMPLETE;
        }
        return is_accept_able_mis_by_id(misid) ? MIS_STATE_ACCEPTABLE : MIS_STATE_NONE;
    }

    /// <summary>交任务前的检查：目标已达成，且满足任务奖励的条件（awards.attchk）</summary>
    public bool is_attchk_commit_mis(uint misid)
    {
        if (!is_mis_complete(misid))
        {
            return false;
        }
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        // A mission whose config has no awards.attchk passes once its goals are met.
        if (conf != null && _f(conf, "awards").ContainsKey("attchk") && !checks.is_attchk(conf["awards"]["attchk"], PlayerManager.characterInfo))
        {
            return false;
        }
        return true;
    }

    /// <summary>交任务</summary>
    public void comit_mis(uint misid, bool double_awd = false, bool cost_bndyb = false)
    {
        c2s_comit_mis msg = new c2s_comit_mis();
        msg.misid = misid;
        NetworkManager.ClientHandle.Send(msg);
    }

    #endregion

    #region 可接任务

    /// <summary>
    /// 可接的任务（任务配置）：没接、没做过（或今天还能再做），前置任务已完成；
    /// 在任务线上的任务要是这条线当前的任务。等级不够的也在内（追踪里显示为几级可接）
    /// </summary>
    public List<Variant> acceptable_mis
    {
        get
        {
            List<Variant> ret = new List<Variant>();
            if (PlayerManager.characterInfo == null)
            {
                return ret;
            }
            // Player level is not checked here, so missions above the player's level are included.
            List<Variant> all = LoadConfigManager.svrMissionConfig.GetAllMissions(PlayerManager.characterInfo.camp);
            for (int i = 0; i < all.Count; i++)
            {
                if (_isAcceptable(all[i]))
                {
                    ret.Add(all[i]);
                }
            }
            return ret;
        }
    }

    public bool is_accept_able_mis_by_id(uint misid)
    {
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        return conf != null && _isAcceptable(conf);
    }

    /// <summary>
    /// 在 NPC 处可做的任务：先是在他这里交的已达成任务，再是在他这里接的可接任务，再是在他这里交的进行中任务
    /// </summary>
    public Variant get_first_mis_npc(int npcid)
    {
        // The result is ordered in three groups. Completable missions handed in here come first.
        // Next come acceptable missions accepted here whose accept.attchk, if present, passes.
        // Last come in-progress missions handed in here. Callers can take element 0 as the most
        // urgent.
        Variant ret = new Variant();
        ret.setToArray();
        List<uint> doing = new List<uint>();
        foreach (Variant mis in misacept._uintdct.Values)
        {
            Variant conf = mis["configdata"];
            if (conf == null || _f(_f(conf, "awards"), "npc")._int != npcid)
            {
                continue;
            }
            if (is_mis_complete(mis["misid"]._uint))
            {
                ret.pushBack(mis["misid"]._uint);
            }
            else
            {
                doing.Add(mis["misid"]._uint);
            }
        }
        List<Variant> acceptable = acceptable_mis;
        for (int i = 0; i < acceptable.Count; i++)
        {
            Variant accept = _f(acceptable[i], "accept");
            if (_f(accept, "npc")._int == npcid && (!accept.ContainsKey("attchk") || checks.is_attchk(accept["attchk"], PlayerManager.characterInfo)))
            {
                ret.pushBack(acceptable[i]["id"]._uint);
            }
        }
        for (int i = 0; i < doing.Count; i++)
        {
            ret.pushBack(doing[i]);
        }
        return ret;
    }

    #endregion

    #region 任务配置

    /// <summary>
    /// 任务的类型（追踪里的分类）：1 主线 2 支线 3 循环 4 每日 5 委托 6 副本 7 转职 8 活动；
    /// 日常任务（rmis）按日常任务类型分每日/委托，其余按任务线 misline（扩展支线 9~11 归为支线）
    /// </summary>
    public int get_mis_type(int misid)
    {
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        if (conf == null)
        {
            return 0;
        }
        if (conf.ContainsKey("rmis"))
        {
            // An rmis of the RJ_RMISSION type becomes 5 and any other rmis becomes 4, whatever its
            // line.
            return GameDataManager.rmissionData.GetRmisType(conf["rmis"]._int) == Mission.RJ_RMISSION ? 5 : 4;
        }
        int line = _f(conf, "misline")._int;
        if (line >= 9 && line <= 11)
        {
            return 2;
        }
        return line > 0 ? line : 2;
    }

    /// <summary>扩展支线的第几条（任务线 9、10、11 为 1、2、3），不是扩展支线为0</summary>
    public int get_Exmis_type(int misid)
    {
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        int line = _f(conf, "misline")._int;
        return line >= 9 && line <= 11 ? line - 8 : 0;
    }

    /// <summary>任务目标：有职业目标（carr_goal）时取职业 carr 的（carr 为0时取自己的职业）</summary>
    public Variant get_mission_goal(Variant data, int carr)
    {
        if (data == null)
        {
            return null;
        }
        if (data.ContainsKey("carr_goal"))
        {
            if (carr == 0)
            {
                carr = (int)PlayerManager.characterInfo.carr;
            }
            if (data["carr_goal"].ContainsKey(carr))
            {
                return data["carr_goal"][carr];
            }
        }
        // When carr_goal has no entry for the career, the plain goal is used. With no goal at all,
        // an empty Variant is returned.
        return data.ContainsKey("goal") ? data["goal"] : new Variant();
    }

    /// <summary>任务奖励：有职业奖励（awards.carr）时取自己职业的，否则 awards.award</summary>
    public Variant get_mis_award(uint misid)
    {
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        if (conf == null || !conf.ContainsKey("awards"))
        {
            return null;
        }
        Variant awards = conf["awards"];
        int carr = (int)PlayerManager.characterInfo.carr;
        if (awards.ContainsKey("carr") && awards["carr"].ContainsKey(carr))
        {
            return awards["carr"][carr];
        }
        return awards["award"];
    }

    /// <summary>需要的物品的说明：物品名 (有/要)</summary>
    public string get_need_item_str(Variant uitem, int mid)
    {
        if (uitem == null)
        {
            return string.Empty;
        }
        // A missing cnt means 1. With 3 owned and 5 needed, the text shows red "(3/5)". With 7
        // owned, it shows green "(5/5)", because the count is capped at need. [-] closes the
        // colour tag.
        int need = uitem.ContainsKey("cnt") ? uitem["cnt"]._int : 1;
        int has = PlayerManager.bagPacks == null ? 0 : PlayerManager.bagPacks.GetItemCount(uitem["tpid"]._int);
        string color = has >= need ? "[00ff00]" : "[ff0000]";
        return SystemManager.database.GetLanguagePark("itemname", uitem["tpid"]._str) + color + "(" + Math.Min(has, need) + "/" + need + ")[-]";
    }

    #endregion

    #region 特殊目标

    /// <summary>
    /// 已接任务里的“动作”目标：没有这个动作要做时为null，否则 {operate, misid, complete}
    /// </summary>
    public Variant get_mis_operate(string operate)
    {
        Variant op;
        return operate != null && _operates.TryGetValue(operate, out op) ? op : null;
    }

    /// <summary>答题目标：qamis 为答题任务，答题任务交了即答对；没有这个任务时为null</summary>
    public Variant get_mis_qa(int qamis)
    {
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(qamis, PlayerManager.characterInfo.camp);
        if (conf == null)
        {
            return null;
        }
        return APP.createGroup("id", qamis, "complete", is_mis_has_complete((uint)qamis));
    }

    /// <summary>攻略任务目标是否完成</summary>
    public bool isMissTarComplete(uint target)
    {
        bool done;
        return _misTar.TryGetValue(target, out done) && done;
    }

    /// <summary>从角色数据同步攻略任务目标的完成情况</summary>
    public void CogradientMissTarData()
    {
        _misTar.Clear();
        List<msg_rmis_tar> tars = PlayerManager.characterInfo.rmistar;
        if (tars != null)
        {
            for (int i = 0; i < tars.Count; i++)
            {
                // A target is complete once cnt reaches cnt_tar. The whole table is rebuilt, so
                // targets missing from rmistar become incomplete.
                _misTar[tars[i].mistarid] = tars[i].cnt >= tars[i].cnt_tar;
            }
        }
    }

    /// <summary>
    /// 客户端引导目标：已接任务目标里的 clientgoal 编号 -> {cgoals:[{type,par,cnt,fincnt,link}]}，全部做到时带 complete。
    /// type 为 "rmis" 的一项是做 par 这种日常任务 cnt 次，fincnt 为今天已完成的次数
    /// </summary>
    public Variant get_mis_cgoal_arr()
    {
        Variant ret = new Variant();
        foreach (Variant mis in misacept._uintdct.Values)
        {
            Variant goal = mis["goal"];
            if (goal == null || !goal.ContainsKey("clientgoal") || !goal.ContainsKey("cgoals"))
            {
                continue;
            }
            Variant item = new Variant();
            Variant arr = new Variant();
            arr.setToArray();
            bool done = true;
            foreach (Variant cg in goal["cgoals"]._arr)
            {
                // A clone is edited so that overwriting fincnt leaves the mission config
                // unchanged. Entries that are not rmis keep fincnt from the config.
                Variant one = cg.clone();
                if (cg["type"]._str == "rmis")
                {
                    Variant info = GameDataManager.rmissionData.GetPlayerRmisInfo(cg["par"]._int);
                    one["fincnt"] = info == null ? 0 : info["fincnt"]._int;
                }
                done = done && one["fincnt"]._int >= one["cnt"]._int;
                arr.pushBack(one);
            }
            item["cgoals"] = arr;
            if (done)
            {
                item["complete"] = true;
            }
            // Keyed by the clientgoal string, so two missions with the same value leave only the
            // one enumerated last. An empty cgoals list is marked complete.
            ret[goal["clientgoal"]._str] = item;
        }
        return ret;
    }

    #endregion

    #region 任务线

    /// <summary>向服务器要各任务线进行到的任务（回包 s2c_get_mis_line_state_res）；mapid 为0时要全部</summary>
    public void read_current_map_mis_line(uint mapid)
    {
        c2s_get_mis_line_state msg = new c2s_get_mis_line_state();
        msg.mapid = mapid;
        NetworkManager.ClientHandle.Send(msg);
    }

    #endregion

    protected bool _isAcceptable(Variant conf)
    {
        // Checks run in order: not accepted, then repeats left, then line position, then
        // prerequisite.
        uint id = conf["id"]._uint;
        if (is_accepted_mis(id))
        {
            return false;
        }
        uint cntleft;
        if (_finished.TryGetValue(id, out cntleft) && cntleft == 0)
        {
            return false;
        }
        uint line = _f(conf, "misline")._uint;
        uint cur;
        if (line > 0 && !conf.ContainsKey("rmis") && _lines.TryGetValue(line, out cur))
        {
            // When the server tracks this mission's line and it has no rmis, only the line's
            // current mission is acceptable and later checks are skipped.
            return cur == id;
        }
        // Done through its line, with no _finished entry, means already finished and not
        // repeatable.
        if (is_mis_has_complete(id) && !_finished.ContainsKey(id))
        {
            return false;
        }
        uint pre = _premis(id);
        // For example, mission 102 with premis 101 is acceptable only once 101 counts as done.
        return pre == 0 || is_mis_has_complete(pre);
    }

    /// <summary>前置任务（accept.premis 或 premis）</summary>
    protected uint _premis(uint misid)
    {
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        if (conf == null)
        {
            return 0;
        }
        // accept.premis takes precedence over a top-level premis.
        if (_f(conf, "accept").ContainsKey("premis"))
        {
            return conf["accept"]["premis"]._uint;
        }
        return _f(conf, "premis")._uint;
    }

    protected void _setAccepted(misacept m)
    {
        // If the config is missing, goal is null and the mission counts as complete at once.
        Variant conf = LoadConfigManager.svrMissionConfig.get_mission_conf(m.misid, PlayerManager.characterInfo.camp);
        Variant data = new Variant();
        data["misid"] = m.misid;
        Variant kmArr = new Variant();
        kmArr.setToArray();
        if (m.km != null)
        {
            foreach (km k in m.km)
            {
                kmArr.pushBack(APP.createGroup("monid", k.monid, "cnt", k.cnt));
            }
        }
        data["km"] = kmArr;
        Variant colmArr = new Variant();
        colmArr.setToArray();
        if (m.colm != null)
        {
            foreach (colm c in m.colm)
            {
                colmArr.pushBack(APP.createGroup("monid", c.monid, "cnt", c.cnt));
            }
        }
        data["colm"] = colmArr;
        _setIf(data, "kp", m.kp);
        _setIf(data, "pzkp", m.pzkp);
        _setIf(data, "pzckp", m.pzckp);
        _setIf(data, "fintm", m.fintm);
        _setIf(data, "mis_skil", m.mis_skil);
        // cntleft is stored only when positive, so 0 and absent look the same.
        if (m.cntleft > 0)
        {
            data["cntleft"] = m.cntleft;
        }

        Variant mis = new Variant();
        mis["misid"] = m.misid;
        mis["configdata"] = conf;
        mis["goal"] = get_mission_goal(conf, 0);
        mis["data"] = data;
        misacept[(int)m.misid] = mis;

        Variant goal = mis["goal"];
        if (goal != null && goal.ContainsKey("operate"))
        {
            // Keyed by the operate string, so a second mission with the same operate replaces the
            // first entry.
            _operates[goal["operate"]._str] = APP.createGroup("operate", goal["operate"]._str, "misid", m.misid, "complete", false);
        }
    }

    protected void _removeAccepted(uint misid)
    {
        misacept.RemoveKey((int)misid);
        // Keys are collected first because removing from a Dictionary while enumerating it throws
        // InvalidOperationException.
        List<string> done = new List<string>();
        foreach (KeyValuePair<string, Variant> kv in _operates)
        {
            if (kv.Value["misid"]._uint == misid)
            {
                done.Add(kv.Key);
            }
        }
        for (int i = 0; i < done.Count; i++)
        {
            _operates.Remove(done[i]);
        }
    }

    /// <summary>配置项的字段，没有时为空值</summary>
    protected static Variant _f(Variant v, string key)
    {
        // A fresh empty Variant lets chained lookups such as _f(_f(conf, "accept"), "npc")._int
        // run on missing keys. Writes to it are not kept.
        return v != null && v.ContainsKey(key) && v[key] != null ? v[key] : new Variant();
    }

    protected static void _setIf(Variant data, string key, uint val)
    {
        if (val != NONE)
        {
            data[key] = val;
        }
    }

    protected static uint _getCnt(Variant data, string key, uint monid)
    {
        if (!data.ContainsKey(key))
        {
            return 0;
        }
        foreach (Variant one in data[key]._arr)
        {
            if (one["monid"]._uint == monid)
            {
                return one["cnt"]._uint;
            }
        }
        return 0;
    }

    protected static void _setCnt(Variant data, string key, uint monid, uint cnt)
    {
        // Creates the list if needed, then updates the monster's entry in place or appends a new
        // one.
        if (!data.ContainsKey(key))
        {
            Variant arr = new Variant();
            arr.setToArray();
            data[key] = arr;
        }
        foreach (Variant one in data[key]._arr)
        {
            if (one["monid"]._uint == monid)
            {
                one["cnt"] = cnt;
                return;
            }
        }
        data[key].pushBack(APP.createGroup("monid", monid, "cnt", cnt));
    }

    protected void _showErr(int res)
    {
        string msg = SystemManager.database.GetLanguagePark("clientError", res.ToString());
        // Codes with no text show no tip.
        if (!string.IsNullOrEmpty(msg))
        {
            UIToolTipManager.Instance.ShowPopTipMessage(msg, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }

    /// <summary>任务有变化：刷新任务追踪（misid 为变了的任务，已达成时会弹出交任务界面）</summary>
    protected void _refresh(uint misid)
    {
        // Skipped while PlayerManager or its tracker is absent. Store changes are kept and appear
        // on the next refresh.
        if (PlayerManager.Instance != null && PlayerManager.Instance.mission != null)
        {
            PlayerManager.Instance.mission.setMissions(misid);
        }
    }
}
