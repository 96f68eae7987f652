/*
 * Holds the client's copy of the player's clan state and keeps it in step with server messages.
 * The constructor registers a handler for each server message type. Each handler patches the
 * cached base info, self info, member list, join requests or day record, then calls _refreshPanel
 * so an open clan panel and donation page redraw. Request methods only send client messages, and
 * the state changes arrive later through the handlers. Membership is read through _selfClanId.
 * getBaseInfo fetches info and members lazily, guarded by _infoRequested, which _clear resets.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 军团数据：本人军团的基本信息、本人在团中的信息、成员列表、入团申请、当天捐献记录，
/// 以及创建、申请加入、审批、任免、转让、踢人、捐献等请求。
/// 服务器消息（s2c_create_clan_res、s2c_join_clan_req、s2c_join_clan、s2c_pl_join_clan、s2c_pl_leave_clan、
/// s2c_clan_dismiss、s2c_clan_donate_res、s2c_clan_info_change、s2c_change_ply_clanc、s2c_get_clan_plys_res）
/// 在构造时注册给 MessageDispatch。
/// </summary>
public class ClanData
{
    //职位（clanc）
    public const int NORMAL = 0;      //成员
    public const int ZHANGLAO = 1;    //长老
    public const int HUFA = 2;        //护法
    public const int PRESBYTER = 3;   //副团长
    public const int LEADER = 4;      //团长

    /// <summary>一次查询成员的最大个数</summary>
    public const uint MAX_QUERY_PLYS = 256;

    /// <summary>
    /// Null until the server sends info or the player creates or joins a clan. Handlers that adjust
    /// counts or funds skip it while it is null.
    /// </summary>
    protected clan_base_info _baseInfo;
    protected self_clan_infoC _selfInfo = new self_clan_infoC();
    /// <summary>
    /// Null means the list was never fetched, which differs from an empty list.
    /// </summary>
    protected List<clan_plysC> _clanPlys;
    protected List<clan_reqsC> _clanReqs = new List<clan_reqsC>();
    /// <summary>
    /// Last record the server sent. It may belong to an earlier day, which GetClanDayRecord checks.
    /// </summary>
    protected day_recordC _dayRecord;
    protected List<clan_listC> _clanList = new List<clan_listC>();
    protected List<s2c_clan_logs.logC> _clanLogs = new List<s2c_clan_logs.logC>();
    /// <summary>
    /// Set once info has been requested, so repeated getBaseInfo calls do not resend until _clear
    /// resets it.
    /// </summary>
    protected bool _infoRequested = false;

    public ClanData()
    {
        MessageDispatch.Dispatcher.Register<s2c_create_clan_res>(OnCreateClanRes);
        MessageDispatch.Dispatcher.Register<s2c_join_clan_req>(OnJoinClanReq);
        MessageDispatch.Dispatcher.Register<s2c_join_clan>(OnJoinClan);
        MessageDispatch.Dispatcher.Register<s2c_pl_join_clan>(OnPlJoinClan);
        MessageDispatch.Dispatcher.Register<s2c_pl_leave_clan>(OnPlLeaveClan);
        MessageDispatch.Dispatcher.Register<s2c_clan_dismiss>(OnClanDismiss);
        MessageDispatch.Dispatcher.Register<s2c_clan_donate_res>(OnClanDonateRes);
        MessageDispatch.Dispatcher.Register<s2c_clan_info_change>(OnClanInfoChange);
        MessageDispatch.Dispatcher.Register<s2c_change_ply_clanc>(OnChangePlyClanc);
        MessageDispatch.Dispatcher.Register<s2c_get_clan_plys_res>(OnGetClanPlysRes);
        MessageDispatch.Dispatcher.Register<s2c_get_clan_list_res>(OnGetClanListRes);
        MessageDispatch.Dispatcher.Register<s2c_clan_logs>(OnClanLogs);
    }

    #region 查询
    /// <summary>本人是否在军团中</summary>
    public bool HasClan
    {
        get { return _selfClanId() > 0; }
    }

    /// <summary>本人军团的基本信息；在团中而尚无信息时向服务器查询（回来前返回 null）</summary>
    public clan_base_info getBaseInfo()
    {
        // Sends only when there is no cached info, the player is in a clan and no request is
        // outstanding. The reply arrives through OnClanInfoChange, so the first call returns null.
        if (_baseInfo == null && _selfClanId() > 0 && !_infoRequested)
        {
            _requestClanInfo();
        }
        return _baseInfo;
    }

    public clan_base_info GetClanBaseInfo()
    {
        return getBaseInfo();
    }

    public self_clan_infoC GetSelfInfo()
    {
        return _selfInfo;
    }

    /// <summary>当天的捐献记录；服务器未给过（或不是今天的）时今天尚未捐献</summary>
    public day_recordC GetClanDayRecord()
    {
        // Compares month and day only, against local DateTime.Now. A stale or missing record
        // yields a fresh one stamped with today's date, which is not cached.
        if (_dayRecord != null && _dayRecord.mon == (uint)DateTime.Now.Month && _dayRecord.d == (uint)DateTime.Now.Day)
        {
            return _dayRecord;
        }
        day_recordC today = new day_recordC();
        today.mon = (uint)DateTime.Now.Month;
        today.d = (uint)DateTime.Now.Day;
        return today;
    }

    /// <summary>成员列表（未查询过时为 null）</summary>
    public List<clan_plysC> GetClanPlys()
    {
        return _clanPlys;
    }

    /// <summary>成员数：有基本信息时取其成员数，否则取已知成员个数</summary>
    public uint GetClanPlysNum()
    {
        // Prefers the server count, then the length of the loaded list. When the player is in a
        // clan but neither is known, it returns the query cap of 256; outside a clan it returns 0.
        if (_baseInfo != null && _baseInfo.plycnt > 0)
        {
            return _baseInfo.plycnt;
        }
        if (_clanPlys != null && _clanPlys.Count > 0)
        {
            return (uint)_clanPlys.Count;
        }
        return _selfClanId() > 0 ? MAX_QUERY_PLYS : 0;
    }

    /// <summary>
    /// Linear search by cid that returns the first match. It returns null when nothing matches or
    /// the list was never fetched.
    /// </summary>
    public clan_plysC GetClanPly(uint cid)
    {
        if (_clanPlys == null)
        {
            return null;
        }
        for (int i = 0; i < _clanPlys.Count; i++)
        {
            if (_clanPlys[i].cid == cid)
            {
                return _clanPlys[i];
            }
        }
        return null;
    }

    public List<clan_reqsC> GetClanReqs()
    {
        return _clanReqs;
    }

    /// <summary>可申请加入的军团（服务器推送的列表）</summary>
    public List<clan_listC> GetClanList()
    {
        return _clanList;
    }

    /// <summary>本军团的日志</summary>
    public List<s2c_clan_logs.logC> GetClanLogs()
    {
        return _clanLogs;
    }

    /// <summary>军团的阵营（军团在团长的阵营中，本人与之相同）</summary>
    public uint clanCamp()
    {
        // A camp of 0 in the base info counts as unknown and falls back to the character's own
        // camp.
        if (_baseInfo != null && _baseInfo.camp > 0)
        {
            return _baseInfo.camp;
        }
        return (uint)PlayerManager.characterInfo.camp;
    }

    public bool selfIsClanLeader()
    {
        // Leader either by own rank or by the base info naming this character as pcid. A pcid of 0
        // never matches.
        if (_selfInfo.clanc == LEADER)
        {
            return true;
        }
        return _baseInfo != null && _baseInfo.pcid != 0 && _baseInfo.pcid == PlayerManager.characterInfo.cid;
    }

    /// <summary>本人是普通成员（没有职位）</summary>
    public bool selfIsClanNormal()
    {
        return !selfIsClanLeader() && _selfInfo.clanc == NORMAL;
    }

    /// <summary>在军团中且今天还没有领取每日工资</summary>
    public bool IsGetClanDaySalary
    {
        get
        {
            // False outside a clan or before base info arrives. Otherwise true unless suplyfetch,
            // a server time in seconds, falls on today's local date.
            if (_selfClanId() == 0 || _baseInfo == null)
            {
                return false;
            }
            return !_isToday(_selfInfo.suplyfetch);
        }
    }
    #endregion

    #region 请求
    /// <summary>创建军团：tpid 为军团令物品id（0 为不用道具）</summary>
    public void create_clan(uint tpid, string name, string slogen)
    {
        c2s_create_clan msg = new c2s_create_clan();
        msg.tpid = tpid;
        msg.name = name;
        msg.slogen = slogen;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>申请加入军团</summary>
    public void JoinClan(uint clanid)
    {
        // Checked locally, so no request is sent while already in a clan. The sent tip shows right
        // away, not on a server reply.
        if (_selfClanId() > 0)
        {
            UIToolTipManager.Instance.ShowPopTipMessage("您已經有軍團了", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return;
        }
        c2s_join_clan msg = new c2s_join_clan();
        msg.clanid = clanid;
        NetworkManager.ClientHandle.Send(msg);
        UIToolTipManager.Instance.ShowPopTipMessage("已發送入團申請", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
    }

    /// <summary>回复入团申请</summary>
    public void aprov_join_clan(uint cid, bool approved)
    {
        c2s_aprov_join_clan msg = new c2s_aprov_join_clan();
        msg.cid = cid;
        msg.approved = approved;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>从申请列表中移除（已回复的申请），并去掉界面上的申请项</summary>
    public void remove_clan_req(uint cid)
    {
        // Walks backwards so that RemoveAt does not skip the following entry, removing every
        // request for cid. It then destroys each scene list item whose cid matches.
        for (int i = _clanReqs.Count - 1; i >= 0; i--)
        {
            if (_clanReqs[i].cid == cid)
            {
                _clanReqs.RemoveAt(i);
            }
        }
        applyListprefab[] items = UnityEngine.Object.FindObjectsOfType<applyListprefab>();
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].getCid() == cid)
            {
                items[i]._Destoryself();
            }
        }
    }

    public void kick_clan_ply(uint cid)
    {
        c2s_kick_clan_ply msg = new c2s_kick_clan_ply();
        msg.cid = cid;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void change_clan_leader(uint cid)
    {
        c2s_change_clan_leader msg = new c2s_change_clan_leader();
        msg.cid = cid;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>任免职位：clanc 0 成员 1 长老 2 护法 3 副团长</summary>
    public void change_ply_clanc(uint cid, uint clanc)
    {
        c2s_change_ply_clanc msg = new c2s_change_ply_clanc();
        msg.cid = cid;
        msg.clanc = clanc;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>捐献：gold/yb 为 -1（或 0）时不捐该项，itms 为 null 时不捐物品</summary>
    public void clan_donate(int gold, int yb, List<itmsC> itms)
    {
        // Sends nothing when all three parts are empty. For example, gold -1, yb 0 and itms null
        // returns without a message, while a negative value is still sent when another part is
        // non-empty.
        if (gold <= 0 && yb <= 0 && (itms == null || itms.Count == 0))
        {
            return;
        }
        c2s_clan_donate msg = new c2s_clan_donate();
        msg.gld = gold;
        msg.yb = yb;
        msg.itms = itms;
        NetworkManager.ClientHandle.Send(msg);
    }

    /// <summary>查询成员（第 begin 到 end 个）</summary>
    public void get_all_clan_plys(uint begin, uint end)
    {
        // Only end is clamped to 256; begin is sent unchanged.
        if (end > MAX_QUERY_PLYS)
        {
            end = MAX_QUERY_PLYS;
        }
        c2s_get_clan_plys msg = new c2s_get_clan_plys();
        msg.begin_idx = begin;
        msg.end_idx = end;
        NetworkManager.ClientHandle.Send(msg);
    }

    protected void _requestClanInfo()
    {
        // The flag is set before sending. The two replies come back as OnClanInfoChange and
        // OnGetClanPlysRes.
        _infoRequested = true;
        NetworkManager.ClientHandle.Send(new c2s_get_clan_info());
        get_all_clan_plys(0, MAX_QUERY_PLYS);
    }
    #endregion

    #region 服务器消息
    /// <summary>创建成功：本人成为团长</summary>
    public void OnCreateClanRes(s2c_create_clan_res msg)
    {
        clan_base_info info = new clan_base_info();
        info.id = msg.id;
        info.lvl = msg.lvl;
        info.yb = msg.yb;
        info.gold = msg.gold;
        info.clan_pt = msg.clan_pt;
        info.pcid = msg.pcid;
        info.plycnt = msg.plycnt;
        info.rankidx = msg.rankidx;
        info.combpt = msg.combpt;
        info.name = msg.name;
        info.clname = msg.clname;
        info.slogen = msg.slogen;
        info.board = msg.board;
        info.direct_join = msg.direct_join;
        // camp is taken from the character. Setting _infoRequested keeps getBaseInfo from fetching
        // what this reply already supplied.
        info.camp = (uint)PlayerManager.characterInfo.camp;
        _baseInfo = info;
        _infoRequested = true;

        _selfInfo = new self_clan_infoC();
        _selfInfo.clanid = msg.id;
        _selfInfo.clanc = LEADER;
        PlayerManager.characterInfo.clanid = msg.id;

        RoleInfo role = PlayerManager.characterInfo;
        // Seeds the member list with only the creator as leader. plycnt is raised to 1 when the
        // reply gave 0, so member counts are non-zero before any member query.
        clan_plysC self = new clan_plysC();
        self.cid = role.cid;
        self.clanc = LEADER;
        self.carr = (uint)role.carr;
        self.carrlvl = (uint)role.carrlvl;
        self.lvl = (uint)role.level;
        self.name = role.name;
        _clanPlys = new List<clan_plysC>();
        _clanPlys.Add(self);
        if (_baseInfo.plycnt == 0)
        {
            _baseInfo.plycnt = 1;
        }
        _clanReqs.Clear();
        _dayRecord = null;

        UIToolTipManager.Instance.ShowPopTipMessage("創建軍團[" + msg.clname + "]成功", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        _refreshPanel();
    }

    /// <summary>有人申请加入本军团</summary>
    public void OnJoinClanReq(s2c_join_clan_req msg)
    {
        // A repeat request from the same cid overwrites the existing entry instead of adding a
        // second one.
        clan_reqsC req = null;
        for (int i = 0; i < _clanReqs.Count; i++)
        {
            if (_clanReqs[i].cid == msg.cid)
            {
                req = _clanReqs[i];
                break;
            }
        }
        if (req == null)
        {
            req = new clan_reqsC();
            _clanReqs.Add(req);
        }
        req.cid = msg.cid;
        req.carr = msg.carr;
        req.carrlvl = msg.carrlvl;
        req.sex = msg.sex;
        req.lvl = msg.lvl;
        req.name = msg.name;
        req.camp = msg.camp;
        req.tm = msg.tm;
        // The tip shows only to members who are not plain members, but the list and panel update
        // for everyone.
        if (!selfIsClanNormal())
        {
            UIToolTipManager.Instance.ShowPopTipMessage(msg.name + "申請加入軍團", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
        _refreshPanel();
    }

    /// <summary>本人加入了军团（申请被批准）</summary>
    public void OnJoinClan(s2c_join_clan msg)
    {
        // Starts from a minimal base info (id, name and camp) and a null member list, then
        // requests the full info and members. Until they arrive, GetClanPlysNum uses its
        // fallbacks.
        PlayerManager.characterInfo.clanid = msg.id;
        _selfInfo = new self_clan_infoC();
        _selfInfo.clanid = msg.id;
        _selfInfo.clanc = NORMAL;
        _baseInfo = new clan_base_info();
        _baseInfo.id = msg.id;
        _baseInfo.clname = msg.name;
        _baseInfo.camp = (uint)PlayerManager.characterInfo.camp;
        _clanPlys = null;
        _clanReqs.Clear();
        _dayRecord = null;
        UIToolTipManager.Instance.ShowPopTipMessage("您已加入軍團[" + msg.name + "]", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        _requestClanInfo();
        _refreshPanel();
    }

    /// <summary>有成员加入本军团（也用于更新成员信息）</summary>
    public void OnPlJoinClan(s2c_pl_join_clan msg)
    {
        // Also serves as an update for an existing member. Only a cid not yet in the list adds an
        // entry and raises plycnt.
        if (_clanPlys == null)
        {
            _clanPlys = new List<clan_plysC>();
        }
        clan_plysC ply = GetClanPly(msg.cid);
        bool isNew = ply == null;
        if (isNew)
        {
            ply = new clan_plysC();
            _clanPlys.Add(ply);
            if (_baseInfo != null)
            {
                _baseInfo.plycnt++;
            }
        }
        ply.cid = msg.cid;
        ply.clanc = msg.clanc;
        ply.carr = msg.carr;
        ply.carrlvl = msg.carrlvl;
        ply.lvl = msg.lvl;
        ply.clana = msg.clana;
        ply.lastlogin = msg.lastlogin;
        ply.name = msg.name;
        // When the message concerns this character, the rank and contribution are copied into self
        // info.
        if (msg.cid == PlayerManager.characterInfo.cid)
        {
            _selfInfo.clanc = msg.clanc;
            _selfInfo.clana = msg.clana;
        }
        // Removes any pending join request from this cid, since that player is now a member.
        remove_clan_req(msg.cid);
        if (isNew && msg.cid != PlayerManager.characterInfo.cid)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(msg.name + "加入了軍團", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
        _refreshPanel();
    }

    /// <summary>有成员离开（自己离开或被踢出时清空军团数据）</summary>
    public void OnPlLeaveClan(s2c_pl_leave_clan msg)
    {
        // Leaving or being kicked oneself wipes all clan state through _clear, including the
        // character's clanid.
        if (msg.cid == PlayerManager.characterInfo.cid)
        {
            _clear();
            UIToolTipManager.Instance.ShowPopTipMessage(msg.forced ? "您被請出了軍團" : "您已離開軍團", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            _refreshPanel();
            return;
        }
        clan_plysC ply = GetClanPly(msg.cid);
        // Uses the message's name, then the cached member's name, then an empty string.
        string name = !string.IsNullOrEmpty(msg.name) ? msg.name : (ply != null ? ply.name : string.Empty);
        if (ply != null)
        {
            _clanPlys.Remove(ply);
        }
        // plycnt is lowered even when the member was not in the loaded list, but it never goes
        // below 0.
        if (_baseInfo != null && _baseInfo.plycnt > 0)
        {
            _baseInfo.plycnt--;
        }
        UIToolTipManager.Instance.ShowPopTipMessage(name + (msg.forced ? "被請出了軍團" : "離開了軍團"), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        _refreshPanel();
    }

    /// <summary>军团解散</summary>
    public void OnClanDismiss(s2c_clan_dismiss msg)
    {
        // Ignored when there is nothing to clear, so a repeated dismiss shows no second tip.
        if (_selfClanId() == 0 && _baseInfo == null)
        {
            return;
        }
        _clear();
        UIToolTipManager.Instance.ShowPopTipMessage("軍團已解散", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        _refreshPanel();
    }

    /// <summary>捐献结果：本人当天已捐数、贡献、军团资金与积分</summary>
    public void OnClanDonateRes(s2c_clan_donate_res msg)
    {
        // Gold and yuanbao are added to both the personal daily totals and the clan funds. Clan
        // points are replaced, not added.
        if (msg.gld > 0)
        {
            _selfInfo.cur_clanagld += msg.gld;
            if (_baseInfo != null)
            {
                _baseInfo.gold += msg.gld;
            }
        }
        if (msg.yb > 0)
        {
            _selfInfo.cur_clanayb += msg.yb;
            if (_baseInfo != null)
            {
                _baseInfo.yb += msg.yb;
            }
        }
        if (msg.clan_pt > 0 && _baseInfo != null)
        {
            _baseInfo.clan_pt = msg.clan_pt;
        }
        if (msg.day_record != null)
        {
            _dayRecord = msg.day_record;
        }
        // Contribution always grows by clana_add, and the self entry in the member list copies the
        // new total so both views agree.
        _selfInfo.clana += msg.clana_add;
        clan_plysC self = GetClanPly(PlayerManager.characterInfo.cid);
        if (self != null)
        {
            self.clana = _selfInfo.clana;
            self.clanagld += msg.gld;
            self.clanayb += msg.yb;
        }
        if (msg.clana_add > 0)
        {
            UIToolTipManager.Instance.ShowPopTipMessage("捐獻成功，貢獻+" + msg.clana_add, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
        _refreshPanel();
    }

    /// <summary>军团信息变化（也是 c2s_get_clan_info 的回复）</summary>
    public void OnClanInfoChange(s2c_clan_info_change msg)
    {
        // Works as a partial update: 0, empty or null fields leave the cached value unchanged.
        // With no cached info and no clan id from either source, the message is ignored; otherwise
        // a base record is created first.
        if (_baseInfo == null)
        {
            if (msg.clanid == 0 && _selfClanId() == 0)
            {
                return;
            }
            _baseInfo = new clan_base_info();
            _baseInfo.id = msg.clanid != 0 ? msg.clanid : _selfClanId();
            _baseInfo.camp = (uint)PlayerManager.characterInfo.camp;
        }
        if (msg.clanid != 0)
        {
            _baseInfo.id = msg.clanid;
            if (_selfInfo.clanid == 0)
            {
                _selfInfo.clanid = msg.clanid;
            }
        }
        if (!string.IsNullOrEmpty(msg.clanName))
        {
            _baseInfo.clname = msg.clanName;
        }
        if (msg.lvl > 0)
        {
            _baseInfo.lvl = msg.lvl;
        }
        if (msg.yb > 0)
        {
            _baseInfo.yb = msg.yb;
        }
        if (msg.gold > 0)
        {
            _baseInfo.gold = msg.gold;
        }
        if (msg.clan_pt > 0)
        {
            _baseInfo.clan_pt = msg.clan_pt;
        }
        if (msg.depd > 0)
        {
            _baseInfo.depd = msg.depd;
        }
        if (msg.slogen != null)
        {
            _baseInfo.slogen = msg.slogen;
        }
        if (msg.board != null)
        {
            _baseInfo.board = msg.board;
        }
        // INT_MIN marks direct_join as absent, so 0 can still arrive as a real value.
        if (msg.direct_join != NetSocket.Request.constants_define.INT_MIN)
        {
            _baseInfo.direct_join = (uint)msg.direct_join;
        }
        if (msg.suplyfetch > 0)
        {
            _selfInfo.suplyfetch = msg.suplyfetch;
        }
        if (msg.day_record != null)
        {
            // For the same day, only the two mis fields are refreshed and the other counters are
            // kept. A different day replaces the whole record.
            if (_dayRecord != null && _dayRecord.mon == msg.day_record.mon && _dayRecord.d == msg.day_record.d)
            {
                _dayRecord.yb_mis = msg.day_record.yb_mis;
                _dayRecord.gold_mis = msg.day_record.gold_mis;
            }
            else
            {
                _dayRecord = msg.day_record;
            }
        }
        _refreshPanel();
    }

    /// <summary>职位变化（任免、转让团长）</summary>
    public void OnChangePlyClanc(s2c_change_ply_clanc msg)
    {
        clan_plysC ply = GetClanPly(msg.cid);
        if (ply != null)
        {
            ply.clanc = msg.clanc;
        }
        // A promotion to leader also records the new head's cid and name in the base info.
        if (msg.clanc == LEADER && _baseInfo != null)
        {
            _baseInfo.pcid = msg.cid;
            _baseInfo.name = msg.name;
        }
        if (msg.cid == PlayerManager.characterInfo.cid)
        {
            _selfInfo.clanc = msg.clanc;
        }
        string job = _clancName(msg.clanc);
        UIToolTipManager.Instance.ShowPopTipMessage(msg.name + (msg.clanc == NORMAL ? "成為普通成員" : "成為" + job), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        _refreshPanel();
    }

    /// <summary>成员列表</summary>
    public void OnGetClanPlysRes(s2c_get_clan_plys_res msg)
    {
        // begin_idx 0 starts a fresh list. Later pages merge in by cid, replacing existing entries
        // in place and appending new ones.
        if (_clanPlys == null || msg.begin_idx == 0)
        {
            _clanPlys = new List<clan_plysC>();
        }
        if (msg.plys != null)
        {
            for (int i = 0; i < msg.plys.Count; i++)
            {
                clan_plysC p = msg.plys[i];
                clan_plysC old = GetClanPly(p.cid);
                if (old != null)
                {
                    _clanPlys[_clanPlys.IndexOf(old)] = p;
                }
                else
                {
                    _clanPlys.Add(p);
                }
                if (p.clanc == LEADER && _baseInfo != null)
                {
                    _baseInfo.pcid = p.cid;
                    _baseInfo.name = p.name;
                }
                if (p.cid == PlayerManager.characterInfo.cid)
                {
                    _selfInfo.clanc = p.clanc;
                    _selfInfo.clana = p.clana;
                }
            }
        }
        if (_baseInfo != null)
        {
            // The server total wins. A total of 0 falls back to the loaded count; for example, one
            // page of 30 members with total 0 gives plycnt 30.
            _baseInfo.plycnt = msg.total > 0 ? msg.total : (uint)_clanPlys.Count;
        }
        _refreshPanel();
    }

    /// <summary>军团列表</summary>
    public void OnGetClanListRes(s2c_get_clan_list_res msg)
    {
        _clanList = msg.clans;
        _refreshPanel();
    }

    public void OnClanLogs(s2c_clan_logs msg)
    {
        _clanLogs = msg.logs;
        _refreshPanel();
    }
    #endregion

    protected uint _selfClanId()
    {
        // The clan id in self info wins, and the character's clanid is the fallback. With no
        // character the result is 0.
        if (_selfInfo.clanid > 0)
        {
            return _selfInfo.clanid;
        }
        if (PlayerManager.characterInfo != null)
        {
            return PlayerManager.characterInfo.clanid;
        }
        return 0;
    }

    protected void _clear()
    {
        // Returns to the not-in-clan state. Resetting _infoRequested lets the next membership
        // fetch info again, and the list of other clans is kept.
        _baseInfo = null;
        _selfInfo = new self_clan_infoC();
        _clanPlys = null;
        _clanReqs.Clear();
        _dayRecord = null;
        _clanLogs.Clear();
        _infoRequested = false;
        if (PlayerManager.characterInfo != null)
        {
            PlayerManager.characterInfo.clanid = 0;
        }
    }

    protected string _clancName(uint clanc)
    {
        // Any value not listed, NORMAL included, maps to the plain member title.
        switch ((int)clanc)
        {
            case ZHANGLAO:
                return "長老";
            case HUFA:
                return "護法";
            case PRESBYTER:
                return "副團長";
            case LEADER:
                return "團長";
        }
        return "成員";
    }

    /// <summary>服务器时间（秒）是否为今天</summary>
    protected bool _isToday(uint sec)
    {
        // 0 means never fetched. Otherwise the seconds are read as Unix time, converted to local
        // time and compared by calendar date, so a fetch at 23:30 yesterday is not today.
        if (sec == 0)
        {
            return false;
        }
        DateTime t = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(sec).ToLocalTime();
        DateTime now = DateTime.Now;
        return t.Year == now.Year && t.Month == now.Month && t.Day == now.Day;
    }

    /// <summary>打开着的帮会界面与捐献页按新数据刷新（不在军团时捐献页不显示，不刷新）</summary>
    protected void _refreshPanel()
    {
        // The panel refreshes only when it exists and is active. The donation page is looked up in
        // the scene only while base info exists.
        ClanPanel panel = GUIManager.ClanPanel;
        if (panel != null && panel.gameObject.activeSelf)
        {
            panel.RefreshClan();
        }
        if (_baseInfo == null)
        {
            return;
        }
        ClanGongXian gx = UnityEngine.Object.FindObjectOfType<ClanGongXian>();
        if (gx != null)
        {
            gx.UpdateAll();
        }
    }
}
