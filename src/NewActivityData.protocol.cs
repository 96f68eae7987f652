/*
 * Sends the activity requests and answers the activity UI's queries from the caches. Each sender
 * fills a c2s_get_ract with a tp code and the ids it needs, and the reply with that tp comes back
 * through GetActivityRes. Queries either return cached data, or fire a request and return null
 * until the reply lands; GetRankInfo refetches on expiry and GetYbRankInfo throttles by time.
 * Award views follow two modes: _refershFirMode builds a row per target, while
 * _setSecModeRightInfo picks one claimable target into _curCanGetInfo, which get_normal_act_awds()
 * later sends. The shopping helpers turn cached buy counts into button states.
 */
using System;
using System.Collections.Generic;
using NetSocket;
using Cross;

public partial class NewActivityData
{
    /// <summary>
    /// Handler for player message 84. The activity view is redrawn, and if an open kf award
    /// activity has a kill target, kill info is updated and that activity's records are fetched
    /// again.
    /// </summary>
    public void GetNewKfActiveInfo(NetSocket.Request.s2c_ply_msg data)
    {
        GameDataManager.lguiNewKfActivityData.RefreshActivityInfo();
        uint ract_id = IsHaveOpenKillmonAct();
        if (ract_id > 0)
        {
            GameDataManager.playerFunData.UpdateKfActiveKillMonInfo();
            flush_normal_act(ract_id);
        }
    }

    /// <summary>
    /// Returns the id of the first open kf award activity that has a killmon target, or 0 when
    /// there is none; the window check passes no client config.
    /// </summary>
    public uint IsHaveOpenKillmonAct()
    {
        Cross.Variant actconfs = getOpenKFActCliConf();
        Cross.Variant svrconf = null;
        for (int i = 0; i < actconfs._arr.Count; ++i)
        {
            var cliconf = actconfs._arr[i];
            svrconf = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(cliconf["type"]._str, cliconf.at("id")._int);
            if (!IsNeedGetInfo(cliconf["type"]._str, svrconf)) continue;
            if (cliconf["type"]._str == TYPE_AWDACT)
            {
                for (int j = 0; j < svrconf["target"]._arr.Count; j++)
                {
                    Cross.Variant tmp = svrconf["target"]._arr[j];
                    if (tmp.ContainsKey("killmon"))
                    {
                        return cliconf["id"]._uint;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Sends a tp 7 claim only when actid, tid and awdid are all nonzero.
    /// </summary>
    protected void _getAwdActAwd(first_mode data)
    {
        if (data != null && data.actid > 0 && data.tid > 0 && data.awdid > 0)
        {
            get_normal_act_awds(data.actid, data.tid, data.awdid);
        }
    }

    /// <summary>
    /// With a charge-rank activity selected, the claim goes out as tp 11; otherwise it goes out as
    /// tp 5. Both need a nonzero actid and awdid.
    /// </summary>
    public void _getRankAwd(first_mode data)
    {
        if (data != null && data.actid > 0 && data.awdid > 0)
        {
            if (_curSelectAct != null && _curSelectAct.type == TYPE_YBACT)
            {
                get_rank_act_awds(data.actid, data.awdid);
            }
            else
            {
                get_total_award(data.actid, data.awdid);
            }
        }
    }

    /// <summary>
    /// Sends tp 11 whatever activity is selected.
    /// </summary>
    public void _getRankAwdyb(first_mode data)
    {
        if (data != null && data.actid > 0 && data.awdid > 0)
        {
            get_rank_act_awds(data.actid, data.awdid);
        }
    }

    /// <summary>
    /// Returns the cached spend-ranking data for ractid, or null before its first tp 14 reply.
    /// </summary>
    public csract GetYbCostInfo(uint ractid)
    {
        csract rtn = null;
        if (_csActInfo.ContainsKey(ractid))
        {
            rtn = _csActInfo[ractid];
        }
        return rtn;
    }

    /// <summary>
    /// Returns the cached tp 16 reply for ractid, or null before the first one arrives.
    /// </summary>
    public NetSocket.Request.s2c_get_ract_res GetShopActInfo(uint ractid)
    {
        NetSocket.Request.s2c_get_ract_res rtn = null;
        if (_shopActInfo.ContainsKey(ractid))
        {
            rtn = _shopActInfo[ractid];
        }
        return rtn;
    }

    /// <summary>
    /// Returns how many times the item with this tpid was bought, or 0 when there is no cached data
    /// or no matching item.
    /// </summary>
    public int getBuyBtnCnt(uint tpid, uint curSelectActId)
    {
        NetSocket.Request.s2c_get_ract_res ractData = GetShopActInfo(curSelectActId);
        if (ractData == null)
        {
            return 0;
        }

        shoppingact data = null;
        bool isHave = false;

        for (int i = 0; i < ractData.shoppingact.Count; i++)
        {
            data = ractData.shoppingact[i];
            if (data.tpid == tpid)
            {
                isHave = true;
                break;
            }
        }
        // isHave guards the case where the loop ended without a match and data holds the last
        // item.
        if (isHave && data != null)
        {
            return (int)data.buycnt;
        }

        return 0;
    }

    //得到购买按钮的显示状态
    public int getBuyBtnState(uint idx, uint curSelectActId)
    {
        // Returns 1 when buyable, 0 when the item's maxply limit is reached and -1 when its buycnt
        // limit is reached. -1 wins because it is checked last, and no cached reply means 1.
        // Example: a buycnt limit of 5 with 5 bought gives -1 whatever maxply says.
        Variant actClientData = LoadConfigManager.svrGeneralConfig.GetShoppingActConf(curSelectActId);
        NetSocket.Request.s2c_get_ract_res ractData = GetShopActInfo(curSelectActId);
        // The button index is turned into a tpid through the tpid-sorted item order.
        int tpid = getCurBuyTpid((int)idx, curSelectActId);

        if (ractData == null)
        {
            return 1;
        }

        bool isFinishBuyCount = false;
        shoppingact data = null;
        for (int i = 0; i < ractData.shoppingact.Count; i++)
        {
            data = ractData.shoppingact[i];
            if (data.tpid == tpid)
            {
                isFinishBuyCount = true;
                break;
            }
        }
        bool isBuyedCount = false;
        if (isFinishBuyCount && data != null)
        {
            // Limits come from the server shopping config item with the same tpid.
            isBuyedCount = data.buycnt >= getShopItemConfByTpid(actClientData, tpid)["buycnt"]._uint;
        }

        bool isFinishMaxPly = false;
        maxply mply = null;
        // maxply counts are optional in the reply; without them that limit is never hit.
        if (ractData.maxply != null)
        {
            for (int i = 0; i < ractData.maxply.Count; i++)
            {
                mply = ractData.maxply[i];
                if (mply.tpid == tpid)
                {
                    isFinishMaxPly = true;
                    break;
                }
            }
        }
        bool isBuyedMaxPly = false;
        if (isFinishMaxPly)
        {
            isBuyedMaxPly = mply.buycnt >= getShopItemConfByTpid(actClientData, tpid)["maxply"]._uint;
        }

        int showState = 1;

        if (isBuyedMaxPly)
        {
            showState = 0;
        }

        if (isBuyedCount)
        {
            showState = -1;
        }

        return showState;
    }

    //获取当前第几个活动道具的tpid
    public int getCurBuyTpid(int idx, uint curSelectActId)
    {
        // Returns the tpid at position idx after sorting the activity's items by tpid ascending,
        // or 0 when idx is past the end; for example, tpids 30, 10, 20 with idx 1 give 20.
        Variant actClientData = LoadConfigManager.svrGeneralConfig.GetShoppingActConf(curSelectActId);
        List<Variant> sortTable = new List<Variant>();

        for (int i = 0; i < actClientData["item"]._arr.Count; i++)
        {
            Variant shopItm = actClientData["item"]._arr[i];
            sortTable.Add(shopItm);
        }

        sortTable.Sort((a, b) => {
            return a["tpid"]._uint.CompareTo(b["tpid"]._uint);
        });
        
        if (sortTable.Count <= idx || sortTable[idx] == null)
        {
            return 0;
        }

        return sortTable[idx]["tpid"]._int;
    }

    /// <summary>
    /// Returns the item config with this tpid, or null.
    /// </summary>
    private Variant getShopItemConfByTpid(Variant actClientData, int tpid)
    {
        for (int i = 0; i < actClientData["item"]._arr.Count; i++)
        {
            Variant shopItm = actClientData["item"]._arr[i];
            if (shopItm["tpid"]._int == tpid)
            {
                return shopItm;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds one row per config target for the first award mode. Each row has remaining-count text
    /// for attchk targets, kill progress for killmon targets, and selfgot from the matching record.
    /// canGet is set when _isCanGet passes and the record's leftcnt is not 0. Every row becomes
    /// unclaimable once the activity is over, and the rows go to refreshFirModeInfo.
    /// </summary>
    public void _refershFirMode(awdacts data, string type, int id)
    {

        Cross.Variant excel = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(type, id);
        bool isCanGet = false;
        bool isGet = true;

        List<first_mode> rightInfo = new List<first_mode>();
        first_mode tmp4 = null;
        for (int i = 0; i < excel["target"]._arr.Count; ++i)
        {
            Cross.Variant d2 = excel["target"]._arr[i];
            tmp4 = new first_mode();
            tmp4.tid = d2["tid"]._uint;
            tmp4.selfgot = false;
            isCanGet = true;
            if (d2.ContainsKey("attchk"))
            {
                tmp4.left_cnt_str = _getLeftCnt(d2, data);
            }
            else if (d2.ContainsKey("killmon"))
            {
                tmp4.mon_cnt_str = _getKillMonInfo((uint)id, d2);
            }
            if (data.tar != null)
            {
                for (int j = 0; j < data.tar.Count; ++j)
                {
                    tar rec = data.tar[j];
                    if (rec.tid == d2.at("tid")._uint)
                    {
                        tmp4.selfgot = rec.selfgot;
                        isGet = rec.leftcnt != 0;
                        break;
                    }
                }
            }
            isCanGet = (_isCanGet((uint)id, d2, data) ? isGet : false);

            if (IsActOver(excel))
            {
                isCanGet = false;
            }

            tmp4.canGet = isCanGet;
            rightInfo.Add(tmp4);
        }

        GameDataManager.lguiNewKfActivityData.refreshFirModeInfo(rightInfo);
    }

    /// <summary>
    /// Sets the second award mode's button. _setSecModeRightInfo runs first and sets _curCanGetInfo
    /// and a first button state; when it chose a claim target, the state computed here replaces
    /// that one. The button is 0 unless the activity is over and the chosen target passes the
    /// fin_get_awd gate; it is then 2 if the target's record is claimed and 1 if not.
    /// </summary>
    public void _refreshSecMode(awdacts data, string type, int id)
    {
        Cross.Variant excel = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId(type, id);
        _setSecModeRightInfo(id, excel);
        if (_curCanGetInfo == null) return;
        
        awdacts awdtardata = GetTargetactInfo(data.id);
        bool isCanGet = false, selfgot = false;
        bool isOver = true;
        bool attrChkPassed = false;
        int canGetTaId = 0;

        if (!IsActOver(excel)) isOver = false;
        else
        {
            for(int i = 0; i < excel["target"]._arr.Count; i++)
            {
                Variant chkAttrTa = excel["target"]._arr[i];
                if (chkAttrTa["tid"]._uint == this._curCanGetInfo.tid)
                {
                    canGetTaId = chkAttrTa["tid"]._int;
                    // Progress flags are read by target position i.
                    attrChkPassed = !excel["fin_get_awd"]._bool || (awdtardata.tar != null && awdtardata.tar[i].can_get_awd);
                    isCanGet = true;
                    break;
                }
            }
        }
        if (data.tar != null)
		{
			for (int i= 0; i < data.tar.Count; ++i)
            {
                tar rec = data.tar[i];
                if (rec.tid == this._curCanGetInfo.tid)
                {
                    selfgot = rec.selfgot;
                }
            }
        }

        int btnState = 1;//未领取 领取按钮变绿
        if (isCanGet && !selfgot)
        {
            btnState = 1;
        }
        else if(isCanGet)
        {
            if (selfgot)
            {
                btnState = 2;//已领取 按钮显示已领完
            }
        }

        if(!isOver || !attrChkPassed)
        {
            btnState = 0;//按钮灰掉
        }
        GameDataManager.lguiNewKfActivityData.SetGetBtnEnable(btnState, canGetTaId);
    }

    /// <summary>
    /// Picks the target a claim would use. If any progress record has can_get_awd, the first target
    /// passing the fin_get_awd gate is chosen; otherwise it is the first whose thresholds
    /// _isAttReach accepts. Within that target, the first award whose attchk the player passes
    /// becomes _curCanGetInfo, provided the target's progress flag is set.
    /// </summary>
    protected void _setSecModeRightInfo(int ractid, Variant svrConf)
    {
        _curCanGetInfo = null;
        awdacts data = GetAwdActInfo((uint)ractid);
        awdacts awdtardata = GetTargetactInfo((uint)ractid);
        Variant tars = svrConf["target"];
        Variant tmp = null;
        Variant chkAttrTa = null;
        bool attrChkPassed = false;
        bool isCanGet = false;
        if (tars != null)
        {
            for (int i = 0; i < tars._arr.Count; ++i)
            {
                tmp = getItemAttchkStr(tars._arr[i], ractid);
                attrChkPassed = !svrConf["fin_get_awd"]._bool || (awdtardata.tar != null && awdtardata.tar[i].can_get_awd);
                if (awdtardata.tar != null && isHaveSvrCanGet(awdtardata.tar))
                {
                    if (attrChkPassed)
                    {
                        isCanGet = (awdtardata.tar != null && awdtardata.tar[i].can_get_awd);
                        chkAttrTa = tars._arr[i];
                        break;
                    }
                }
                else
                {
                    if (_isAttReach(tmp))
                    {
                        isCanGet = (awdtardata.tar != null && awdtardata.tar[i].can_get_awd);
                        chkAttrTa = tars._arr[i];
                        break;
                    }
                }
            }
        }
        Variant awds = null;
        int canGetTaId = 0;
        int btnState = 0;
        if(chkAttrTa != null)
        {
            for (int i = 0; i < chkAttrTa["awd"]._arr.Count; ++i)
            {
                Variant awd = chkAttrTa["awd"]._arr[i];
                if (checks.is_attchk(awd["attchk"], PlayerManager.characterInfo))
                {
                    awds = UIUtility.GetAwardItems(awd);
                    if (isCanGet == true)
                    {
                        _curCanGetInfo = new first_mode();
                        _curCanGetInfo.actid = (uint)ractid;
                        canGetTaId = chkAttrTa["tid"]._int;
                        _curCanGetInfo.tid = chkAttrTa["tid"]._uint;
                        _curCanGetInfo.awdid = awd["awdid"]._uint;
                        _curCanGetInfo.type = TYPE_AWDACT;
                    }
                    break;
                }
            }
            // The button is 2 when the first record is claimed and the target can be claimed, 1
            // when it can be claimed, and 0 otherwise. A failed gate on the last target examined
            // forces 0.
            if ((data.tar != null && data.tar[0].selfgot) && (isCanGet != false))
            {
                btnState = 2;//领完
            }
            else if (isCanGet)
            {
                btnState = 1;//可领取
            }
        }

        if(!attrChkPassed)
        {
            btnState = 0;//等级未到
        }

        GameDataManager.lguiNewKfActivityData.SetGetBtnEnable(btnState, canGetTaId);
    }

    /// <summary>
    /// Returns 1 when the award activity is in its window and every target's thresholds are
    /// reached, 2 when the first record is also claimed, and 0 otherwise; GetContinueLoginData
    /// collects these per activity.
    /// </summary>
    protected int getSecModeRightInfo(int ractid, Variant svrConf)
    {
        awdacts data = GetAwdActInfo((uint)ractid);
        awdacts awdtardata = GetTargetactInfo((uint)ractid);
        Variant tars = svrConf["target"];
        Variant tmp = null;
        bool isCanGet = false;

        if (tars != null)
        {
            isCanGet = IsNeedGetInfo(TYPE_AWDACT, svrConf);
            if (isCanGet)
            {
                for (int i = 0; i < tars._arr.Count; ++i)
                {
                    tmp = getItemAttchkStr(tars._arr[i], ractid);
                    if (!_isAttReach(tmp))
                    {
                        isCanGet = false;
                        break;
                    }
                }
            }
        }

        int btnState = 0;
        if ((data.tar != null && data.tar[0].selfgot) && (isCanGet != false))
        {
            btnState = 2;//已领
        }else if(isCanGet)
        {
            btnState = 1;
        }
        return btnState;
    }

    /// <summary>
    /// True when any record has can_get_awd; an empty list gives false.
    /// </summary>
    protected bool isHaveSvrCanGet(List<tar> arr)
    {
        for (int i = 0; i < arr.Count; ++i)
        {
            tar a = arr[i];
            if (a.can_get_awd)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks a threshold Variant from getItemAttchkStr against the player. The chapter check can
    /// only set f, while each other key returns false as soon as it fails. An empty Variant gives
    /// false. Example: {level 30} with player level 35 gives true.
    /// </summary>
    protected bool _isAttReach(Variant check)
    {
        bool f = false;
        if (check.ContainsKey("chapter"))
        {
            NetSocket.Request.s2c_get_lvlmis_res miss_data = GameDataManager.levelData.get_lvlmis_data();
            if (miss_data != null)
            {
                uint cur_one = miss_data.chapter;
                uint cur_two = miss_data.idx;
                if (cur_one == 0)
                {
                    cur_one = 1;
                }
                if (miss_data.is_enter)
                {
                    cur_two ++;
                }
                if(cur_one > check["chapter"]._uint)
                {
                    f = true;
                }
                else if (cur_one == check["chapter"]._uint && cur_two >= check["idx"]._uint)
                {
                    f = true;
                }
            }
        }
        if (check.ContainsKey("noblvl"))
        {
            if (PlayerManager.characterInfo.noblv >= check["noblvl"]._uint)
            {
                f = true;
            }else
            {
                return false;
            }
        }
        if (check.ContainsKey("pet_lvl"))
        {
            if (PlayerManager.characterInfo.pet_breeder_lvl >= check["pet_lvl"]._uint)
            {
                f = true;
            }else
            {
                return false;
            }
        }
        if (check.ContainsKey("level"))
        {
            if (PlayerManager.characterInfo.level >= check["level"]._uint)
            {
                f = true;
            }else
            {
                return false;
            }
        }
        if (check.ContainsKey("cdol_tm"))
        {
            // Online time is cdol_tm_old plus the whole seconds elapsed since serverTime, compared
            // with cdol_tm.
            if (PlayerManager.characterInfo.cdol_tm_old + (uint)((Connection.cur_server_tm - PlayerManager.characterInfo.serverTime) / 1000) >= check["cdol_tm"]._uint)
            {
                f = true;
            }else
            {
                return false;
            }
        }
        if (check.ContainsKey("combpt"))
        {
            if (PlayerManager.characterInfo.combpt >= check["combpt"]._uint)
            {
                f = true;
            }else
            {
                return false;
            }
        }
        return f;
    }

    /// <summary>
    /// Flattens a target's requirement into thresholds for _isAttReach. attchk names map to level,
    /// carrlvl, cdol_tm or combpt. Otherwise the first present of slvl_chk, pet_breeder_chk,
    /// noblv_chk or a rank range (unless id is 3) is used. Unrecognised targets give an empty
    /// Variant.
    /// </summary>
    public Variant getItemAttchkStr(Variant tar, int id)
    {
        Variant haveAttr = new Variant();
        if (tar.ContainsKey("attchk"))
        {
            for (int i = 0; i < tar.at("attchk")._arr.Count; ++i)
            {
                Variant a = tar.at("attchk")._arr[i];
                if (a["name"]._str == "level")
                {
                    haveAttr["level"] = new Variant();
                    haveAttr["level"] = a["min"]._uint;
                }
                else if (a["name"]._str == "carrlvl")
                {
                    haveAttr["carrlvl"] = new Variant();
                    haveAttr["carrlvl"] = a["equal"]._uint;
                }
                else if (a["name"]._str == "cdol_tm")
                {
                    haveAttr["cdol_tm"] = new Variant();
                    haveAttr["cdol_tm"] = a["equal"]._uint;
                }
                else if(a["name"]._str == "combpt")
                {
                    haveAttr["combpt"] = new Variant();
                    haveAttr["combpt"] = a["equal"]._uint;
                }
            }
        }
        else if (tar.ContainsKey("slvl_chk"))
        {
            haveAttr["chapter"] = new Variant();
            haveAttr["chapter"] = tar["slvl_chk"][0]["chapter"]._uint;
            haveAttr["idx"] = new Variant();
            // The stage index is stored plus one, so _isAttReach needs the stage after the
            // configured one; for example, idx 4 becomes 5.
            haveAttr["idx"] = tar["slvl_chk"][0]["idx"]._uint + 1;
        }else if(tar.ContainsKey("pet_breeder_chk"))
        {
            uint tmpLvl = tar["pet_breeder_chk"][0]["lvl"]._uint;
            haveAttr["pet_lvl"] = new Variant();
            haveAttr["pet_lvl"] = tmpLvl;
        }else if(tar.ContainsKey("noblv_chk"))
        {
            haveAttr["noblvl"] = new Variant();
            haveAttr["noblvl"] = tar["noblv_chk"][0]["lvl"]._uint;
        }
        else if (tar.ContainsKey("rnk_begin") && tar.ContainsKey("rnk_end") && id != 3)
        {//不是首储，等级豪华 ，是否能得到排名
            haveAttr["rnk_begin"] = new Variant();
            haveAttr["rnk_begin"] = tar["rnk_begin"]._uint;
            haveAttr["rnk_end"] = new Variant();
            haveAttr["rnk_end"] = tar["rnk_end"]._uint;
        }
        return haveAttr;
    }

    /// <summary>
    /// Builds "leftcnt/maxply" text; for example, leftcnt 2 with maxply "5" gives "2/5". Without a
    /// matching record the text is maxply alone, or empty.
    /// </summary>
    protected string _getLeftCnt(Variant tar, awdacts svrInfo)
    {
        string str = string.Empty;
        if (tar.ContainsKey("maxply"))
        {
            str = tar["maxply"]._str;
        }

        if (svrInfo.tar != null)
        {
            for (int i = 0; i < svrInfo.tar.Count; ++i)
            {
                var a = svrInfo.tar[i];
                if (tar["tid"]._uint == a.tid)
                {
                    str = a.leftcnt + "/" + str;
                }
            }
        }        
        return str;
    }

    /// <summary>
    /// Builds "done/total" kill text, treating the record's cnt as kills still needed. Example:
    /// total 10 with cnt 3 gives "7/10", cnt 0 gives "10/10", and no record gives "0/10".
    /// </summary>
    protected string _getKillMonInfo(uint actid, Variant tar)
    {
        string str = string.Empty;
        int total = tar.at("killmon")[0].at("cnt")._int;
        int vov = 0;
        awdacts awdtardata = GetTargetactInfo(actid);
        bool isHasKillRecord = false;
        if (awdtardata.tar != null)
        {
            for (int i = 0; i < awdtardata.tar.Count; i++)
            {
                var l = awdtardata.tar[i];
                if (l.tid == tar["tid"]._uint)
                {
                    isHasKillRecord = true;
                    vov = (int)l.cnt;
                    break;
                }
            }
        }
        
        if (vov == 0 && isHasKillRecord != false)
        {
            str = total + "/" + total;
        }
        else if (isHasKillRecord)
        {
            str = (total - vov) + "/" + total;
        }
        else
        {
            str = "0/" + total;
        }

        return str;
    }

    /// <summary>
    /// Returns a new third_mode filled from the cached rank summary, with the rank list merged in
    /// when cached. When nothing is cached, or a running activity's data has expired, it requests
    /// fresh data and returns null; callers retry after the tp 2 reply.
    /// </summary>
    public third_mode GetRankInfo(int id, Cross.Variant msgdata = null)
    {
        uint rankid = (uint)id;
	    if (_rankActInfo == null || !_rankActInfo.ContainsKey(rankid))
		{
            get_rank_info(rankid);
            return null;
		}
        else if (!_rankActInfo[rankid].act_over && isInfoTimeOut(_rankActInfo[rankid].expire_tm))
        {
            get_rank_info(rankid);
            return null;
        }
        else
        {
            third_mode rank_act_data = new third_mode();
            NetSocket.Request.s2c_get_ract_res tmp = _rankActInfo[rankid];
            rank_act_data.act_over = tmp.act_over;
            rank_act_data.encAwdState = tmp.encAwdState;
            rank_act_data.expire_tm = tmp.expire_tm;
            rank_act_data.finAwdState = tmp.finAwdState;
            rank_act_data.ractid = tmp.ractid;
            rank_act_data.recrnkv = tmp.recrnkv;
            rank_act_data.rnkv = tmp.rnkv;
            rank_act_data.rnkvdist = tmp.rnkvdist;
            rank_act_data.self_idx = tmp.self_idx;
            rank_act_data.top = tmp.top;
            rank_act_data.total_cnt = tmp.total_cnt;
            rank_act_data.tp = tmp.tp;
            rank_act_data.fget = tmp.fget;
			if (_rankActRankInfo != null && _rankActRankInfo.ContainsKey(rankid))
            {
                NetSocket.Request.s2c_get_ract_res rank_tmp = _rankActRankInfo[rankid];
                rank_act_data.rnk_pls = rank_tmp.rnk_pls;
                rank_act_data.pls = rank_tmp.pls;
            }
            return rank_act_data;
        }
    }

    /// <summary>
    /// Scores Count consecutive award activities starting at id, stopping early at the first id
    /// without config; for example, id 100 with Count 12 covers 100 to 111.
    /// </summary>
    public List<int> GetContinueLoginData(int id, int Count = 12)
    {
        List<int> rtn = new List<int>();
        for (int i = 0; i < Count; i++)
        {
            Cross.Variant excel = LoadConfigManager.svrGeneralConfig.GetActConfByTypeId("awdact", i + id);
            if (excel == null) break;
            int retber = getSecModeRightInfo(excel["id"]._int, excel);
            rtn.Add(retber);
        }
        return rtn;
    }

    /// <summary>
    /// expire_tm is in seconds and is scaled by 1000 to compare with the server clock.
    /// </summary>
    private bool isInfoTimeOut(uint tm)
    {
	    long cur = NetSocket.Connection.cur_server_tm;
        return cur >= (long)tm * 1000;
    }

    /// <summary>
    /// Returns cached charge-rank data, possibly null, right away. A refresh request goes out at
    /// most once per 600 000 units of server time, which is ten minutes on the millisecond clock
    /// that isInfoTimeOut's scaling implies. The one timestamp is shared by all ids, so a second id
    /// asked for within that span gets no request.
    /// </summary>
    public ybract GetYbRankInfo(int id)
    {
        uint rankid = (uint)id;
	    if (_ybActInfo == null)
		{
            _ybActInfo = new Dictionary<uint, ybract>();
		}
        ybract ret = null;

        if (_ybActInfo.ContainsKey(rankid))
        {
            ret = _ybActInfo[rankid];
        }
        long curTime = NetSocket.Connection.cur_server_tm;
        if (curTime - _getRankTm > 600 * 1000)
        {
            //请求排行榜的信息
            GetChargeRankInfo(rankid);
            _getRankTm = curTime;
        }

        return ret;
    }

    /// <summary>
    /// Sends tp 0 with ractid 0.
    /// </summary>
    public void get_firstracttm()
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 0;
        data.ractid = 0;
        NetworkManager.ClientHandle.Send(data);
    }

    public void get_self_idx(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 1;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }

    /// <summary>
    /// Activity 16 is swapped for 17 for camp 2 players. The same id then requests the first
    /// ranking page, positions 0 to 15, as tp 3, whose reply fills the rank list cache.
    /// </summary>
    public void get_rank_info(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 2;
        if (ractid == 16 && PlayerManager.characterInfo != null && PlayerManager.characterInfo.camp == 2)
        {
            ractid = 17;
        }
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
        get_rank_list(ractid, 0, 15);
    }
    public void get_rank_list(uint ractid, uint begin_idx, uint end_idx)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 3;
        data.ractid = ractid;
        data.begin_idx = begin_idx;
        data.end_idx = end_idx;
        NetworkManager.ClientHandle.Send(data);
    }
    public void get_dalay_award(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 4;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }
    public void get_total_award(uint ractid, uint awdid = 0)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 5;
        data.ractid = ractid;
        data.awdid = awdid;
        NetworkManager.ClientHandle.Send(data);
    }
    /// <summary>
    /// Requests award-activity records as tp 6; the reply's lists replace the award and progress
    /// caches.
    /// </summary>
    public void flush_normal_act(uint ractid = 0)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 6;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }
    /// <summary>
    /// Sends the claim chosen by _setSecModeRightInfo, and does nothing until one has been chosen.
    /// </summary>
    public void get_normal_act_awds()
    {
        if (_curCanGetInfo == null) return;
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 7;
        data.ractid = _curCanGetInfo.actid;
        data.tid = _curCanGetInfo.tid;
        data.awdid = _curCanGetInfo.awdid;
        NetworkManager.ClientHandle.Send(data);
    }

    public void get_normal_act_awds(uint ractid, uint tid, uint awdid = 0)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 7;
        data.ractid = ractid;
        data.tid = tid;
        data.awdid = awdid;
        NetworkManager.ClientHandle.Send(data);
    }
    public void flush_clan_act(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 8;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }
    public void get_clan_act_awds(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 9;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }
    /// <summary>
    /// Sends tp 10; the reply is stored in the charge-rank cache and rescored.
    /// </summary>
    public void GetChargeRankInfo(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 10;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }
    public void get_rank_act_awds(uint ractid, uint awdid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 11;
        data.ractid = ractid;
        data.awdid = awdid;
        NetworkManager.ClientHandle.Send(data);
    }
    /// <summary>
    /// Sends tp 13; the reply raises the stored claim count of target tid in the festival cache.
    /// </summary>
    public void getFestivalAwd(uint ractid, uint tid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 13;
        data.ractid = ractid;
        data.tid = tid;
        NetworkManager.ClientHandle.Send(data);
    }
    public void GetFestivaldData(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 12;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }

    public void GetYbCostAwd(uint ractid, uint awdid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 15;
        data.ractid = ractid;
        data.awdid = awdid;
        NetworkManager.ClientHandle.Send(data);
    }

    public void GetYbCostData(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 14;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }

    /// <summary>
    /// Sends tp 16; the reply is stored whole and read by the buy-button helpers.
    /// </summary>
    public void GetShoppingData(uint ractid)
    {
        NetSocket.Request.c2s_get_ract data = new NetSocket.Request.c2s_get_ract();
        data.tp = 16;
        data.ractid = ractid;
        NetworkManager.ClientHandle.Send(data);
    }
}
