/*
 * Keeps the client's view of several kinds of reward activities and turns it into the "can claim"
 * counts behind the main panel's reminders. The constructor hooks GetActivityRes to every
 * s2c_get_ract_res reply and GetNewKfActiveInfo to player message 84. GetActivityRes branches on
 * the reply's tp code, caches the payload in a dictionary or list keyed by activity id, and then
 * recomputes counts. setKfAwdActCnt, setHfAwdActCnt and setActAwdActCnt fill the three counter
 * dictionaries, each keyed by an entry's position in its client config list, and each ends by
 * calling ShowUIRemind. GetKfactData, GetHfactData and GetAct1Data walk those lists, keep entries
 * whose time window IsNeedGetInfo accepts, and send the request for each entry's type; the reply
 * loops back into GetActivityRes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetSocket;
using Cross;

public partial class NewActivityData
{
    /// <summary>
    /// Festival state per activity id, stored whole by tp 12 replies; tp 13 replies then raise the
    /// claim count of one target inside it, and isCanGetFestIvalAwd reads it.
    /// </summary>
    protected Dictionary<uint, festact> _festivalData = new Dictionary<uint, festact>();
    /// <summary>
    /// Award-activity records from the latest tp 6 reply that carried a list; GetAwdActInfo falls
    /// back to it when given no list, and _onGetRactAwd patches or appends records in it.
    /// </summary>
    protected List<awdacts> _awdActInfo;
    /// <summary>
    /// Per-target progress records from tp 6 replies, such as kills still needed and can_get_awd
    /// flags, looked up by GetTargetactInfo; stays null until the first such reply.
    /// </summary>
    protected List<awdacts> _targetActInfo;
    /// <summary>
    /// Rank summary per activity id from tp 2 replies, created on first use; tp 5 replies patch
    /// only fget on the stored entry.
    /// </summary>
    protected Dictionary<uint, NetSocket.Request.s2c_get_ract_res> _rankActInfo;
    /// <summary>
    /// Rank list page per activity id from tp 3 replies; GetRankInfo merges its rnk_pls and pls
    /// into the summary it returns.
    /// </summary>
    protected Dictionary<uint, NetSocket.Request.s2c_get_ract_res> _rankActRankInfo;
    /// <summary>
    /// Charge-rank data per activity id from tp 10 replies, created lazily; tp 11 handling reads it
    /// back to rebuild a tp 10 message.
    /// </summary>
    protected Dictionary<uint, ybract> _ybActInfo;
    /// <summary>
    /// Spend-ranking data per activity id from tp 14 replies; tp 15 replies overwrite only its
    /// gotawd_arr.
    /// </summary>
    protected Dictionary<uint, csract> _csActInfo = new Dictionary<uint, csract>();
    /// <summary>
    /// Whole tp 16 shopping reply per activity id, read by the buy-button helpers.
    /// </summary>
    protected Dictionary<uint, NetSocket.Request.s2c_get_ract_res> _shopActInfo = new Dictionary<uint, NetSocket.Request.s2c_get_ract_res>();
    /// <summary>
    /// Compared in _getRankAwd: when its type is TYPE_YBACT, rank awards go out as tp 11 instead of
    /// tp 5.
    /// </summary>
    public cur_select_act _curSelectAct = null;
    /// <summary>
    /// Target and award chosen by _setSecModeRightInfo for the next claim; get_normal_act_awds()
    /// with no arguments sends it and does nothing while it is null.
    /// </summary>
    protected first_mode _curCanGetInfo;
    /// <summary>
    /// Server time of the last charge-rank request sent by GetYbRankInfo; it starts at 0, so the
    /// first call sends one.
    /// </summary>
    protected long _getRankTm;
    /// <summary>
    /// Type strings matched against each client config entry's "type" field to pick a request or a
    /// counting rule.
    /// </summary>
    public string TYPE_AWDACT = "awdact";
    public string TYPE_RANKACT = "rankact";
    public string TYPE_YBACT = "ybract";
    public string TYPE_YBCSACT = "csract";
    public string TYPE_FESTACT = "festact";
    public string TYPE_CARDDAY = "card_DAYGET";
    public string TYPE_CARDCUM = "card_CUMGET";
    public string TYPE_SHOPPING = "shoppingact";
    /// <summary>
    /// Claimable counts for the kf activity list. setKfAwdActCnt writes them by list position and
    /// KfCanGetCnt by the entry's sort value.
    /// </summary>
    protected Dictionary<int, int> _cntKfCanGet = new Dictionary<int, int>();
    /// <summary>
    /// Claimable counts for the hf list; HfCanGetCnt writes at sort minus one.
    /// </summary>
    protected Dictionary<int, int> _cntHfCanGet = new Dictionary<int, int>();
    /// <summary>
    /// Claimable counts for the act1 list; Act1CanGetCnt writes at sort minus one.
    /// </summary>
    protected Dictionary<int, int> _cntAct1CanGet = new Dictionary<int, int>();
    /// <summary>
    /// Hands out the live dictionaries, so readers see later updates without calling again.
    /// </summary>
    public Dictionary<int, int> cntKfCanGets { get { return _cntKfCanGet; } }
    public Dictionary<int, int> cntHfCanGets { get { return _cntHfCanGet; } }
    public Dictionary<int, int> cntAct1CanGet { get { return _cntAct1CanGet; } }

    /// <summary>
    /// After registration, every s2c_get_ract_res reply and every player message 84 reaches this
    /// instance.
    /// </summary>
    public NewActivityData()
    {
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_ract_res>(GetActivityRes);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(84, GetNewKfActiveInfo);
    }

    /// <summary>
    /// Central reply handler. The tp code names the request being answered, using the values the
    /// senders set: 2 get_rank_info, 3 get_rank_list, 5 get_total_award, 6 flush_normal_act, 7
    /// get_normal_act_awds, 10 GetChargeRankInfo, 11 get_rank_act_awds, 12 GetFestivaldData, 13
    /// getFestivalAwd, 14 GetYbCostData, 15 GetYbCostAwd, 16 GetShoppingData. Branches that change
    /// claim state recompute counts and notify the activity UI through OnGetAwdInfo.
    /// </summary>
    public void GetActivityRes(NetSocket.Request.s2c_get_ract_res msgData)
    {
        NetSocket.Request.s2c_get_ract_res d = null;
        // Rank summary: after caching, all three setters get this message. Only rankact entries
        // whose id equals ractid change, because the setters match rank entries on tp 2 and the
        // id.
        if (msgData.tp == 2)
        {
            if (_rankActInfo == null)
            {
                _rankActInfo = new Dictionary<uint, NetSocket.Request.s2c_get_ract_res>();
            }

            if (_rankActInfo.ContainsKey(msgData.ractid))
            {
                _rankActInfo[msgData.ractid] = msgData;
            }
            else
            {
                _rankActInfo.Add(msgData.ractid, msgData);
            }
            setKfAwdActCnt(msgData);
            setHfAwdActCnt(msgData);
            setActAwdActCnt(msgData, getOpenAct1CliConf());
            GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();
        }
        else if (msgData.tp == 3)
        {
            if (_rankActRankInfo == null)
            {
                _rankActRankInfo = new Dictionary<uint, NetSocket.Request.s2c_get_ract_res>();
            }
            if (_rankActRankInfo.ContainsKey(msgData.ractid))
            {
                _rankActRankInfo[msgData.ractid] = msgData;
            }
            else
            {
                _rankActRankInfo.Add(msgData.ractid, msgData);
            }
        }
        else if (msgData.tp == 5)
        {
            // Rank award result: only fget is copied onto the cached summary. Counts are
            // recomputed from that cached entry, so the rank fields from the earlier tp 2 reply
            // stay in force. Nothing happens when no summary for ractid is cached.
            if (_rankActInfo.ContainsKey(msgData.ractid))
            {
                _rankActInfo[msgData.ractid].fget = msgData.fget;
                setKfAwdActCnt(_rankActInfo[msgData.ractid]);
                setHfAwdActCnt(_rankActInfo[msgData.ractid]);
                setActAwdActCnt(_rankActInfo[msgData.ractid], getOpenAct1CliConf());
                GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();
            }
        }
        else if (msgData.tp == 6)
        {
            // A reply without a list keeps the previous cache. The setters still get msgData, and
            // when its awdacts is null or empty GetAwdActInfo falls back to the cached list.
            if (msgData.awdacts != null)
            {
                _awdActInfo = msgData.awdacts;
            }
            if (msgData.target_acts != null)
            {
                _targetActInfo = msgData.target_acts;
            }
            setKfAwdActCnt(msgData);
            setHfAwdActCnt(msgData);
            setActAwdActCnt(msgData, getOpenAct1CliConf());
            GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();
        }
        else if (msgData.tp == 7)
        {//重点
            // Claim result: _onGetRactAwd patches the cached record for this target and RecAwdAct
            // recomputes the slots tied to this activity id. A synthetic tp 6 message carrying the
            // whole cached list then recomputes every award-activity count, since the setters
            // handle award activities only when tp is 6.
            _onGetRactAwd(msgData);
            RecAwdAct(msgData.ractid, formatAwdacts(_rankActInfo));

            d = new NetSocket.Request.s2c_get_ract_res();
            d.tp = 6;
            d.awdacts = _awdActInfo;
            setKfAwdActCnt(d);
            setHfAwdActCnt(d);
            setActAwdActCnt(d, getOpenAct1CliConf());
            GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();
        }
        else if (msgData.tp == 10)
        {
            if (_ybActInfo == null)
            {
                _ybActInfo = new Dictionary<uint, ybract>();
            }
            // Charge-rank data replaces any earlier entry. The setters then rescore ybract entries
            // whose id matches, because they match on tp 10.
            _ybActInfo[msgData.ractid] = msgData.ybract;
            setKfAwdActCnt(msgData);
            setHfAwdActCnt(msgData);
            setActAwdActCnt(msgData, getOpenAct1CliConf());
            GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();
        }
        else if (msgData.tp == 11)
        {
            // Charge-rank award result: the cached ybract for ractid is wrapped in a tp 10 message
            // so the setters rescore it before a fresh request replaces the data. The cache must
            // already hold this id.
            d = new NetSocket.Request.s2c_get_ract_res();
            d.ractid = msgData.ractid;
            d.tp = 10;
            d.ybract = _ybActInfo[msgData.ractid];
            setKfAwdActCnt(d);
            setHfAwdActCnt(d);
            setActAwdActCnt(d, getOpenAct1CliConf());
            GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();

            //领奖成功后重新请求下奖励信息
            GetChargeRankInfo(msgData.ractid);
        }//节日
        else if (msgData.tp == 12)
        {//获取节日数据
            // Only the hf counts are rebuilt here. setHfAwdActCnt matches festact entries on tp 12
            // and asks isCanGetFestIvalAwd, which reads the data just stored.
            _festivalData[msgData.ractid] = msgData.festact;

            d = new NetSocket.Request.s2c_get_ract_res();
            d.ractid = msgData.ractid;
            d.tp = 12;
            d.type = TYPE_FESTACT;
            setHfAwdActCnt(d);
        }
        else if (msgData.tp == 13)
        {//领奖结果
            // Festival claim result: targets are keyed by tid minus one, so tid 3 lands at key 2.
            // A missing record is created with cnt 0 before the increment, leaving cnt 1 after the
            // first claim. No counts are recomputed here.
            Dictionary<uint, tar> targets = this._festivalData[msgData.ractid].tar;
            uint idx = msgData.tid - 1;
            if (!targets.ContainsKey(idx))
            {
                var tmp = new tar();
                tmp.cnt = 0;
                tmp.tid = msgData.tid;
                targets[idx] = tmp;
            }
            ++targets[idx].cnt;
        }
        else if (msgData.tp == 14)
        {
            // Spend-ranking data: the hf counts are rebuilt, and setHfAwdActCnt recomputes every
            // csract entry through getCostYBActCnt whatever the message.
            _csActInfo[msgData.ractid] = msgData.csract;
            d = new NetSocket.Request.s2c_get_ract_res();
            d.ractid = msgData.ractid;
            d.tp = 14;
            d.type = TYPE_YBCSACT;
            setHfAwdActCnt(d);
        }
        else if (msgData.tp == 15)
        {
            // Award result: only the claimed-award array changes on the cached entry before the hf
            // counts are rebuilt.
            _csActInfo[msgData.ractid].gotawd_arr = msgData.gotawd;
            d = new NetSocket.Request.s2c_get_ract_res();
            d.ractid = msgData.ractid;
            d.tp = 15;
            d.type = TYPE_YBCSACT;
            setHfAwdActCnt(d);
        }
        else if (msgData.tp == 16)
        {
            // Shopping data is stored whole. setKfAwdActCnt has no tp 16 rule, so that call only
            // fills missing slots with 0 and refreshes the reminder, while RefreshActivityInfo
            // redraws the activity view.
            _shopActInfo[msgData.ractid] = msgData;
            d = new NetSocket.Request.s2c_get_ract_res();
            d.ractid = msgData.ractid;
            d.tp = 16;
            d.type = TYPE_SHOPPING;
            setKfAwdActCnt(d);
            GameDataManager.lguiNewKfActivityData.RefreshActivityInfo();
            GameDataManager.lguiNewKfActivityData.OnGetAwdInfo();
        }
        // Runs after every branch, so an open festival panel redraws even for replies that touched
        // other caches.
        if (GUIManager.FestivalPanel.IsShow())
        {
            GUIManager.FestivalPanel.RefreshFestival();
        }
    }

    /// <summary>
    /// Sends a shopping-data request (tp 16) for each shopping config entry whose time window
    /// IsNeedGetInfo accepts; does nothing when no shopping config is loaded.
    /// </summary>
    public void GetShopingActData()
    {
        List<Cross.Variant> actconfs = getOpenActShopingCliConf();
        if (actconfs == null) return;
        for (int i = 0; i < actconfs.Count; ++i)
        {
            var cliconf = actconfs[i];
            // The server config is looked up by the entry's type and id. The client entry is
            // passed along too, so its own times are used when the server config has no tmchk.
            var svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, cliconf.at("id")._int);
            if (!IsNeedGetInfo(cliconf["type"]._str, svrconf, cliconf)) continue;
            if (cliconf["type"]._str == TYPE_SHOPPING)
            {
                GetShoppingData(cliconf["id"]._uint);
            }
        }
        return;
    }
    /// <summary>
    /// Copies the shopping config's elements into a list in order. Returns null rather than an
    /// empty list when the config is missing, which GetShopingActData treats as nothing to do.
    /// </summary>
    public List<Cross.Variant> getOpenActShopingCliConf()
    {
        List<Cross.Variant> ret = new List<Cross.Variant>();
        Cross.Variant kfconf = LoadConfigManager.clientGeneralConfig.GetActShopingConf();
        if (kfconf == null)
        {
            return null;
        }
        for (int i = 0; i < kfconf.Count; ++i)
        {
            ret.Add(kfconf[i]);
        }
        return ret;
    }

    /// <summary>
    /// Requests current data for each kf activity inside its window, picking the request from the
    /// entry's type; replies land in GetActivityRes. Entries of other types send nothing.
    /// </summary>
    public void GetKfactData()
    {
        Cross.Variant actconfs = getOpenKFActCliConf();
        Cross.Variant svrconf = null;
        bool iscur = false;
        for (int i = 0; i < actconfs._arr.Count; ++i)
        {
            var cliconf = actconfs._arr[i];
            svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, cliconf.at("id")._int);
            if (!IsNeedGetInfo(cliconf["type"]._str, svrconf, cliconf)) continue;
			if(cliconf["type"]._str == TYPE_AWDACT) 
			{
				// Each killmon target in the server config triggers its own kill-info update, so
				// an activity with two kill targets updates twice.
				for(int j = 0;j < svrconf["target"]._arr.Count;j ++)
				{
					Cross.Variant tmp = svrconf["target"]._arr[j];
					if(tmp.ContainsKey("killmon"))
					{
						GameDataManager.playerFunData.UpdateKfActiveKillMonInfo();
					}
				}

				// iscur limits flush_normal_act to the first qualifying award activity in this
				// pass.
				if (!iscur)
				{
					flush_normal_act(cliconf["id"]._uint);
					iscur = true;
				}
			}
			else if (cliconf["type"]._str == TYPE_RANKACT)
			{
				get_rank_info(cliconf["id"]._uint);
			}
			else if (cliconf["type"]._str == TYPE_YBACT)
			{
				GetChargeRankInfo(cliconf["id"]._uint);
			}
			else if (cliconf["type"]._str == TYPE_FESTACT)
			{
				GetFestivaldData(cliconf["id"]._uint);
			}
            else if (cliconf["type"]._str == TYPE_SHOPPING)
            {
                GetShoppingData(cliconf["id"]._uint);
            }
        }
    }
    /// <summary>
    /// Decides whether an activity is in the window where its data should be fetched. Times come
    /// from the server config when it has tmchk, otherwise from cliconf. With fin_get_awd equal to
    /// 1 the window is after the end. Without fin_get_awd it is while the activity runs, and the
    /// rank, charge-rank and spend-ranking types also keep it after the end. Any other fin_get_awd
    /// value gives false. Example: a rankact without fin_get_awd whose end has passed still returns
    /// true, so its final ranking can be fetched.
    /// </summary>
    public bool IsNeedGetInfo(string type, Cross.Variant svrconf, Cross.Variant cliconf = null)
    {
        if (svrconf == null) return false;
        bool isOver = false;
        bool isStart = false;
        if (svrconf.ContainsKey("tmchk"))
        {
            isOver = IsActOver(svrconf);
            isStart = IsActStart(svrconf);
        }
        else
        {
            isOver = IsActOver(cliconf);
            isStart = IsActStart(cliconf);
        }
        if (svrconf.ContainsKey("fin_get_awd") && svrconf.at("fin_get_awd")._uint == 1)
        {
            if (isOver == true)
            {
                if (isStart == true)
                {
                    return true;
                }
            }
        }
        if (!svrconf.ContainsKey("fin_get_awd"))
        {
            if (type == TYPE_RANKACT || type == TYPE_YBACT || type == TYPE_YBCSACT)
            {
                if (isOver == true)
                {
                    if (isStart == true)
                    {
                        return true;
                    }
                }
            }
        }
        if (!svrconf.ContainsKey("fin_get_awd"))
        {
            if (isOver == false)
            {
                if (isStart == true)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True only when the parsed times have a nonzero end and the current server time is strictly
    /// past it. An end of 0, or no parsed times, counts as not over.
    /// </summary>
    public bool IsActOver(Cross.Variant svrConf)
    {
        act_tm_str d = GameDataManager.activityData.set_time_str(svrConf);
        if (d == null) return false;
        long tm = NetSocket.Connection.cur_server_tm;
        if (d.act_endtm != 0)
        {
            return d != null && tm > d.act_endtm;
        }
        return false;
    }

    /// <summary>
    /// True only when a start is set and strictly passed; a start of 0 counts as not started.
    /// </summary>
    public bool IsActStart(Cross.Variant svrConf)
    {
        act_tm_str d = GameDataManager.activityData.set_time_str(svrConf);
        if (d == null) return false;
        long tm = NetSocket.Connection.cur_server_tm;
        return d.act_startm != 0 && tm > d.act_startm;
    }
    /// <summary>
    /// True when every kf config entry has a server config that is over. One missing or
    /// still-running entry gives false, and an empty list gives true.
    /// </summary>
    public bool IsALLActOver()
    {
        Cross.Variant actconfs = LoadConfigManager.clientGeneralConfig.GetKfActConf();
        for (int i = 0; i < actconfs._arr.Count; ++i)
        {
            Cross.Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(actconfs._arr[i]["type"]._str, actconfs._arr[i]["id"]._int);
            if (!(bool)svrconf || !IsActOver(svrconf))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Works like GetKfactData for the hf list, with two additions. Entries missing type or id are
    /// logged and skipped. isMultiId entries with a comma-separated id string pick the first id
    /// whose window is open.
    /// </summary>
    public void GetHfactData()
    {
        Cross.Variant actconfs = getOpenHFActCliConf();
        Cross.Variant svrconf = null;
        bool iscur = false;
        for (int i = 0; i < actconfs._arr.Count; ++i)
        {
            var cliconf = actconfs._arr[i];
            // id starts as the entry's own id and is replaced by the chosen multi id; the award
            // branches flush with it.
            Cross.Variant id = cliconf["id"];
            if (cliconf.ContainsKey("isMultiId") && cliconf["isMultiId"]._bool)
            {
                if(cliconf["id"].isStr)
                {
                    string[] idArr = cliconf["id"]._str.split(",");
                    for (int j = 0; j < idArr.Length; ++j)
                    {
                        // Each listed id is tried in order. When none is open, svrconf still holds
                        // the last rejected one, so the check after the loop skips the entry.
                        svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, Convert.ToInt32(idArr[j]));
                        if (!IsNeedGetInfo(cliconf["type"]._str, svrconf)) continue;
                        id = Convert.ToUInt32(idArr[j]);
                        break;
                    }
                }
                if (!IsNeedGetInfo(cliconf["type"]._str, svrconf)) continue;
                if (cliconf["type"]._str == TYPE_AWDACT) {
                    for (int j = 0; j < svrconf["target"]._arr.Count; j++)
                    {
                        Cross.Variant tmp = svrconf["target"]._arr[j];
                        if (tmp.ContainsKey("killmon"))
                        {
                            GameDataManager.playerFunData.UpdateKfActiveKillMonInfo();
                        }
                    }

                    if (!iscur)
                    {
                        flush_normal_act(id._uint);
                        iscur = true;
                    }
                }
            }
            // The multi-id block does not continue after success, so the entry also goes through
            // the generic path below, with svrconf reloaded from the entry's own id.
            if (cliconf != null && cliconf.ContainsKey("type") && cliconf.ContainsKey("id"))
            {
                svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, cliconf.at("id")._int);
            }
            else
            {
                UnityEngine.Debug.LogError("actErr" + "    " + i + "       " + (string)cliconf);
                continue;
            }
            if (!IsNeedGetInfo(cliconf["type"]._str, svrconf)) continue;
            if (cliconf["type"]._str == TYPE_AWDACT)
            {
                for (int j = 0; j < svrconf["target"]._arr.Count; j++)
                {
                    Cross.Variant tmp = svrconf["target"]._arr[j];
                    if (tmp.ContainsKey("killmon"))
                    {
                        GameDataManager.playerFunData.UpdateKfActiveKillMonInfo();
                    }
                }

                if (!iscur)
                {
                    flush_normal_act(id._uint);
                    iscur = true;
                }
            }
            else if (cliconf["type"]._str == TYPE_RANKACT)
            {
                get_rank_info(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_YBACT)
            {
                GetChargeRankInfo(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_FESTACT)
            {
                GetFestivaldData(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_YBCSACT)
            {
                GetYbCostData(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_SHOPPING)
            {
                GetShoppingData(cliconf["id"]._uint);
            }
        }
    } public void GetAct1Data()
    {
        Cross.Variant actconfs = getOpenAct1CliConf();
        Cross.Variant svrconf = null;
        bool iscur = false;
        for (int i = 0; i < actconfs._arr.Count; ++i)
        {
            var cliconf = actconfs._arr[i];
            Cross.Variant id = cliconf["id"];
            if(cliconf["id"].isStr)
            {
                string[] idArr = cliconf["id"]._str.split(",");
                for (int j = 0; j < idArr.Length; ++j)
                {
                    svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, Convert.ToInt32(idArr[j]));
                    if (!IsNeedGetInfo(cliconf["type"]._str, svrconf)) continue;
                    id = Convert.ToUInt32(idArr[j]);
                    break;
                }
            }
            svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, id._int);
            if (!IsNeedGetInfo(cliconf["type"]._str, svrconf)) continue;
            if (cliconf["type"]._str == TYPE_AWDACT)
            {
                for (int j = 0; j < svrconf["target"]._arr.Count; j++)
                {
                    Cross.Variant tmp = svrconf["target"]._arr[j];
                    if (tmp.ContainsKey("killmon"))
                    {
                        GameDataManager.playerFunData.UpdateKfActiveKillMonInfo();
                    }
                }

                if (!iscur)
                {
                    flush_normal_act(id._uint);
                    iscur = true;
                }
            }
            else if (cliconf["type"]._str == TYPE_RANKACT)
            {
                get_rank_info(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_YBACT)
            {
                GetChargeRankInfo(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_FESTACT)
            {
                GetFestivaldData(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_YBCSACT)
            {
                GetYbCostData(cliconf["id"]._uint);
            }
            else if (cliconf["type"]._str == TYPE_SHOPPING)
            {
                GetShoppingData(cliconf["id"]._uint);
            }
        }
    }
    /// <summary>
    /// Returns the Variant from GetKfActConf. The kf counters and loops index by position in it, so
    /// its order fixes the meaning of each _cntKfCanGet key.
    /// </summary>
    public Cross.Variant getOpenKFActCliConf()
    {
        Cross.Variant ret = new Cross.Variant();
        Cross.Variant conf = LoadConfigManager.clientGeneralConfig.GetKfActConf();
        for (int i = 0; i < conf._arr.Count; ++i)
        {
            Cross.Variant kfconf = conf._arr[i];
            Cross.Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(
                kfconf["type"]._str, kfconf.at("id")._int
            );
            ret.pushBack(kfconf);
        }
        return conf;
    }

    /// <summary>
    /// Rescores the kf entries that msgData touches: award entries on tp 6 from its awdacts, rank
    /// entries with the same id on tp 2, and charge-rank entries with the same id on tp 10 through
    /// formatYbmsg. Other entries keep their count, or get 0 if they have none yet.
    /// </summary>
    public void setKfAwdActCnt(NetSocket.Request.s2c_get_ract_res msgData)
    {
        Cross.Variant actconf = getOpenKFActCliConf();
        int total = 0;
        awdacts awddata = null;
        for (int i = 0; i < actconf._arr.Count; ++i)
        {
            Cross.Variant cliconf = actconf._arr[i];
            if (cliconf["type"]._str == TYPE_AWDACT && msgData.tp == 6)
            {
                awddata = GetAwdActInfo(cliconf["id"]._uint, msgData.awdacts);
                total = getAwdActCanGetCnt(awddata, actconf[i]);
                _cntKfCanGet[i] = total;
            }
            else if (cliconf["type"]._str == TYPE_RANKACT && msgData.ractid == cliconf["id"]._uint && msgData.tp == 2)
            {
                total = setRankActInfo(msgData, actconf[i]);
                _cntKfCanGet[i] = total;
            }
            else if (cliconf["type"]._str == TYPE_YBACT && msgData.ractid == cliconf["id"]._uint && msgData.tp == 10)
            {
                total = setRankActInfo(formatYbmsg(msgData.ybract), cliconf);
                _cntKfCanGet[i] = total;
            }
            else if (!_cntKfCanGet.ContainsKey(i)) _cntKfCanGet[i] = 0;
        }
        // Slot 4 takes slot 11's count when the player's camp is not 1, and keeps its own count
        // otherwise.
        _cntKfCanGet[4] = PlayerManager.characterInfo.camp != 1 ? _cntKfCanGet[11] : _cntKfCanGet[4];
        GUIManager.MainGUIPanel.ShowUIRemind();
    }

    /// <summary>
    /// Hf version of the rescoring, with extra rules. isMultiId award entries sum over every id in
    /// their comma-separated list. Card entries count cards whose btn_state is 1 on every call.
    /// Festival entries become 0 or 1 on tp 12. Spend-ranking entries are recomputed on every call.
    /// </summary>
    public void setHfAwdActCnt(NetSocket.Request.s2c_get_ract_res msgData)
    {
        Cross.Variant actconf = getOpenHFActCliConf();
        if (actconf == null) return;
        awdacts awddata = null;
        for (int i = 0; i < actconf._arr.Count; ++i)
        {
            Cross.Variant cliconf = actconf._arr[i];
            int total = 0;
            int idx1 = 0;
            if (cliconf["type"]._str == TYPE_AWDACT && msgData.tp == 6)
            {
                // Example: ids "5,6" where activity 5 has one claimable target and activity 6 has
                // two gives 3.
                if(cliconf.ContainsKey("isMultiId") && cliconf["isMultiId"]._bool)
                {
                    string[] idArr = cliconf["id"]._str.split(",");
                    idx1 = 0;
                    while (idx1 < idArr.Length)
                    {
                        awddata = GetAwdActInfo(Convert.ToUInt32(idArr[idx1]), msgData.awdacts);
                        total += getAwdActCanGetCnt(awddata, cliconf);
                        idx1++;
                    }
                }
                else
                {
                    awddata = GetAwdActInfo(cliconf["id"]._uint, msgData.awdacts);
                    total = getAwdActCanGetCnt(awddata, cliconf);
                }
                _cntHfCanGet[i] = total;
            }
            else if (cliconf["id"] != null && cliconf["type"]._str == TYPE_RANKACT && msgData.ractid == cliconf["id"]._uint && msgData.tp == 2)
            {
                total = setRankActInfo(msgData, cliconf);
                _cntHfCanGet[i] = total;
            }
            else if (cliconf["id"] != null && cliconf["type"]._str == TYPE_YBACT && msgData.ractid == cliconf["id"]._uint && msgData.tp == 10)
            {
                total = setRankActInfo(formatYbmsg(msgData.ybract), cliconf);
                _cntHfCanGet[i] = total;
            }
            else if (cliconf["type"]._str == TYPE_CARDDAY)
            {
                List<msg_cards> lst = GameDataManager.cardData.getHfDayCards();
                // A null card list ends the whole method, so later entries and the reminder
                // refresh are skipped for this call.
                if (lst == null) return;
                idx1 = 0;
                while (idx1 < lst.Count)
                {
                    msg_cards card1 = lst[idx1];
                    if (card1.btn_state == 1)
                    {
                        total++;
                    }
                    idx1++;
                }
                _cntHfCanGet[i] = total;
            }
            else if (cliconf["type"]._str == TYPE_CARDCUM)
            {
                List<msg_cards> lst = GameDataManager.cardData.getHfCumCards();
                if (lst == null) return;
                idx1 = 0;
                while (idx1 < lst.Count)
                {
                    msg_cards card1 = lst[idx1];
                    if (card1.btn_state == 1)
                    {
                        total++;
                    }
                    idx1++;
                }
                _cntHfCanGet[i] = total;
            }
            else if (cliconf["type"]._str == TYPE_FESTACT && msgData.tp == 12)
            {
                if (isCanGetFestIvalAwd(cliconf["id"]._uint))
                {
                    _cntHfCanGet[i] = 1;
                }
                else
                {
                    _cntHfCanGet[i] = 0;
                }
            }
            else if (cliconf["type"]._str == TYPE_YBCSACT)
            {
                _cntHfCanGet[i] = getCostYBActCnt(cliconf);
            }
            else if (!_cntHfCanGet.ContainsKey(i)) _cntHfCanGet[i] = 0;
        }
        GUIManager.MainGUIPanel.ShowUIRemind();
    }

    /// <summary>
    /// Counts the targets of one award activity that can be claimed now. A target counts when four
    /// things hold: it is inside the claim window (after the end when fin_get_awd is 1, otherwise
    /// while running); it passes _isCanGet; with fin_get_awd 1, its server progress flag is set;
    /// and its record shows it unclaimed with leftcnt not 0. Progress flags are matched by position
    /// (idx), not by tid, so the progress list must follow the config's target order.
    /// </summary>
    protected int getAwdActCanGetCnt(awdacts awddata, Cross.Variant clidata)
    {
        Cross.Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(clidata["type"]._str, (int)awddata.id);
        if (svrconf == null) return 0;
        bool result = false;
        awdacts awdtardata = GetTargetactInfo(awddata.id);
        int total = 0;
        bool selfgot = false;
        // Targets without a record count as unclaimed with stock left.
        bool hasRestCnt = true;
        bool isOver = IsActOver(svrconf);
        bool isStart = IsActStart(svrconf);
        int idx = 0;
        for (int i = 0; i < svrconf["target"]._arr.Count; ++i)
        {
            Cross.Variant target = svrconf["target"]._arr[i];
            selfgot = false;
            hasRestCnt = true;
            bool tmpbool = false;
            // tmpbool is the fin_get_awd gate: true unless fin_get_awd is 1 and the progress flag
            // at this position is false or absent.
            if (!svrconf.ContainsKey("fin_get_awd") || svrconf["fin_get_awd"]._uint != 1
                || (awdtardata != null && awdtardata.tar != null && awdtardata.tar[idx].can_get_awd)
            ) tmpbool = true;
            // With no progress list only _isCanGet decides here; the gate still applies below
            // through tmpbool.
            if (awdtardata.tar != null && awdtardata.tar.Count > 0)
            {
                result = _isCanGet(awddata.id, target, awddata) && (!svrconf.ContainsKey("fin_get_awd") || svrconf["fin_get_awd"]._uint != 1 || (awdtardata != null && awdtardata.tar != null && awdtardata.tar[idx].can_get_awd));
            }
            else
            {
                result = _isCanGet(awddata.id, target, awddata);
            }
            if (awddata.tar != null)
            {
                for (int j = 0; j < awddata.tar.Count; ++j)
                {
                    tar rec = awddata.tar[j];
                    if (rec.tid == target.at("tid")._uint)
                    {
                        selfgot = rec.selfgot;
                        hasRestCnt = rec.leftcnt != 0;
                        break;
                    }
                }
            }
            bool inTime = false;
            if (svrconf.ContainsKey("fin_get_awd") && svrconf["fin_get_awd"]._uint == 1)
            {
                inTime = isOver == true && isStart == true;
            }
            else
            {
                inTime = isOver == false && isStart == true;
            }

            if (inTime && result == true && tmpbool)
            {
                if (selfgot == false && hasRestCnt == true) ++total;
                // Mode 2 stops at the first qualifying target and drops the count to 0 if any
                // target record is already claimed, so it yields 0 or 1. Example: three open
                // targets give 1, or 0 once any of them is claimed.
                if (clidata["mode"]._uint == 2)
                {
                    if (awddata != null && awddata.tar != null)
                    {
                        for (int j = 0; j < awddata.tar.Count; j++)
                        {
                            if (awddata.tar[j].selfgot)
                            {
                                total = 0;
                            }
                        }
                    }
                    break;
                }
            }
            idx++;
        }
        return total;
    }
    /// <summary>
    /// Returns the act1 entries in config order. Entries with a "camp" field get their id replaced
    /// by camp[0]["id" + camp], for example key "id2" for camp 2, written back into the entry
    /// obtained from GetAct1Conf.
    /// </summary>
    public Cross.Variant getOpenAct1CliConf()
    {
        Cross.Variant ret = new Cross.Variant();
        uint camp = PlayerManager.characterInfo.camp;
        Cross.Variant conf = LoadConfigManager.clientGeneralConfig.GetAct1Conf();
        for (int i = 0; i < conf._arr.Count; ++i)
        {
            if (conf._arr[i].ContainsKey("camp"))
            {
                conf._arr[i]["id"] = conf._arr[i]["camp"][0]["id" + camp];
            }
            ret.pushBack(conf._arr[i]);
        }
        return ret;
    }
    /// <summary>
    /// Same camp substitution for the hf list, which setHfAwdActCnt and GetHfactData then read.
    /// </summary>
    public Cross.Variant getOpenHFActCliConf()
    {
        Cross.Variant ret = new Cross.Variant();
        uint camp = PlayerManager.characterInfo.camp;
        Cross.Variant conf = LoadConfigManager.clientGeneralConfig.GetHfActConf();
        for (int i = 0; i < conf._arr.Count; ++i)
        {
            if (conf._arr[i].ContainsKey("camp"))
            {
                conf._arr[i]["id"] = conf._arr[i]["camp"][0]["id" + camp];
            }
            ret.pushBack(conf._arr[i]);
        }
        return ret;
    }
    /// <summary>
    /// Act1 version of setHfAwdActCnt with the same per-type rules, using getComDayCards and
    /// getComCumCards for the card entries.
    /// </summary>
    public void setActAwdActCnt(NetSocket.Request.s2c_get_ract_res msgData, Cross.Variant cliconf = null)
    {
        Cross.Variant actconf = getOpenAct1CliConf();
        awdacts awddata = null;
        for (int i = 0; i < actconf._arr.Count; ++i)
        {
            int total = 0;
            int idx1 = 0;
            Cross.Variant cliconf2 = actconf._arr[i];
            if (cliconf2["type"]._str == TYPE_AWDACT && msgData.tp == 6)
            {
                if(cliconf2.ContainsKey("isMultiId") && cliconf2["isMultiId"]._bool)
                {
                    string[] idArr = cliconf2["id"]._str.split(",");
                    idx1 = 0;
                    while (idx1 < idArr.Length)
                    {
                        awddata = GetAwdActInfo(Convert.ToUInt32(idArr[idx1]), msgData.awdacts);
                        total += getAwdActCanGetCnt(awddata, cliconf2);
                        idx1++;
                    }
                }
                else
                {
                    awddata = GetAwdActInfo(cliconf2["id"]._uint, msgData.awdacts);
                    total = getAwdActCanGetCnt(awddata, cliconf2);
                }
                _cntAct1CanGet[i] = total;
            }
            else if (cliconf2["type"]._str == TYPE_RANKACT && msgData.ractid == cliconf2["id"]._uint && msgData.tp == 2)
            {
                total = setRankActInfo(msgData, cliconf2);
                _cntAct1CanGet[i] = total;
            }
            else if (cliconf2["type"]._str == TYPE_YBACT && msgData.ractid == cliconf2["id"]._uint && msgData.tp == 10)
            {
                total = setRankActInfo(formatYbmsg(msgData.ybract), cliconf2);
                _cntAct1CanGet[i] = total;
            }
            else if (cliconf2["type"]._str == TYPE_CARDDAY)
            {
                List<msg_cards> lst = GameDataManager.cardData.getComDayCards();
                // A null card list ends the method early, leaving later act1 entries and the
                // reminder untouched.
                if (lst == null) return;
                idx1 = 0;
                while (idx1 < lst.Count)
                {
                    msg_cards card1 = lst[idx1];
                    if (card1.btn_state == 1)
                    {
                        total++;
                    }
                    idx1++;
                }
                _cntAct1CanGet[i] = total;
            }
            else if (cliconf2["type"]._str == TYPE_CARDCUM)
            {
                total = 0;
                List<msg_cards> lst = GameDataManager.cardData.getComCumCards();
                if (lst == null) return;
                idx1 = 0;
                while (idx1 < lst.Count)
                {
                    msg_cards card1 = lst[idx1];
                    if (card1.btn_state == 1)
                    {
                        total++;
                    }
                    idx1++;
                }
                _cntAct1CanGet[i] = total;
            }
            else if (cliconf2["type"]._str == TYPE_FESTACT && msgData.tp == 12)
            {
                if (isCanGetFestIvalAwd(cliconf2["id"]._uint))
                {
                    _cntAct1CanGet[i] = 1;
                }
                else
                {
                    _cntAct1CanGet[i] = 0;
                }
            }
            else if (cliconf2["type"]._str == TYPE_YBCSACT)
            {
                _cntAct1CanGet[i] = getCostYBActCnt(cliconf2);
            }
            else if (!_cntAct1CanGet.ContainsKey(i)) _cntAct1CanGet[i] = 0;
        }
        GUIManager.MainGUIPanel.ShowUIRemind();
    }

    /// <summary>
    /// Finds the record for id in mawdacts, or in the cached list when mawdacts is null or empty. A
    /// match is returned as the list's own object, so edits to it reach that list. With no match, a
    /// new record with only id set and tar null is returned; the result is never null.
    /// </summary>
    public awdacts GetAwdActInfo(uint id, List<awdacts> mawdacts = null)
    {
        List<awdacts> awdact = mawdacts;
        if (awdact == null || awdact.Count <= 0) awdact = _awdActInfo;
        awdacts rtn = new awdacts();
        if (awdact != null)
        {
            for (int i = 0; i < awdact.Count; ++i)
            {
                awdacts a = awdact[i];
                if (a.id == id)
                {
                    rtn = a;
                    break;
                }
            }
        }
        if (rtn.id == 0) rtn.id = id;
        return rtn;
    }

    /// <summary>
    /// Applies a claim result to the cached record of msgData.ractid. When records exist, the one
    /// whose tid matches gets leftcnt updated only if it was above 0, and selfgot is only ever
    /// raised to true; no match changes nothing. When tar is null, a one-record list is built from
    /// the reply and appended to the cached list as a new record.
    /// </summary>
    protected void _onGetRactAwd(NetSocket.Request.s2c_get_ract_res msgData)
    {
        awdacts d = GetAwdActInfo(msgData.ractid, null);
        if (d.tar != null)
        {
            for (int i = 0; i < d.tar.Count; ++i)
            {
                tar r = d.tar[i];
                if (r.tid == msgData.tid)
                {
                    if (r.leftcnt > 0) r.leftcnt = msgData.leftcnt;
                    if (msgData.selfgot == true) r.selfgot = msgData.selfgot;
                    break;
                }
            }
        }
        else
        {
            tar t = new tar();
            t.tid = msgData.tid;
            t.leftcnt = msgData.leftcnt;
            t.selfgot = msgData.selfgot;
            List<tar> lt = new List<tar>();
            lt.Add(t);
            d.tar = lt;
            awdacts t2 = new awdacts();
            t2.tar = d.tar;
            t2.id = msgData.ractid;
            _awdActInfo.Add(t2);
        }
        // This reply's tp is 7, which no kf rule matches, so the call fills missing slots with 0,
        // applies the slot-4 rule and refreshes the reminder.
        setKfAwdActCnt(msgData);
    }

    /// <summary>
    /// Recomputes only the counters tied to one award activity. Its kf, hf and common config
    /// entries are looked up by type and id (hf and common also by camp). Each entry found is
    /// rescored from its record in acts, or in the cache when acts is null.
    /// </summary>
    public void RecAwdAct(uint ractid, List<awdacts> acts = null)
    {
        if (acts == null)
        {
            acts = _awdActInfo;
        }
        Cross.Variant cliconf = null;
        awdacts awddata = null;
        {
            awddata = GetAwdActInfo(ractid, acts);
            cliconf = LoadConfigManager.clientGeneralConfig.GetKfActCliConf(TYPE_AWDACT, ractid);
            if (cliconf != null) KfCanGetCnt(awddata, cliconf);
            cliconf = LoadConfigManager.clientGeneralConfig.GetHfActCliConf(TYPE_AWDACT, ractid, (int)PlayerManager.characterInfo.camp);
            if (cliconf != null) HfCanGetCnt(awddata, cliconf);
            cliconf = LoadConfigManager.clientGeneralConfig.GetComActCliConf(TYPE_AWDACT, ractid, (int)PlayerManager.characterInfo.camp);
            if (cliconf != null) Act1CanGetCnt(awddata, cliconf);
        }
    }

    /// <summary>
    /// Writes at the entry's sort value, while HfCanGetCnt and Act1CanGetCnt write at sort minus
    /// one; for example, sort 3 goes to key 3 here and to key 2 there.
    /// </summary>
    protected void KfCanGetCnt(awdacts awddata, Cross.Variant cliconf)
    {
        int total = getAwdActCanGetCnt(awddata, cliconf);
        _cntKfCanGet[cliconf["sort"]._int] = total;
        GUIManager.MainGUIPanel.ShowUIRemind();
    }

    protected void HfCanGetCnt(awdacts awddata, Cross.Variant cliconf)
    {
        int total = getAwdActCanGetCnt(awddata, cliconf);
        _cntHfCanGet[cliconf["sort"]._int - 1] = total;
        GUIManager.MainGUIPanel.ShowUIRemind();
    }

    protected void Act1CanGetCnt(awdacts awddata, Cross.Variant cliconf)
    {
        int total = getAwdActCanGetCnt(awddata, cliconf);
        _cntAct1CanGet[cliconf["sort"]._int - 1] = total;
        GUIManager.MainGUIPanel.ShowUIRemind();
    }

    /// <summary>
    /// Counts claimable rank rewards for one ranked activity. A finawds tier counts when the
    /// activity is over, the reward is not yet taken and self_idx falls between rnk_begin and
    /// rnk_end. Each encourage_awd entry can then count for a player outside all tiers (self_idx 0
    /// or above the largest rnk_end). Example: with tiers 1-3 and 4-10, over and not taken,
    /// self_idx 5 gives 1, and self_idx 12 with charge_yb above 0 gives 1 per encourage entry.
    /// </summary>
    protected int setRankActInfo(NetSocket.Request.s2c_get_ract_res data, Cross.Variant clidata)
    {
        if (data == null) return 0;
        int total = 0;
        Cross.Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(clidata["type"]._str, ((Cross.Variant)clidata["id"])._int);
        uint self_idx = data.self_idx;
        bool isOver = data.act_over;
        bool isHaveGetAward = false;
        bool b = false;
        List<rank_act_info> ArrRankInfo = new List<rank_act_info>();
        rank_act_info isCanGetInfo = null;
        int maxRank = 0;
        // An fget above -9999999 is read directly, with 1 meaning taken. At or below that bound,
        // the reward counts as taken when rnkv or recrnkv is 0.
        if (data.fget > -9999999)
        {
            isHaveGetAward = data.fget == 1;
        }
        else if (data.fget <= -9999999)
        {
            if (data.rnkv == 0 || data.recrnkv == 0)
            {
                isHaveGetAward = true;
            }
        }

        Cross.Variant renwuconf = svrconf;
        for (int i = 0; i < renwuconf["finawds"]._arr.Count; ++i)
        {
            Cross.Variant excel = renwuconf["finawds"]._arr[i];
            rank_act_info tplimte = new rank_act_info();
            b = false;
            if (excel.ContainsKey("getawd_chk"))
            {
                if (isOver == true && isHaveGetAward == false && self_idx >= excel.at("rnk_begin")._uint && self_idx <= excel.at("rnk_end")._uint)
                {
                    b = true;
                }
                if (self_idx >= excel.at("rnk_begin")._uint && self_idx <= excel.at("rnk_end")._uint)
                {//当前数据在这个excel中
                    if (isHaveGetAward)
                    {
                        tplimte.is_get = isHaveGetAward;
                    }
                }
            }
            else
            {
                if (isOver == true && isHaveGetAward == false && self_idx >= excel.at("rnk_begin")._uint && self_idx <= excel.at("rnk_end")._uint)
                {
                    b = true;
                }
                if (self_idx >= excel.at("rnk_begin")._uint && self_idx <= excel.at("rnk_end")._uint)
                {//相等的阈值内
                    if (isHaveGetAward)
                    {
                        tplimte.is_get = isHaveGetAward;
                    }
                }
            }

            // maxRank ends as the largest rnk_end across tiers, which marks where the encourage
            // awards begin.
            if (excel.at("rnk_end")._uint > maxRank)
            {//最大的那个情况
                maxRank = excel.at("rnk_end")._int;
            }

            tplimte.can_get = b;
            tplimte.rnk_begin = excel.at("rnk_begin")._uint;
            tplimte.rnk_end = excel.at("rnk_end")._uint;
            // Tiers with rnk 1 count the same way but are not added to ArrRankInfo.
            if (excel["rnk"]._uint == 1)
			{
				if (tplimte.can_get)
				{
					total++;
				}

			}
			else
			{
				if(tplimte.can_get)
				{
					total++;
				}
				ArrRankInfo.Add(tplimte);
			}
        }
        if (svrconf.ContainsKey("encourage_awd"))
        {
            for (int i = 0; i < svrconf["encourage_awd"]._arr.Count; ++i)
            {
                Cross.Variant encourageAward = svrconf["encourage_awd"]._arr[i];
                isCanGetInfo = new rank_act_info();
                isCanGetInfo.can_get = false;
                const int valZero = 0;
                isCanGetInfo.rnk_begin = valZero;//奖励最大的值
                isCanGetInfo.rnk_end = valZero;//奖励最小的值
                if (self_idx <= 0 || self_idx > maxRank)
                {//自己不在排行榜前10名之类的
                    if (isOver && !isHaveGetAward)
                    {
                        if (encourageAward.ContainsKey("attchk") && encourageAward["attchk"][0]["name"]._str == "level")
                        {
                            if (encourageAward.at("attchk")[0]["name"]._str == "level")
                            {
                                uint tmpLvl = 0;
                                // The level check passes rnkv to chkLvl, or recrnkv when rnkv is
                                // 0.
                                if (data.rnkv > 0)
                                {
                                    tmpLvl = data.rnkv;
                                }
                                else if (data.recrnkv > 0)
                                {
                                    tmpLvl = data.recrnkv;
                                }
                                b = chkLvl(encourageAward.at("attchk")[0], tmpLvl);
                            }
                            else
                            {
                                b = checks.is_attchk(encourageAward.at("attchk"), PlayerManager.characterInfo, null, false);
                            }
                        }
                        else
                        {
                            // Without a level check, a player with charge_yb above 0 qualifies
                            // only by ranking past maxRank; otherwise rnkv or recrnkv must reach
                            // the entry's rnkv.
                            if (data.charge_yb > 0)
                            {
                                b = self_idx > maxRank;
                            }
                            else
                            {
                                b = data.rnkv >= encourageAward.at("rnkv")._uint ||
                                data.recrnkv >= encourageAward.at("rnkv")._uint;
                            }
                        }
                        isCanGetInfo.can_get = b;
                    }
                }
                if (self_idx <= 0 || self_idx > maxRank)
                {
                    if (isHaveGetAward)
                    {
                        isCanGetInfo.is_get = isHaveGetAward;
                    }
                }
                if (isCanGetInfo.can_get)
                {
                    total++;
                }
                ArrRankInfo.Add(isCanGetInfo);
            }
        }
        return total;
    }
	/// <summary>
	/// True when attchk has a min and val is nonzero and at least min; for example, min 50 with val
	/// 60 gives true, and val 0 gives false.
	/// </summary>
	protected bool chkLvl(
		Cross.Variant attchk
		,uint val
		)
	{
        int lvl = 0;
        if (attchk.ContainsKey("min"))
        {
            lvl = attchk["min"]._int;
            if (lvl <= val && val != 0)
            {
                return true;
            }
        }
        return false;
	}

	/// <summary>
	/// Reshapes charge-rank data into a rank reply so setRankActInfo can score it. gotawd maps to
	/// fget 1 or 0, which keeps it out of the -9999999 branch. self_ybs becomes rnkv when above
	/// that bound. charge_yb comes from the day's kf cumulative charge, or is 0.
	/// </summary>
	public NetSocket.Request.s2c_get_ract_res formatYbmsg(ybract ybmsg)
    {
        NetSocket.Request.s2c_get_ract_res msg = new NetSocket.Request.s2c_get_ract_res();
        msg.self_idx = 0;
        if (ybmsg.self_idx > 0)
        {
            msg.self_idx = ybmsg.self_idx;
        }
        if (ybmsg.gotawd)
        {
            msg.fget = 1;
        }
        else
        {
            msg.fget = 0;
        }
        if (ybmsg.act_over)
        {
            msg.act_over = ybmsg.act_over;
        }
        if (ybmsg.self_ybs > -9999999)
        {
            msg.rnkv = (uint)ybmsg.self_ybs;
        }
        // Only the cid and name of each ranked entry are carried into top.
        if (ybmsg._rnkary != null)
        {            //【前三档的玩家数据】
            List<top> mtop = new List<top>();
            for (int i = 0; i < ybmsg._rnkary.Count; i++)
            {
                top t = new top();
                rnkary tmp = ybmsg._rnkary[i];
                t.cid = tmp.cid;
                t.name = ybmsg._rnkary[i].name;
                mtop.Add(t);
            }
            msg.top = mtop;
        }
        _kf_charge_cumulate tmpData = GameDataManager.cardData.getDataKfchargeCumulate();
        if (tmpData != null && tmpData.tcyb_kf > 0)
        {//【今日玩家充值元宝数】
            msg.charge_yb = tmpData.tcyb_kf;
        }
        else
        {
            msg.charge_yb = 0;
        }
        return msg;
    }
    private List<awdacts> formatAwdacts(Dictionary<uint, NetSocket.Request.s2c_get_ract_res> rank_act_info)
    {
        return null;
    }
    
    /// <summary>
    /// True when the festival's next unclaimed target can be bought with items in the bag. Config
    /// targets are walked from index 1. hasget compares the config cnt with the cached record at i
    /// minus one, but only where the cache has more than i records, and unfin is checked only at
    /// index records + 1. Example: with two cached records and five config targets, only index 3
    /// can pass, hasget stays false there, so the result is whether the bag holds target 3's cost
    /// items.
    /// </summary>
    protected bool isCanGetFestIvalAwd(uint ractid)
    {
        if (!_festivalData.ContainsKey(ractid))
        {
            return false;
        }

        Cross.Variant actConf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(TYPE_FESTACT, (int)ractid);
        Cross.Variant targets = actConf["target"];
        bool unfin = false;
        bool hasget = false;
        for (int i = 1; i < targets._arr.Count; ++i)
        {
            unfin = false;
            hasget = false;
            festact fa = this._festivalData[ractid];
            if (fa.tar.Count > i)
            {
                hasget = (targets._arr[i]["cnt"]._uint) >= this._festivalData[ractid].tar[(uint)(i - 1)].cnt;
            }
            if ((i == this._festivalData[ractid].tar.Count + 1))
            {
                unfin = canGetMod7Awd(targets._arr[i]["cost"][0]["itm"]);
            }
            if (unfin && !hasget)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True when the bag holds at least cnt of every listed item; an empty list gives true.
    /// </summary>
    protected bool canGetMod7Awd(Cross.Variant costitm)
    {
        int own = 0;
        for (int i = 0; i < costitm._arr.Count; ++i)
        {
            Cross.Variant ci = costitm._arr[i];
            own = PlayerManager.bagPacks.GetItemCount(ci["id"]._int);
            if (own < ci["cnt"]._int) return false;
        }
        return true;
    }
    /// <summary>
    /// Returns 1 when the cached rank self_idx lies between 1 and the number of finawds tiers, the
    /// activity is over and the award is not taken. Otherwise it returns 0, including when no data
    /// is cached. Example: with three tiers, self_idx 2 gives 1 and self_idx 4 gives 0.
    /// </summary>
    protected int getCostYBActCnt(Cross.Variant cliconf)
    {
        uint ractid = cliconf["id"]._uint;
        Cross.Variant svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(
            cliconf["type"]._str, (int)ractid);
        uint self_idx = 0;
        if (_csActInfo.ContainsKey(ractid) && _csActInfo[ractid].self_idx > 0)
        {
            self_idx = _csActInfo[ractid].self_idx;
        }
        else return 0;
        csract d = _csActInfo[ractid];
        for (int i = 0; i < svrconf["finawds"]._arr.Count; ++i)
        {
            if (self_idx == (i + 1) && IsActOver(svrconf) &&
                _csActInfo[ractid].gotawd == false)
            {
                return 1;
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns the progress record for actid, or a new empty one with tar null when nothing is
    /// cached or matches; the result is never null.
    /// </summary>
    public awdacts GetTargetactInfo(uint actid)
    {
        awdacts rtn = new awdacts();
        if (_targetActInfo == null) return rtn;
        for (int i = 0; i < _targetActInfo.Count; ++i)
        {
            awdacts a = _targetActInfo[i];
            if (a.id == actid)
            {
                rtn = a;
                break;
            }
        }
        return rtn;
    }
    /// <summary>
    /// Checks one target's requirement against the player. Only the first key present, in the order
    /// attchk, killmon, slvl_chk, noblv_chk, pet_breeder_chk, is checked, and a target with none of
    /// them passes.
    /// </summary>
    protected bool _isCanGet(uint actid, Cross.Variant target, awdacts svrInfo)
    {
        int len = 0;
        if (target.ContainsKey("attchk"))
        {
            for (len = 0; len < target["attchk"]._arr.Count; ++len)
            {
                Cross.Variant tmp = target["attchk"]._arr[len];
                // For attchk entries, level must reach min and carrlvl must reach equal; other
                // names are ignored.
                if (tmp["name"]._str == "level" && PlayerManager.characterInfo.level < tmp["min"]._uint) return false;
                if (tmp["name"]._str == "carrlvl" && PlayerManager.characterInfo.carrlvl < tmp["equal"]._int) return false;
            }
        }
        else if (target.ContainsKey("killmon"))
        {
            awdacts awdtardata = GetTargetactInfo(actid);
            // The record's cnt is the number of kills still needed, so the target passes at 0 or
            // below. With no record the count defaults to 10 and the target fails. Example: cnt 3
            // fails and cnt 0 passes.
            int killcnt = 10;
            if (awdtardata.tar != null)
            {
                for (len = 0; len < awdtardata.tar.Count; ++len)
                {
                    tar rec = awdtardata.tar[len];
                    if (rec.tid == target.at("tid")._uint)
                    {
                        killcnt = (int)rec.cnt;
                        break;
                    }
                }
            }
            return killcnt <= 0;
        }
        else if (target.ContainsKey("slvl_chk"))
        {
            bool b = false;
			NetSocket.Request.s2c_get_lvlmis_res miss_data = GameDataManager.levelData.get_lvlmis_data();
            if (miss_data != null)
            {
                uint cur_one = miss_data.chapter;
                uint cur_two = miss_data.idx;
                // Chapter 0 is read as 1, and an entered stage counts as one more. Example: a
                // requirement of chapter 2 stage 5 passes at chapter 2 stage 4 once that stage is
                // entered, or anywhere in chapter 3.
                if (cur_one == 0)
                {
                    cur_one = 1;
                }
                if (miss_data.is_enter)
                {
                    cur_two++;
                }
                if (cur_one > target["slvl_chk"][0]["chapter"]._int)
                {
                    b = true;
                }
                else if (cur_one == target["slvl_chk"][0]["chapter"]._int && cur_two >= target["slvl_chk"][0]["idx"]._int)
                {
                    b = true;
                }
            }
            if (!b)
            {
                return false;
            }
        }
        else if (target.ContainsKey("noblv_chk"))
        {
            uint cur_lv = PlayerManager.characterInfo.noblv;
            if(cur_lv < target["noblv_chk"][0]["lvl"]._uint)
            {
                return false;
            }
        }
        else if (target.ContainsKey("pet_breeder_chk"))
        {
            uint cur_lv = PlayerManager.characterInfo.pet_breeder_lvl;
            if(cur_lv < target["pet_breeder_chk"][0]["lvl"]._uint)
            {
                return false;
            }
        }
        return true;
    }
}
