/*
 * Keeps a client-side cache of ranking lists per rank type and feeds them to GUIManager.PadRank.
 * Three kinds of server reply arrive through handlers registered in the constructor: plain rank
 * info, arena ladder and cross-hall award lists. The ladder and award replies are first converted
 * to s2c_get_rank_info_res. Each handler then merges its page into _rankData at begin_idx and sets
 * _curRankData before the panel is refreshed. Outgoing requests are built by the send and
 * get_rank_info methods, and get_rank_info_by_cross_war answers from the cache when needLoadAgain
 * finds the cached page complete and unexpired.
 */
using System;
using System.Collections.Generic;
using NetSocket;
using NetSocket.Request;

public class RankData
{

    // all rank data
    protected Dictionary<uint, s2c_get_rank_info_res> _rankData = new Dictionary<uint, s2c_get_rank_info_res>();
    /// <summary>
    /// The last page handled by any of the three handlers, other than an own-row reply. For a type
    /// seen before, this is the incoming page rather than the merged cache entry.
    /// </summary>
    protected s2c_get_rank_info_res _curRankData = null;

    public RankData()
    {
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_rank_info_res>(setRankData);
        // Both registrations use s2c_olarena_ladder and differ only by the number passed first.
        // GetOleraneSelfInfo sends tp 4, which matches the second registration.
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_olarena_ladder>(2, refreshOleraneInfo);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_olarena_ladder>(4, refreshOleraneSelfInfo);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_award_res>(refreshCrossHallData);
    }
    public s2c_get_rank_info_res curRankData
    {
        get { return _curRankData; }
    }

    public void setRankData(s2c_get_rank_info_res msgData)
    {
        // A reply holding only one entry that is the current character is treated as the player's
        // own row. It is shown, but it is neither cached nor made current, so it cannot overwrite
        // a cached page.
        if (msgData.infos.Count == 1 && msgData.infos[0].cid == PlayerManager.characterInfo.cid) {
            GUIManager.PadRank.refreshRank(msgData);
            return;
        }
        _curRankData = msgData;
        if (!_rankData.ContainsKey(msgData.rnk_tp)) {
            _rankData[msgData.rnk_tp] = msgData;
        } else {
            for (int i = 0; i < msgData.infos.Count; i++) {
                // Entry i belongs at index begin_idx + i. If the cached list is not that long yet,
                // the entry is appended to the end; otherwise that slot is overwritten. Example:
                // 20 cached entries and a page with begin_idx 10 and 15 entries replace indices
                // 10..19 and append 5, giving 25.
                if (_rankData[msgData.rnk_tp].infos.Count <= i + msgData.begin_idx) {
                    _rankData[msgData.rnk_tp].infos.Add(msgData.infos[i]);
                } else {
                    _rankData[msgData.rnk_tp].infos[(int)(i + msgData.begin_idx)] = msgData.infos[i];
                }
            }
            // merge
            s2c_get_rank_info_res data = _rankData[msgData.rnk_tp];
            // A page that reports no self position keeps the one already cached, because the next
            // lines copy self_idx onto the cache entry. The patched msgData is also what the panel
            // receives.
            if (msgData.self_idx <= 0 && data.self_idx > 0) {
                msgData.self_idx = data.self_idx;
            }
            // The cache entry takes the newest page's metadata, including begin_idx and expire_tm,
            // which needLoadAgain reads later.
            data.rnk_tp = msgData.rnk_tp;
            data.begin_idx = msgData.begin_idx;
            data.expire_tm = msgData.expire_tm;
            data.sub_tp = msgData.sub_tp;
            data.max_cnt = msgData.max_cnt;
            data.self_idx = msgData.self_idx;
            data.arenaid = msgData.arenaid;

        }

        // Rank type 27 is cached but not pushed to the panel.
        if (msgData.rnk_tp != 27)
        {
            GUIManager.PadRank.refreshRank(msgData);
        }
        
    }

    public void get_rank_info_by_cross_war(c2s_get_rank_info data) 
    {
        uint type = data.rnk_tp;
        uint begin_idx = data.begin_idx;
        // end_idx is exclusive: begin_idx 0 with rnk_cnt 10 covers indices 0..9.
        uint end_idx = begin_idx + data.rnk_cnt;
        c2s_get_rank_info msgdata = new c2s_get_rank_info();
        msgdata.rnk_tp = type;
        msgdata.begin_idx = begin_idx;
        // A zero count is left unset in the request. Locally it makes end_idx equal begin_idx, so
        // a cache hit yields an empty list.
        if (data.rnk_cnt > 0) {
            msgdata.rnk_cnt = data.rnk_cnt;
        }
        // On a miss the request goes to the server and the answer comes back through setRankData;
        // nothing is shown now.
        if (needLoadAgain(type, begin_idx, end_idx))
        {
            get_rank_info(msgdata);
            return;
        }
        s2c_get_rank_info_res res = new s2c_get_rank_info_res();
        res.infos = new List<msg_rank_info>();
        // Copies the requested slice from the cache, along with the cached self index.
        // needLoadAgain has already checked that the list holds at least end_idx entries.
        for (int i = 0; i < (int)(end_idx - begin_idx); i++) {
            res.infos.Add(_rankData[type].infos[(int)(begin_idx + i)]);
        }
        res.self_idx = 0;
        if (_rankData[type].self_idx > 0) {
            res.self_idx = _rankData[type].self_idx;
        }

        res.rnk_tp = type;
        res.begin_idx = begin_idx;
        if (type != 27)
        {
            GUIManager.PadRank.refreshRank(res);
        }
        
    }

    public void GetOleraneInfo(uint tp, uint begin_index, uint cnt) {
        // The count minus one is sent as end_idx: begin_index 0 with cnt 10 sends end_idx 9.
        cnt = cnt - 1;
        sendGetchallengePlayerMsg(tp, begin_index, cnt);
    }

    public void refreshOleraneInfo(s2c_olarena_ladder tempMsgData)
    {
        //Type change
        s2c_get_rank_info_res a = new s2c_get_rank_info_res();
        a.rnk_tp = (uint)tempMsgData.tp;
        a.begin_idx = tempMsgData.begin_idx;

        a.infos = new List<msg_rank_info>();
        for (int i = 0; i < tempMsgData.ldr.Count; i++)
        {
            msg_rank_info temp = new msg_rank_info();
            // Ladder entries are mapped onto rank rows: id becomes cid and combpt becomes the rank
            // value.
            temp.cid = (int)tempMsgData.ldr[i].id;
            temp.rnkv = (uint)tempMsgData.ldr[i].combpt;
            temp.name = tempMsgData.ldr[i].name;
            // Monster entries take their display name from the language table under monName, keyed
            // by the monster id, instead of the name in the message.
            if (tempMsgData.ldr[i].ismon == true)
            {
                temp.name = SystemManager.database.GetLanguagePark("monName", tempMsgData.ldr[i].id.ToString());
            }
            temp.carr = tempMsgData.ldr[i].carr;
            temp.camp = tempMsgData.ldr[i].camp;
            temp.isMon = tempMsgData.ldr[i].ismon == true;
            temp.carrlvl = tempMsgData.ldr[i].carrlv;
            a.infos.Add(temp);
        }

        // Follows the same own-row rule and page merge as setRankData, but without the metadata
        // merge and without the type-27 check.
        if (a.infos.Count == 1 && a.infos[0].cid == PlayerManager.characterInfo.cid)
        {
            GUIManager.PadRank.refreshRank(a);
            return;
        }
        _curRankData = a;
        if (!_rankData.ContainsKey(a.rnk_tp))
        {
            _rankData[a.rnk_tp] = a;
        }
        else
        {
            for (int i = 0; i < a.infos.Count; i++)
            {
                if (_rankData[a.rnk_tp].infos.Count <= i + a.begin_idx)
                {
                    _rankData[a.rnk_tp].infos.Add(a.infos[i]);
                }
                else
                {
                    _rankData[a.rnk_tp].infos[(int)(i + a.begin_idx)] = a.infos[i];
                }
            }
        }

        GUIManager.PadRank.refreshRank(a);
    }

    public void GetOleraneSelfInfo()
    {
        sendSelfChallengeInfoMsg(4);
    }

    public void refreshOleraneSelfInfo(s2c_olarena_ladder msgdata)
    {
        // A null message is ignored. Otherwise the whole ladder reply goes to the panel's own PvP
        // rank display without touching the cache.
        if (msgdata != null) {
            GUIManager.PadRank.SetMyPvpRank(msgdata);
        }
    }

    public void sendGetchallengePlayerMsg(uint tp, uint begin_idx, uint end_idx)
    {
        c2s_olarena_ladder msgdata = new c2s_olarena_ladder();
        msgdata.tp = (int)tp;
        msgdata.begin_idx = begin_idx;
        msgdata.end_idx = end_idx;
        NetworkManager.ClientHandle.Send(msgdata);
    }

    public void sendSelfChallengeInfoMsg(int tp)
    {
        c2s_olarena_ladder msgdata = new c2s_olarena_ladder();
        msgdata.tp = tp;
        NetworkManager.ClientHandle.Send(msgdata);
    }

    /// <summary>
    /// A reload is needed when the type was never cached, when fewer than end_idx entries are
    /// cached, or when the cache has expired.
    /// </summary>
    private bool needLoadAgain(uint type, uint begin_idx, uint end_idx) {
        if (!_rankData.ContainsKey(type)) {
            return true;
        }
        if (_rankData[type].infos.Count < end_idx) {
            return true;
        }

        // expire_tm is multiplied by 1000 before being compared with Connection.cur_server_tm. An
        // expire_tm of 0, as on pages converted from ladder or award replies, is therefore stale
        // as soon as server time is positive.
        ulong expire_tm = (ulong)_rankData[type].expire_tm * 1000;
        ulong now_ms_tm = Convert.ToUInt64(Connection.cur_server_tm);
        if (now_ms_tm > expire_tm) {
            return true;
        }
        return false;
    }

    public void get_rank_info(c2s_get_rank_info data) {
        c2s_get_rank_info msgdata = new c2s_get_rank_info();
        msgdata.rnk_tp = data.rnk_tp;
        msgdata.begin_idx = data.begin_idx;
        
        // Only a positive count is copied, so a zero count is left at the message's default.
        if (data.rnk_cnt > 0) {
            msgdata.rnk_cnt = data.rnk_cnt;
        }

        NetworkManager.ClientHandle.Send(msgdata);
    }
    public void get_rank_info_by_tp(uint tp, uint begin_index, uint cnt) {
        c2s_get_rank_info msgdata = new c2s_get_rank_info();
        msgdata.rnk_tp = tp;
        msgdata.begin_idx = begin_index;
        msgdata.rnk_cnt = cnt;
        NetworkManager.ClientHandle.Send(msgdata);
    }

    public void get_rank_info_with_carr(uint tp, uint begin_idx, uint end_idx, uint rnk_carr) 
    {
        c2s_get_rank_info msgdata = new c2s_get_rank_info();
        msgdata.rnk_tp = tp;
        msgdata.begin_idx = begin_idx;
        // The count is derived from the range: begin_idx 10 and end_idx 30 request 20 rows, with
        // rnk_carr placed in condition.carr.
        msgdata.rnk_cnt = end_idx - begin_idx;
        msgdata.condition = new msg_condition();
        msgdata.condition.carr= (int)rnk_carr;
        NetworkManager.ClientHandle.Send(msgdata);
    }

    public void refreshCrossHallData(s2c_award_res tempMsgData)
    {
        //Type change
        s2c_get_rank_info_res a = new s2c_get_rank_info_res();
        a.rnk_tp = tempMsgData.tp;
        a.begin_idx = tempMsgData.begin_idx;
        if (tempMsgData.self_idx>0)
        {
            a.self_idx = tempMsgData.self_idx;
        }
        // selfidx is checked after self_idx, so when both are positive selfidx wins. When neither
        // is positive, self_idx stays at its default.
        if (tempMsgData.selfidx > 0)
        {
            a.self_idx = tempMsgData.selfidx;
        }

        a.infos = new List<msg_rank_info>();
        for (int i = 0; i < tempMsgData.w_hexp_rnks.Count; i++)
        {
            msg_rank_info temp = new msg_rank_info();
            temp.cid = (int)tempMsgData.w_hexp_rnks[i].cid;
            // hexpt becomes the rank value.
            temp.rnkv = (uint)tempMsgData.w_hexp_rnks[i].hexpt;
            temp.name = tempMsgData.w_hexp_rnks[i].nm;
            temp.carr = (int)tempMsgData.w_hexp_rnks[i].carr;
            temp.camp = (int)tempMsgData.w_hexp_rnks[i].camp;
            temp.isMon = false;
            temp.carrlvl = (int)tempMsgData.w_hexp_rnks[i].carr;
            a.infos.Add(temp);
        }

        if (a.infos.Count == 1 && a.infos[0].cid == PlayerManager.characterInfo.cid)
        {
            GUIManager.PadRank.refreshRank(a);
            return;
        }
        _curRankData = a;
        if (!_rankData.ContainsKey(a.rnk_tp))
        {
            _rankData[a.rnk_tp] = a;
        }
        else
        {
            for (int i = 0; i < a.infos.Count; i++)
            {
                if (_rankData[a.rnk_tp].infos.Count <= i + a.begin_idx)
                {
                    _rankData[a.rnk_tp].infos.Add(a.infos[i]);
                }
                else
                {
                    
                    _rankData[a.rnk_tp].infos[(int)(i + a.begin_idx)] = a.infos[i];
                }
            }
        }

        // Besides the list, the panel's own-info area is refreshed from the converted page, which
        // carries the self index.
        GUIManager.PadRank.refreshRank(a);
        GUIManager.PadRank.refreshMyInfo(a);
    }

   
}
