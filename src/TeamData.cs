/*
 * Keeps the client's view of the local player's team and multiplayer rooms, and sends the matching
 * team and room requests to the server. The constructor registers server-message handlers with the
 * dispatcher. Each handler updates the shared state (the teammate list, pending join applications,
 * the published-team cache, and the room cache with the player's own room) and then pushes the
 * result to GUIManager panels. Outgoing requests are built here and sent through
 * NetworkManager.ClientHandle, and their replies come back through the registered handlers. Some
 * flows depend on call order: a pending invite or callback from create_teamToCid is used only when
 * on_create_team later runs, and most room replies expect _selfRoom to have been set by an earlier
 * reply.
 */
using NetSocket.Request;
using Cross;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamData
{
    /// <summary>
    /// Registers a handler for each server message type as soon as the instance is built. The
    /// s2c_create_team_res registrations also pass a number to the dispatcher. The same numbers
    /// appear as tp in the c2s_create_team requests below; for example, AskTeamCondition sends tp 3
    /// and refreshAskTeamCondition is registered under 3.
    /// </summary>
    public TeamData()
    {
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_join_team_req>(add_req);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_player_join_team>(add_teammate);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_leave_team>(remove_teammate);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_member_att_change>(refresh_teammate_RemotePlayerData);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_publish_team_res>(publish_team_res);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_pubed_team_res>(pulished_team_res);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_invite_join_team>(OnInviteAddTeam);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_team_change>(OnTeamChange);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_room_operate_res>(OnRoomOperateRes);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(3, refreshAskTeamCondition);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(4, refreshAskTeamBack);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(5, SetSvreCentPly);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(6, SetShowCentPly);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(7, SetSendTp7);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(8, SetSendTp8);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(10, refreshChuansong);
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_create_team_res>(11, refreshChuansongSid);
    }

    //队伍怪物id
    protected uint _ltpid;
    //队伍id
    protected uint _teamid;
    //队长
    protected uint _team_leader;
    //允许附近快捷组队
    protected bool _dir_join;
    //允许组员间队伍邀请
    protected bool _memb_inv;

    /// <summary>
    /// Pending join applications, kept to one entry per cid by add_req. on_create_team and set_reqs
    /// replace the whole list.
    /// </summary>
    protected List<team_join_reqs> _join_team_reqs = new List<team_join_reqs>();
    /// <summary>
    /// Null until on_create_team, set_teammates or initTeamData assigns a list. add_teammate,
    /// remove_teammate and several lookups return early while it is null, and selfHasTeam treats
    /// null and empty the same way: no team.
    /// </summary>
    protected List<team_teammate> _teammate;
    /// <summary>
    /// Holds the last publish result and the last page of published teams the server returned.
    /// </summary>
    protected team_published _publishedTeamData = new team_published();
    /// <summary>
    /// Target cid for an invite waiting on team creation, or -1 for none. create_teamToCid sets it
    /// and on_create_team uses it, then resets it to -1.
    /// </summary>
    protected int _fastCreatTeamAndInvCid = -1;
    /// <summary>
    /// Set by JoinTeam when it sends a join request for a nearby player's team. set_teammates
    /// clears it when the member list arrives without the local player in it.
    /// </summary>
    protected bool _flag;
    /// <summary>
    /// Callback from create_teamToCid. It runs once at the end of on_create_team and is then
    /// cleared.
    /// </summary>
    System.Action addTeam;
    /// <summary>
    /// Last invite held back while auto-accept is off, for ShowInviteTip to show later. Each new
    /// invite overwrites it.
    /// </summary>
    s2c_invite_join_team tmpInvite;
    /// <summary>
    /// 0 means the player has no team. onChatJoinTeam and JoinTeam refuse to send a join while it
    /// is nonzero, and the main panel sprite is switched on team_id != 0.
    /// </summary>
    public uint team_id
    {
        get
        {
            return _teamid;
        }

        set
        {
            _teamid = value;
        }
    }

    /// <summary>
    /// Besides storing the value, the setter passes it to the team panel as an int.
    /// </summary>
    public uint team_ltpid
    {
        get
        {
            return _ltpid;
        }

        set
        {
            _ltpid = value;
            GUIManager.Teampanel.SetNowServCopyltpid((int)_ltpid);
        }
    }
    /// <summary>
    /// Returns the live list, not a copy, so changes made by callers change this class's state. It
    /// is null before the first assignment.
    /// </summary>
    public List<team_teammate> teamdata
    {
        get
        {
            return _teammate;
        }
    }

    public int TeamPlayNum()
    {
        if (_teammate != null)
        {
            return _teammate.Count;
        }
        return 0;
    }

    /// <summary>
    /// Runs in this order: clears the old leader's flags (only when a leader was set, 0 meaning
    /// none), stores the new leader, tells the panel, then sets the new leader's flags. If the
    /// local player is now leader, the dir_join setting is re-sent from CheckBoxInvStatus so the
    /// server matches the checkbox. on_create_team, remove_teammate and initTeamData write
    /// _team_leader directly and skip all of this.
    /// </summary>
    public uint team_leader
    {
        get
        {
            return _team_leader;
        }

        set
        {
            if (_team_leader != 0)
            {
                _change_flag(_team_leader, false, true);
                _change_flag(_team_leader, true, false);
            }

            _team_leader = value;
            GUIManager.Teampanel.set_team_leader(_team_leader);
            _change_flag(_team_leader, false, false);
            _change_flag(_team_leader, true, true);
            if (isLeader )
            {
                msg_set_dir_join(CheckBoxInvStatus);
            }
            
        }
    }
    /// <summary>
    /// Refreshes only the main panel and confirm panel from the current list; it does not change
    /// the leader.
    /// </summary>
    public void ChangeleaderCallBack()
    {
        GUIManager.MainGUIPanel.set_Team_reqs(_teammate);
        GUIManager.TeamConfirm.Set_Team_Confirm(_teammate);
    }

    public bool dir_join
    {
        get
        {
            return _dir_join;
        }

        set
        {
            _dir_join = value;
        }
    }

    public bool memb_inv
    {
        get
        {
            return _memb_inv;
        }

        set
        {
            _memb_inv = value;
        }
    }
    
    /// <summary>
    /// After leaving a team, _team_leader is 0, so this is false unless the local cid is itself 0.
    /// </summary>
    public bool isLeader
    {
        get
        {
            return _team_leader == PlayerManager.characterInfo.cid;
        }
    }

    public bool selfHasTeam
    {
        get
        {
            if(_teammate == null || _teammate.Count == 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// The loop variable shares the field's name, so inside the loop _teammate is the current
    /// element. Null entries are skipped. In this class it is called from inviteJoinTeam after
    /// selfHasTeam has been checked.
    /// </summary>
    public bool isSelfTeamMate(uint cid)
    {
        foreach (team_teammate _teammate in _teammate)
        {
            if (_teammate != null)
            {
                if (_teammate.cid == cid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 创建队伍并邀请玩家入队
    /// </summary>
    /// <param name="cid"></param>
    public void create_teamToCid(int cid, System.Action _act = null)
    {
        _fastCreatTeamAndInvCid = cid;
        create_teamToLtpid(0, 0, 1, false);
        if(_act != null)
        {
            addTeam = _act;
        }
    }
    /// <summary>
    /// Makes the local player the only member and the leader of the new team, resets both settings
    /// to false and empties the applications. It then sends any pending invite, refreshes the
    /// panels and runs the stored callback.
    /// </summary>
    public void on_create_team(uint tid)
    {
        team_id = tid;

        RoleInfo roleInfo = PlayerManager.characterInfo;

        // This local shares the field's name, which is why the list is reached through
        // this._teammate below.
        team_teammate _teammate = new team_teammate();
        _teammate.cid = roleInfo.cid;
        _teammate.carr = (uint)roleInfo.carr;
        _teammate.vip = roleInfo.vip;
        _teammate.sex = roleInfo.sex;
        _teammate.camp = roleInfo.camp;
        _teammate.level = roleInfo.level;
        _teammate.name = roleInfo.name;
        _teammate.online = true;
        _teammate.eqp = roleInfo.eqp;

        this._teammate = new List<team_teammate>();
        this._teammate.Add(_teammate);
        // Writes the field directly, so the team_leader setter's flag changes and dir_join re-send
        // do not run here.
        _team_leader = roleInfo.cid;
        _dir_join = false;
        _memb_inv = false;

        GUIManager.Teampanel.SetIsAddTeam(true);
        GUIManager.Teampanel.set_teammates(this._teammate);
        
        _change_flag(_team_leader, true, true);

        _join_team_reqs = new List<team_join_reqs>();
        GUIManager.Teampanel.set_join_reqs(_join_team_reqs);
        // This must come after the local player is added to the list: inviteJoinTeam does nothing
        // unless selfHasTeam is true, and that needs a non-empty list.
        if (_fastCreatTeamAndInvCid != -1)
        {
            inviteJoinTeam((uint)_fastCreatTeamAndInvCid);
            _fastCreatTeamAndInvCid = -1;
        }
        GUIManager.MainGUIPanel.set_Team_reqs(this._teammate);
        GUIManager.TeamConfirm.Set_Team_Confirm(this._teammate);
        GUIManager.MainGUIPanel.OnClickTeamBtnWithoutLUA();
        GUIManager.MainGUIPanel.ChanegeAutoffSpriteWhenTidChanege(team_id != 0);
        // The remote player manager may not exist yet, so alliance types are refreshed only when
        // it does.
        if (RemotePlayerManager.Instance != null)
            RemotePlayerManager.Instance.UpdateAllPlayerAllianceType();
        // Runs after every panel update above, so the callback sees the finished team state.
        if (addTeam != null)
        {
            addTeam();
            addTeam = null;
        }
    }

    void _change_flag(uint cid, bool isadd, bool isLeader)
    {
        BaseAttrInfo baseAttrInfo = PlayerManager.Instance.get_ply_base_attr_by_cid(cid);
    }

    /// <summary>
    /// Stores the given list itself, not a copy.
    /// </summary>
    public void set_reqs(List<team_join_reqs> reqs)
    {
        _join_team_reqs = reqs;
    }

    public List<team_join_reqs> get_team_join_reqs()
    {
        return _join_team_reqs;
    }

    /// <summary>
    /// Copies the server message into a team_join_reqs entry and adds it only when no application
    /// with the same cid is already listed. Even for a duplicate, the notification step below still
    /// runs. For example, two requests from one cid leave one entry but can show the tip twice.
    /// </summary>
    public void add_req(s2c_join_team_req req)
    {
        // The local shares the field's name; the list itself is reached through
        // this._join_team_reqs.
        team_join_reqs _join_team_reqs = new team_join_reqs();
        _join_team_reqs.cid = req.cid;
        _join_team_reqs.carr = req.carr;
        _join_team_reqs.vip = req.vip;
        _join_team_reqs.sex = req.sex;
        _join_team_reqs.level = req.level;
        _join_team_reqs.name = req.name;
        _join_team_reqs.camp = req.camp;

        bool exist = false;
        foreach (team_join_reqs req2 in this._join_team_reqs)
        {
            if (req2.cid == _join_team_reqs.cid)
            {
                exist = true;
                break;
            }
        }

        if (!exist)
        {
            this._join_team_reqs.Add(_join_team_reqs);
        }
        // The apply tip is shown only while auto-accept (_checkBoxInvStatus) is off and the local
        // player leads the team. The leader is read through GameDataManager.teamData, not this
        // instance's field.
        if (!this._checkBoxInvStatus &&
        PlayerManager.characterInfo.cid == GameDataManager.teamData._team_leader)
        {
            GUIManager.MainGUIPanel.ShowBottomTip(6, true);
            GUIManager.Teampanel.setApplyRed(true);
            UIToolTipManager.Instance.ToolApplyPanelTip.SetApplyData();
        }
    }

    /// <summary>
    /// Passes the application list to the tip only while the local player leads a team with fewer
    /// than 5 members. For example, at 4 members the list is passed; at 5, null is passed.
    /// </summary>
    public void Add_join_req()
    {
        if (GameDataManager.teamData.isLeader && GameDataManager.teamData.teamdata.Count < 5)
        {
            UIToolTipManager.Instance.ShowMainGuiTeamTip(1, _join_team_reqs, null);
        }
        else
            UIToolTipManager.Instance.ShowMainGuiTeamTip(1, null, null);
    }
    public bool HasApplyTeam()
    {
        if (_join_team_reqs.Count > 0)
            return true;
        return false;
    }
    /// <summary>
    /// Removes the first application with a matching cid; add_req keeps at most one per cid. The
    /// tip refresh and Add_join_req run even when nothing matched or the list is null.
    /// </summary>
    public void remove_req(uint cid)
    {
        if (_join_team_reqs != null)
        {
            for (int i = 0; i < _join_team_reqs.Count; i++)
            {
                team_join_reqs req = _join_team_reqs[i];
                if (req.cid == cid)
                {
                    _join_team_reqs.RemoveAt(i);
                    break;
                }
            }
        }
        UIToolTipManager.Instance.ToolApplyPanelTip.SetApplyData();
        Add_join_req();
    }

    /// <summary>
    /// Does nothing while no list exists. Otherwise it appends the new member with no check for a
    /// duplicate cid, refreshes the panels, then drops that player's pending application.
    /// </summary>
    public void add_teammate(s2c_player_join_team data)
    {
        if (_teammate == null)
        {
            return;
        }

        team_teammate mate = new team_teammate();
        mate.cid = data.cid;
        mate.carr = data.carr;
        mate.vip = data.vip;
        mate.sex = data.sex;
        mate.camp = data.camp;
        mate.online = true;
        mate.level = data.level;
        mate.combat = data.combpt;
        mate.name = data.name;
        _teammate.Add(mate);

        bool isLeader = (data.cid == _team_leader) ? true : false;
        _change_flag(data.cid, true, isLeader);

        GUIManager.Teampanel.add_teammate(mate);
        GUIManager.MainGUIPanel.set_Team_reqs(_teammate);
        GUIManager.TeamConfirm.Set_Team_Confirm(_teammate);
        GUIManager.MainGUIPanel.OnClickTeamBtnWithoutLUA();
        //更新玩家的阵营
        if (RemotePlayerManager.Instance != null)
            RemotePlayerManager.Instance.UpdateAllPlayerAllianceType();
        GUIManager.MainGUIPanel.ChanegeAutoffSpriteWhenTidChanege(team_id != 0);
        // Runs after the member is appended, so Add_join_req sees the new count. For example, a
        // fourth-to-fifth join makes Count 5, and the tip then gets a null list.
        remove_req(data.cid);
    }

    /// <summary>
    /// Adopts the server's list as the teammate list and makes sure the local player is in it. If
    /// the player is missing, an entry built from RoleInfo is appended at the end and level data is
    /// requested. Flags are set for every other non-null member before the panels are refreshed.
    /// </summary>
    public void set_teammates(List<team_teammate> plys)
    {
        RoleInfo roleInfo = PlayerManager.characterInfo;

        _teammate = plys;
        bool bHasSelf = false;
        foreach (team_teammate mate in _teammate)
        {
            if (mate != null)
            {
                if (mate.cid == roleInfo.cid)
                {
                    bHasSelf = true;
                }
                else
                {
                    bool isLeader = (mate.cid == _team_leader) ? true : false;
                    _change_flag(mate.cid, true, isLeader);
                }
            }
        }

        // Only on this path, when the local player had to be added, is _flag cleared and
        // get_associate_lvls requested.
        if (!bHasSelf)
        {
            if (_flag)
            {
                _flag = false;
            }

            team_teammate mate = new team_teammate();
            mate.cid = roleInfo.cid;
            mate.carr = (uint)roleInfo.carr;
            mate.vip = roleInfo.vip;
            mate.sex = roleInfo.sex;
            mate.level = roleInfo.level;
            mate.name = roleInfo.name;
            mate.eqp = roleInfo.eqp;
            mate.camp = roleInfo.camp;
            mate.online = true;

            _teammate.Add(mate);

            bool isLeader = (roleInfo.cid == _team_leader) ? true : false;
            _change_flag(roleInfo.cid, true, isLeader);
            GameDataManager.levelData.get_associate_lvls(2);
        }
        GUIManager.Teampanel.set_teammates(this._teammate);
        GUIManager.Teampanel.SetIsAddTeam(true);
        GUIManager.Teampanel.setTitleMsg();
        GUIManager.MainGUIPanel.set_Team_reqs(_teammate);
        GUIManager.TeamConfirm.Set_Team_Confirm(_teammate);
        GUIManager.MainGUIPanel.OnClickTeamBtnWithoutLUA();
        //更新玩家的阵营
        if (RemotePlayerManager.Instance != null)
            RemotePlayerManager.Instance.UpdateAllPlayerAllianceType();
    }
    /// <summary>
    /// 设置队伍面板队员的数值
    /// </summary>
    public void SetTeamTeamData()
    {
        GUIManager.Teampanel.SetTeamTeamData();
    }
    /// <summary>
    /// Handles one member leaving or being kicked. If the local player is the one leaving, the
    /// whole team is torn down: a tip depending on kick, a level-data notice, the list cleared, and
    /// id, leader and settings reset. Another member is removed from the list with a tip that
    /// includes their name. The panel, alliance and sprite refreshes after the loop run even if the
    /// cid was not found.
    /// </summary>
    public void remove_teammate(s2c_leave_team data)
    {
        uint cid = data.cid;


        if (_teammate == null)
        {
            return;
        }
            

        bool isLeader;
        for (int i = 0; i < _teammate.Count; ++i)
        {
            // Shadows the field; the list is reached through this._teammate.
            team_teammate _teammate = this._teammate[i];
            // This branch is taken only when the departing cid is the local player.
            if (_teammate.cid == cid && cid == PlayerManager.characterInfo.cid)
            {
                //离队
                if (data.kick)
                {
                    UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("gamedata", "teamdata1"), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                    }
                else
                {
                    UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("gamedata", "teamdata2"), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                }

                GameDataManager.levelData.on_ply_teamid_chang();
                GUIManager.Teampanel.changeAllTeamMate();
                foreach (team_teammate teammate in this._teammate)
                {
                    if (teammate != null)
                    {
                        isLeader = (teammate.cid == _team_leader) ? true : false;
                        _change_flag(teammate.cid, false, isLeader);
                    }
                }

                // Clear leaves an empty list rather than null, so selfHasTeam becomes false but
                // add_teammate still accepts new members.
                this._teammate.Clear();
                // team_id goes through its property, but the leader is zeroed through the field,
                // skipping the team_leader setter.
                team_id = 0;
                _team_leader = 0;
                _dir_join = false;
                _memb_inv = false;
                // Stops the for loop right after the list changes; the cid is expected only once.
                break;
            }
            else if (_teammate.cid == cid)
            {
                isLeader = (_teammate.cid == _team_leader) ? true : false;
                _change_flag(cid, false, isLeader);
                if (data.kick)
                {
                    UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf
                        (SystemManager.database.GetLanguagePark("gamedata", "teamdata3"), _teammate.name), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                }
                else
                {
                    UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf
                        (SystemManager.database.GetLanguagePark("gamedata", "teamdata4"), _teammate.name), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                }
                this._teammate.RemoveAt(i);
                // Stops after RemoveAt; continuing would shift the remaining indexes under the
                // loop.
                break;
            }
        }
        GUIManager.Teampanel.remove_teammate(cid);
        GUIManager.MainGUIPanel.set_Team_reqs(_teammate);
        GUIManager.TeamConfirm.Set_Team_Confirm(_teammate);
        GUIManager.MainGUIPanel.OnClickTeamBtnWithoutLUA();
        //更新玩家的阵营
        if (RemotePlayerManager.Instance != null)
            RemotePlayerManager.Instance.UpdateAllPlayerAllianceType();

        GUIManager.MainGUIPanel.ChanegeAutoffSpriteWhenTidChanege(team_id != 0);
        // Only the local player's own departure resets the main panel's team state and follow
        // state.
        if (cid == PlayerManager.characterInfo.cid)
        {
            GUIManager.MainGUIPanel.JoinTeam(false);

            GUIManager.MainGUIPanel.QuXiaoGenSui();
        }
        
    }

    /// <summary>
    /// Passes the attribute-change message straight to the main panel; no local state changes.
    /// </summary>
    public void refresh_teammate_RemotePlayerData(s2c_member_att_change data)
    {
        GUIManager.MainGUIPanel.refresh_teamRemotePlayerData(data);
    }

    /// <summary>
    /// Changes only the online flag, and only when useOnline is true; with useOnline false the call
    /// changes nothing. It stops at the first member with that cid.
    /// </summary>
    public void modify_teammate_data(uint cid, bool useOnline, bool online)
    {
        if (_teammate == null)
        {
            return;
        }

        bool isRefreshTeamTip = false;
        for (int i = 0; i < _teammate.Count; ++i)
        {
            team_teammate _teammate = this._teammate[i];
            if (_teammate.cid == cid)
            {
                if (useOnline)
                {
                    _teammate.online = online;
                    isRefreshTeamTip = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same check as isSelfTeamMate, but it returns false instead of iterating when no list exists.
    /// </summary>
    public bool IsTeamate(uint cid)
    {
        if (_teammate == null)
        {
            return false;
        }

        foreach (team_teammate _teammate in _teammate)
        {
            if (_teammate != null)
            {
                if (_teammate.cid == cid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void TeamPlyLeave(uint cid)
    {
        if (_teammate == null)
        {
            return;
        }

        foreach (team_teammate _teammate in _teammate)
        {
            if (_teammate != null)
            {
                if (_teammate.cid == cid)
                {
                    refreshTeamInfo();
                    break;
                }
            }
        }
    }
    public void refreshTeamInfo()
    {
    }
    /// <summary>
    /// Sends an invite only when the player has a team and the target is not already in it.
    /// </summary>
    public void inviteJoinTeam(uint cid)
    {
        if (selfHasTeam)
        {
            if (isSelfTeamMate(cid))
            {
                return;
            }

            invite_join_team(cid);
        }
    }

    /// <summary>
    /// Only the result code is cached; the rest of the published-team data stays unchanged.
    /// </summary>
    public  void publish_team_res(s2c_publish_team_res data)
    {
        _publishedTeamData.res = data.res;
    }

    /// <summary>
    /// Caches the page fields, then forwards the raw message to both the team panel and the tooltip
    /// panel.
    /// </summary>
    public void pulished_team_res(s2c_get_pubed_team_res data)
    {
        _publishedTeamData.total_cnt = data.total_cnt;
        _publishedTeamData.idx_begin = data.idx_begin;
        _publishedTeamData.ltpid = data.ltpid;
        _publishedTeamData.teaminfo = data.teaminfo;

        GUIManager.Teampanel.get_publish_team(data);
        UIToolTipManager.Instance.ToolTeamPanelTip.get_publish_team(data);
    }

    /// <summary>
    /// Ignored while the player already has a team. Otherwise it sends a join request for the
    /// chat-linked team id with ltpid 0, cost 0 and diff 1.
    /// </summary>
    public void onChatJoinTeam(int teamid)
    {
        string desc_text = string.Empty;

        if (team_id != 0)
        {
            return;
        }
        RoleInfo roleInfo = PlayerManager.characterInfo;
        join_team_req((uint)teamid, 0, 0, 1);
    }

    /// <summary>
    /// Expects a Variant with a "cid" key and an optional "online" key. It shows a tip and stops if
    /// the player is already in a team, and stops silently if online is false. A known remote
    /// player with a nonzero teamid leads to a join request for that team. An unknown player only
    /// triggers a player-info query, and this method does not retry afterwards.
    /// </summary>
    public void JoinTeam(Variant data)
    {
        string desc_text = string.Empty;

        if (team_id!=0)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("gamedata", "teamdata5"), PopTipMsgType.SYSMSG_TYPE_FUNBAR3);
            return;
        }

        RoleInfo roleInfo = PlayerManager.characterInfo;
        if (data.ContainsKey("online") && !data["online"]._bool)
        {
            return;
        }
        RemotePlayerEnter remote = RemotePlayerManager.Instance.get_player_by_cid(data["cid"]._uint);
        if (remote != null)
        {
            if (remote.teamid != 0)
            {
                _flag = true;
                join_team_req(remote.teamid, 0, 0, 1);
            }
        }
        else
        {
            RemotePlayerManager.Instance.query_ply_info(data["cid"]._uint, -1);
        }
    }

    /// <summary>
    /// When _checkBoxApplyStatus is on, the invite is accepted at once. Otherwise it is stored in
    /// tmpInvite and a bottom tip is shown.
    /// </summary>
    public void OnInviteAddTeam(s2c_invite_join_team data)
    {
        if (!this._checkBoxApplyStatus)
        {
            GUIManager.MainGUIPanel.ShowBottomTip(3, true);
            tmpInvite = data;
            return;
        }
        cofirm_invite_join_team(data.cid, true);
    }

    /// <summary>
    /// tmpInvite is null until an invite has been held back, and then the tip receives null.
    /// </summary>
    public void ShowInviteTip()
    {
        UIToolTipManager.Instance.ShowMainGuiTeamTip(2, null, tmpInvite);
    }

    /// <summary>
    /// Updates the cached teamid on that player's base attributes. If the player is not known
    /// locally, nothing happens.
    /// </summary>
    public void OnTeamChange(s2c_team_change data)
    {
        BaseAttrInfo info = PlayerManager.Instance.get_ply_base_attr_by_cid(data.cid);
        if (info != null)
        {
            info.teamid = data.teamid;
            GUIManager.Teampanel.OnTeamChange();
        }

    }
    
    /// <summary>
    /// Renames the first member with the given cid. An unknown cid or a null list leaves everything
    /// unchanged.
    /// </summary>
    public void Refresh_teammate_data(uint cid, string name)
    {
        if (_teammate == null)
        {
            return;
        }

        for (int i = 0; i < _teammate.Count; i++)
        {
            team_teammate teammate = _teammate[i];
            if (teammate.cid == cid)
            {
                teammate.name = name;
                break;
            }
        }
    }

    #region 房间协议
    /// <summary>
    /// Room cache. The outer key is the room value and the inner key is rid. A bucket can be null
    /// after a tp 1 reply for one room, so readers check for both a missing key and a null value.
    /// </summary>
    Dictionary<uint, Dictionary<uint, team_rooms>> _roomData = new Dictionary<uint, Dictionary<uint, team_rooms>>();
    /// <summary>
    /// Per-cid player info with an expiry time tm, managed by GetPlayerInfo.
    /// </summary>
    Dictionary<uint, PlayerInfoC> _plyInfo = new Dictionary<uint, PlayerInfoC>();
    /// <summary>
    /// The room the local player is in, or null when in none. IsInRoom depends on this, and the tp
    /// 4 to tp 8 branches read it.
    /// </summary>
    s2c_room_operate_res _selfRoom;
    /// <summary>
    /// Set when the local player's own tp 5 (join) reply arrives. The next tp 2 reply consumes it
    /// to adopt that room.
    /// </summary>
    bool _joinRoom = false;
    /// <summary>
    /// Creation options from SetCreateParam. The tp 3 reply reads them and then clears them.
    /// </summary>
    Variant _param;
    Variant _flushTm = new Variant();

    /// <summary>
    /// Both values are added to NetSocket.Connection.cur_server_tm, so they are in that clock's
    /// units.
    /// </summary>
    int FLUSHTIME = 1000;
    int playerInfo = 60000;

    /// <summary>
    /// Applies one room-operation reply, chosen by msgData.tp. tp 1 replaces cached room lists, tp
    /// 2 updates one room, and tp 3 records a room the player created. tp 4 updates the own room's
    /// limits and tp 5 handles joins. tp 6 handles leaves, tp 7 handles the ready state and tp 8
    /// hands over ownership.
    /// </summary>
    public void OnRoomOperateRes(s2c_room_operate_res msgData)
    {
        Dictionary<uint, team_rooms> room;
        RoleInfo roleInfo = PlayerManager.characterInfo;
        team_rooms info;
        Dictionary<uint, team_rooms> tmpList = new Dictionary<uint, team_rooms>();
        // First indexes the received rooms by rid. Then it resets only the requested room's
        // bucket, or the whole cache when room is 0. For example, room 3 with rids 10 and 11 sets
        // _roomData[3] to null, then refills it with entries 10 and 11.
        if (msgData.tp == 1)
        {
            foreach (var item in msgData.rooms)
            {
                if (item != null)
                {
                    tmpList[item.rid] = item;
                }
            }
            if (msgData.room != 0)
            {
                // Setting the bucket to null instead of removing it keeps the key. The refill
                // check below treats null like a missing bucket.
                _roomData[msgData.room] = null;
            }
            else
            {
                _roomData = new Dictionary<uint, Dictionary<uint, team_rooms>>();
            }

            // Each room goes into the bucket for its own room value. A room from another bucket is
            // added without that bucket being reset first.
            foreach (KeyValuePair<uint, team_rooms> item in tmpList)
            {
                info = item.Value;
                if (!_roomData.ContainsKey(info.room) || _roomData[info.room] == null)
                {
                    _roomData[info.room] = new Dictionary<uint, team_rooms>();
                }
                room = _roomData[info.room];
                room[info.rid] = info;
            }

            Dictionary<uint, team_rooms> roomList = _roomData.ContainsKey(msgData.room) ? _roomData[msgData.room] : null;
            List<team_rooms> list = new List<team_rooms>();
            if (roomList != null)
            {
                foreach (var roomPair in roomList)
                {
                    var val = roomPair.Value;
                    list.Add(val);
                }
            }
            if (list.Count > 0)
            {
                list.Sort(sortArrayByRid);
            }
        }
        else if (msgData.tp == 2)
        {
            if (!_roomData.ContainsKey(msgData.room) || _roomData[msgData.room] == null)
            {
                _roomData[msgData.room] = new Dictionary<uint, team_rooms>();
            }
            room = _roomData[msgData.room];
            team_rooms newRooms = new team_rooms();
            newRooms.owner = msgData.owner;
            newRooms.rid = msgData.rid;
            newRooms.cnt = msgData.cnt;
            newRooms.ready = msgData.ready;
            newRooms.passwd = msgData.passwd;
            newRooms.bpt = msgData.bpt;
            newRooms.room = msgData.room;
            room[msgData.rid] = newRooms;

            if (msgData.owner == roleInfo.cid)
            {
                _selfRoom = msgData;
            }

            if (_joinRoom)
            {
                _joinRoom = false;
                _selfRoom = msgData;
                if (msgData.ready)
                {
                    LeaveRoom();
                }
            }
        }
        else if (msgData.tp == 3)
        {
            // The local player created this room. It becomes _selfRoom with the player as owner
            // and only member. If options were stored, a tp 4 limit request follows when bpt is
            // above 1 or a passwd is present; for example, bpt 1 with no passwd sends nothing. The
            // options are then dropped, so they apply to one creation only.
            _selfRoom = msgData;
            _selfRoom.owner = roleInfo.cid;
            _selfRoom.plys = new List<uint>();
            _selfRoom.plys.Add(roleInfo.cid);
            if (_param != null)
            {
                int bpt = 0;
                string passwd = string.Empty;
                if ((int)_param["bpt"] > 1)
                {
                    bpt = (int)_param["bpt"];
                }
                if ((bool)_param["pass"])
                {
                    passwd = (string)_param["pass"];
                }
                if (bpt != 0 || passwd != string.Empty)
                {
                    SetRoomLimit(bpt, passwd);
                }
                _param = null;
            }
        }
        else if (msgData.tp == 4)
        {
            // Copies bpt when it is positive and stores 0 otherwise; the passwd is copied as
            // given. _selfRoom must already be set.
            if (msgData.bpt > 0)
            {
                _selfRoom.bpt = msgData.bpt;
            }
            else
            {
                _selfRoom.bpt = 0;
            }
            _selfRoom.passwd = msgData.passwd;
        }
        else if (msgData.tp == 5)
        {
            // If the local player is the one joining, the old room is dropped and room info is
            // requested by cid; that reply arrives as tp 2 with _joinRoom set. Anyone else joining
            // is appended to the own room's player list.
            if (msgData.cid == roleInfo.cid)
            {
                _joinRoom = true;
                _selfRoom = null;
                GetRoomInof(0, (int)msgData.cid);
            }
            else
            {
                List<uint> plys = _selfRoom.plys;

                plys.Add(msgData.cid);
            }
        }
        else if (msgData.tp == 6)
        {
            // Decrements the cached player count of the own room and removes the entry once the
            // count reaches 0 or less. For example, cnt 1 becomes 0 and the entry is removed. It
            // also records a new owner when one is given. It reads _selfRoom first, so a room must
            // be set.
            _roomData.TryGetValue(_selfRoom.room, out tmpList);
            if (tmpList != null && tmpList.Count > 0)
            {
                tmpList.TryGetValue(_selfRoom.rid, out info);
                if (info != null)
                {
                    if ((--info.cnt) <= 0)
                    {
                        tmpList.Remove(_selfRoom.rid);
                    }

                    if (msgData.owner > 0)
                    {
                        info.owner = msgData.owner;
                    }
                }
            }
            // The local player leaving clears the room and exits the current level. Another player
            // leaving is removed from the player list, searching from the end, and the owner is
            // updated if a new one is given.
            if (msgData.cid == roleInfo.cid)
            {
                _selfRoom = null;
                if(GameDataManager.levelData.in_level)
                {
                    GameDataManager.levelData.leave_lvl();
                }
            }
            else
            {
                List<uint> plys = _selfRoom.plys;
                for (int i = plys.Count - 1; i >= 0; i--)
                {
                    if (plys[i] == msgData.cid)
                    {
                        plys.RemoveAt(i);
                        break;
                    }
                }

                if (msgData.owner > 0)
                {
                    _selfRoom.owner = msgData.owner;
                }
            }
        }
        else if (msgData.tp == 7)
        {
            // Mirrors the ready flag into _selfRoom and the cached entry. If the local player owns
            // the room, it enters the level whose config row has the same room value, using that
            // row's tpid; only the first matching row is used.
            _selfRoom.ready = msgData.ready;
            if (_selfRoom.room > 0)
            {
                _roomData.TryGetValue(_selfRoom.room, out tmpList);
                if (tmpList != null && tmpList.Count > 0)
                {
                    tmpList.TryGetValue(_selfRoom.rid, out info);
                    if (info != null)
                    {
                        info.ready = msgData.ready;
                    }
                }
            }
            if (_selfRoom.owner == roleInfo.cid)
            {
                List<Variant> data = LoadConfigManager.svrLevelConfig.GetMultiLevel();
                foreach (Variant _data in data)
                {
                    if ((uint)_data["room"] == _selfRoom.room)
                    {
                        GameDataManager.levelData.enter_scritp((uint)_data["tpid"], 0, 1, true, 0, false, -1);
                        break;
                    }
                }
            }
        }
        else if (msgData.tp == 8)
        {
            // Moves ownership to msgData.cid in both _selfRoom and the cached room entry.
            _selfRoom.owner = msgData.cid;
            _roomData.TryGetValue(_selfRoom.room, out tmpList);
            if (tmpList != null && tmpList.Count > 0)
            {
                tmpList.TryGetValue(_selfRoom.rid, out info);
                if (info != null)
                {
                    info.owner = msgData.cid;
                }
            }
        }
    }

    /// <summary>
    /// Returns the live reply object that the handler above keeps changing, not a snapshot.
    /// </summary>
    public s2c_room_operate_res GetSelfRoom()
    {
        return _selfRoom;
    }

    public bool IsInRoom()
    {
        return _selfRoom != null;
    }

    /// <summary>
    /// Limits list requests with _flushTm. Once server time reaches the stored time, it records a
    /// time FLUSHTIME ahead and sends getRoomList. Otherwise it reads the cached bucket for room
    /// and sorts it by rid.
    /// </summary>
    public void GetRoomData(int room = 0, int par = 0)
    {
        long dwTime = NetSocket.Connection.cur_server_tm;
        int dwLastTime = 0;
        if (_flushTm.ContainsKey("room"))
        {
            dwLastTime = (int)_flushTm["room"];
        }
        if (dwTime >= dwLastTime)
        {
            _flushTm[room] = (Variant)(float)(dwTime + FLUSHTIME);
            getRoomList(room, par);
            return;
        }
        Dictionary<uint, team_rooms> roomData = _roomData[(uint)room];
        List<team_rooms> roomList = new List<team_rooms>();
        foreach (var item in roomData)
        {
            roomList.Add(item.Value);
        }
        if (roomList.Count > 0)
        {
            roomList.Sort(sortArrayByRid);
        }
    }

    /// <summary>
    /// Returns null and starts a fresh entry expiring playerInfo units ahead when the cid is
    /// missing, null or expired. For example, at time 5000 the entry gets tm 65000, and later calls
    /// before that time return the entry's playerInfo, which stays null until it is filled.
    /// </summary>
    public RoleInfo GetPlayerInfo(int cid)
    {
        long dwTime = NetSocket.Connection.cur_server_tm;

        if (!_plyInfo.ContainsKey((uint)cid) || _plyInfo[(uint)cid] == null || _plyInfo[(uint)cid].tm < dwTime)
        {

            _plyInfo[(uint)cid] = new PlayerInfoC();
            _plyInfo[(uint)cid].tm = dwTime + playerInfo;
            return null;
        }
        return _plyInfo[(uint)cid].playerInfo;
    }

    void onPlayerInfoback(UInt32 uFcid, Variant objDetailInfo)
    {
         long dwTime = _plyInfo[uFcid].tm ;
        _plyInfo[uFcid].tm = dwTime;
        
        if (_selfRoom != null)
        {
            List<uint> plys = _selfRoom.plys;

            foreach (uint cid in plys)
            {
                if (cid == uFcid)
                {
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Gives the tpid of the first multi-level config row whose room equals the current room. It
    /// returns 0 when the player is in no room or no row matches.
    /// </summary>
    public int GetCurRoomPar()
    {
        if (_selfRoom != null)
        {
            List<Variant> data = LoadConfigManager.svrLevelConfig.GetMultiLevel();
            foreach (Variant _data in data)
            {
                if ((uint)_data["room"] == _selfRoom.room)
                {
                    return (int)_data["tpid"];
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Sends tp 1 for the given room, where 0 is the value the tp 1 handler treats as resetting the
    /// whole cache. par is set only when positive.
    /// </summary>
    void getRoomList(int room = 0, int par = 0)
    {
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 1;
        request.room = (uint)room;
        if (par > 0)
        {
            request.par = (uint)par;
        }
        
        room_operate(request);
    }

    /// <summary>
    /// Sends tp 2 by cid and/or rid; a zero argument leaves that field unset. The tp 5 handler uses
    /// the cid form to look up the joined room.
    /// </summary>
    public void GetRoomInof(int rid = 0, int cid = 0)
    {
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 2;
        if (cid > 0)
        {
            request.cid = (uint)cid;
        }
        if (rid > 0)
        {
            request.rid = (uint)rid;
        }
        room_operate(request);
    }

    /// <summary>
    /// Refused while the player is in a level. Any SetCreateParam options must be stored before the
    /// tp 3 reply arrives to be applied.
    /// </summary>
    public void CreateRoom(int room, int par = 0)
    {
        if (GameDataManager.levelData.in_level)
        { return; }
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 3;
        request.room = (uint)room;

        if (par > 0)
        {
            request.par = (uint)par;
        }

        room_operate(request);
    }


    /// <summary>
    /// A zero bpt or an empty passwdkey leaves that field out of the request.
    /// </summary>
    public void SetRoomLimit(int bpt = 0, string passwdkey = "")
    {
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 4;
        if (bpt > 0)
        {
            request.bpt = (uint)bpt;
        }
        if (passwdkey != string.Empty)
        {
            request.passwdkey = passwdkey;
        }
        room_operate(request);
    }


    /// <summary>
    /// Refused while the player is in a level. Unlike SetRoomLimit, the passwd is sent even when
    /// empty.
    /// </summary>
    public void JoinRoom(int rid, string passwd = "")
    {
        if (GameDataManager.levelData.in_level)
        { return; }
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 5;
        request.rid = (uint)rid;
        request.passwdkey = passwd;
        room_operate(request);
    }

    public void LeaveRoom()
    {
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 6;
        room_operate(request);
    }

    /// <summary>
    /// When the owner's room is ready, the tp 7 reply is what starts the level entry.
    /// </summary>
    public void ReadyRoom(bool ready)
    {
        c2s_room_operate request = new c2s_room_operate();
        request.tp = 7;
        request.ready = ready;
        room_operate(request);
    }

    /// <summary>
    /// The tp 3 branch of OnRoomOperateRes reads the "bpt" and "pass" keys of this Variant.
    /// </summary>
    public void SetCreateParam(Variant param)
    {
        _param = param;
    }

    #endregion
    /// <summary>
    /// Single send point for every room request built in this class.
    /// </summary>
    public void room_operate(NetSocket.Request.c2s_room_operate data)
    {
        NetworkManager.ClientHandle.Send(data);
    }

    /// <summary>
    /// Sends only the dir_join setting and does not update the local _dir_join field.
    /// </summary>
    public void msg_set_dir_join(bool b)
    {
        c2s_team_setting request = new c2s_team_setting();
        request.dir_join = (Variant)b;
        NetworkManager.ClientHandle.Send(request);
    }

    /// <summary>
    /// Sends only the memb_inv setting and does not update the local _memb_inv field.
    /// </summary>
    public void msg_set_memb_inv(bool b)
    {
        c2s_team_setting request = new c2s_team_setting();
        request.memb_inv = (Variant)b;
        NetworkManager.ClientHandle.Send(request);
    }

    /// <summary>
    /// While true, add_req skips the apply notification. The team_leader setter also sends this
    /// value as dir_join.
    /// </summary>
    protected bool _checkBoxInvStatus = false;
    /// <summary>
    /// The setter mirrors the value into the panel's toggle but sends nothing to the server.
    /// </summary>
    public bool CheckBoxInvStatus
    {
        get
        {
            return _checkBoxInvStatus;
        }

        set
        {
            _checkBoxInvStatus = value;
            GUIManager.Teampanel._receiveApply.value = value;
        }
    }

    /// <summary>
    /// While true, OnInviteAddTeam accepts incoming invites automatically.
    /// </summary>
    protected bool _checkBoxApplyStatus = false;

    public bool CheckBoxApplyStatus
    {
        get
        {
            return _checkBoxApplyStatus;
        }

        set
        {
            _checkBoxApplyStatus = value;
        }
    }
    /// <summary>
    /// Sends tp 10. The matching reply is handled by refreshChuansong, which is registered under
    /// 10.
    /// </summary>
    public void msg_set_chuansong(uint cid)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 10;
        request.cid = cid;
        NetworkManager.ClientHandle.Send(request);
    }
    public void refreshChuansong(s2c_create_team_res data)
    {
        GUIManager.MainGUIPanel.SetChuanAndGen(data);
    }
public void msg_set_chuansongSid(uint sid)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 11;
        request.sid = sid;
        NetworkManager.ClientHandle.Send(request);
    }
    /// <summary>
    /// Sends the sid from the reply back in a tp 11 request.
    /// </summary>
    public void refreshChuansongSid(s2c_create_team_res data)
    {
        msg_set_chuansongSid(data.sid);
    }

    /// <summary>
    /// Sends tp 1. cost_tp is set only when cost is nonzero, and the buy flag is wrapped in a
    /// Variant.
    /// </summary>
    public void create_teamToLtpid(uint ltpid, uint cost, uint diff, bool buy)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 1;
        if (cost != 0)
        {
            request.cost_tp = cost;
        }
        request.ldiff = diff;
        request.buy_enter_lvl = (Variant)buy;
        request.ltpid = ltpid;
        NetworkManager.ClientHandle.Send(request);
    }

    /// <summary>
    /// Sends tp 2, always including cost_tp even when it is 0.
    /// </summary>
    public void change_teamType(uint ltpid, uint cost, uint diff, bool buy = false)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 2;
        request.ltpid = ltpid;
        request.ldiff = diff;
        request.cost_tp = cost;
        request.buy_enter_lvl = (Variant)buy;
        NetworkManager.ClientHandle.Send(request);
    }
    /// <summary>
    /// Sends tp 3. The reply reaches refreshAskTeamCondition, which only refreshes the panel.
    /// </summary>
    public void AskTeamCondition(uint ltpid, uint cost, uint diff, bool buy = false)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 3;
        request.ltpid = ltpid;
        request.ldiff = diff;
        request.cost_tp = cost;
        request.buy_enter_lvl = (Variant)buy;
        NetworkManager.ClientHandle.Send(request);
    }
    public void refreshAskTeamCondition(s2c_create_team_res data)
    {
        GUIManager.Teampanel.SetAskTeamCondition();
    }
    /// <summary>
    /// Sends tp 4 with the back flag and an optional cid, which defaults to 0.
    /// </summary>
    public void AskTeamBack(bool cent, uint cid = 0)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 4;
        request.back = cent;
        request.cid = cid;
        NetworkManager.ClientHandle.Send(request);
    }

    public void refreshAskTeamBack(s2c_create_team_res data)
    {
        GUIManager.Teampanel.AskTeamBack(data);
    }
    /// <summary>
    /// Handler for key 5; passes the reply to the confirm panel.
    /// </summary>
    public void SetSvreCentPly(s2c_create_team_res data)
    {
        GUIManager.TeamConfirm.SendSvreCentPly(data);
    }
    /// <summary>
    /// Handler for key 6; passes the reply to the team panel.
    /// </summary>
    public void SetShowCentPly(s2c_create_team_res data)
    {
        GUIManager.Teampanel.SetShowCentPly(data);
    }

    /// <summary>
    /// Handler for key 7. Only the leader reacts, by sending tp 7 with the cid from the reply;
    /// other members ignore it.
    /// </summary>
    public void SetSendTp7(s2c_create_team_res data)
    {
        if (team_leader == PlayerManager.characterInfo.cid)
        {
            c2s_create_team request = new c2s_create_team();
            request.tp = 7;
            request.cid = data.cid;
            NetworkManager.ClientHandle.Send(request);
        }
    }
    /// <summary>
    /// Handler for key 8. Only the leader reacts, by sending tp 8 with the cid from the reply;
    /// other members ignore it.
    /// </summary>
    public void SetSendTp8(s2c_create_team_res data)
    {
        if (team_leader == PlayerManager.characterInfo.cid)
        {
            c2s_create_team request = new c2s_create_team();
            request.tp = 8;
            request.cid = data.cid;
            NetworkManager.ClientHandle.Send(request);
        }
    }
    /// <summary>
    /// Sends tp 5 with the same level fields as AskTeamCondition.
    /// </summary>
    public void AskEnterCondition(uint ltpid, uint cost, uint diff, bool buy = false)
    {
        c2s_create_team request = new c2s_create_team();
        request.tp = 5;
        request.ltpid = ltpid;
        request.ldiff = diff;
        request.cost_tp = cost;
        request.buy_enter_lvl = (Variant)buy;
        NetworkManager.ClientHandle.Send(request);
    }
    /// <summary>
    /// The buy flag is wrapped in a Variant, as in the c2s_create_team requests.
    /// </summary>
    public void join_team_req(uint team_id, uint ltpid, uint cost, uint diff, bool buy = false)
    {
        c2s_join_team_req request = new c2s_join_team_req();
        request.team_id = team_id;
        request.ltpid = ltpid;
        request.ldiff = diff;
        request.cost_tp = cost;
        request.buy_enter_lvl = (Variant)buy;
        NetworkManager.ClientHandle.Send(request);
    }

    public void cancel_join_team_req(uint team_id)
    {
        c2s_cancel_join_team_req request = new c2s_cancel_join_team_req();
        request.team_id = team_id;
        NetworkManager.ClientHandle.Send(request);
    }
    /// <summary>
    /// The leader's answer to a join application, sent for one cid with its approval flag.
    /// </summary>
    public void cofirm_join_team_req(uint cid, bool approved)
    {
        c2s_cofirm_join_team_req request = new c2s_cofirm_join_team_req();
        request.cid = cid;
        request.approved = approved;
        NetworkManager.ClientHandle.Send(request);
    }

    public void leave_team()
    {
        c2s_leave_team request = new c2s_leave_team();
        NetworkManager.ClientHandle.Send(request);
    }

    /// <summary>
    /// The tip is shown only when a name is given. inviteJoinTeam passes none, so its invites show
    /// no tip.
    /// </summary>
    public void invite_join_team(uint cid, string name = "")
    {
        c2s_invite_join_team request = new c2s_invite_join_team();
        request.cid = cid;
        NetworkManager.ClientHandle.Send(request);
        if (name != string.Empty)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf(SystemManager.database.GetLanguagePark("gamedata", "teamdata6"), name), PopTipMsgType.SYSMSG_TYPE_FUNBAR3);
        }
    }

    public void cancel_invite_join_team(uint cid)
    {
        c2s_cancel_invite_join_team request = new c2s_cancel_invite_join_team();
        request.cid = cid;
        NetworkManager.ClientHandle.Send(request);
    }

    /// <summary>
    /// OnInviteAddTeam calls this with true for automatic acceptance.
    /// </summary>
    public void cofirm_invite_join_team(uint cid, bool cofirmed)
    {
        c2s_cofirm_invite_join_team request = new c2s_cofirm_invite_join_team();
        request.cid = cid;
        request.cofirmed = cofirmed;
        NetworkManager.ClientHandle.Send(request);
    }

    public void publish_team(uint pub, uint tpid, uint diff, string teaminfo = "")
    {
        c2s_publish_team request = new c2s_publish_team();
        request.pub = pub;
        request.ltpid = tpid;
        request.ldiff = diff;
        request.teaminfo = teaminfo;
        NetworkManager.ClientHandle.Send(request);
    }
    public void kick_team_member(uint cid)
    {
        c2s_kick_team_member request = new c2s_kick_team_member();
        request.cid = cid;
        NetworkManager.ClientHandle.Send(request);
    }
	public void change_team_leader(uint cid)
	{
		c2s_change_team_leader request = new c2s_change_team_leader();
		request.cid = cid;
		NetworkManager.ClientHandle.Send(request);
	}

	/// <summary>
	/// The nearteam field is set only when nearteam is 1. Any other value sends the same index
	/// range without it.
	/// </summary>
	public  void get_pubed_team(uint sidx, uint eidx, uint nearteam)
	{
		if (nearteam == 1)
		{
			c2s_get_pubed_team request = new c2s_get_pubed_team();
			request.idx_begim = sidx;
			request.idx_end = eidx;
			request.nearteam = nearteam;
			NetworkManager.ClientHandle.Send(request);
		}
		else
		{
			c2s_get_pubed_team request = new c2s_get_pubed_team();
			request.idx_begim = sidx;
			request.idx_end = eidx;
			NetworkManager.ClientHandle.Send(request);
		}
	}
    public void dismiss_team()
    {
        c2s_dismiss_team request = new c2s_dismiss_team();
        NetworkManager.ClientHandle.Send(request);
    }
    /// <summary>
    /// Orders rooms by ascending rid and returns 0 for equal rids. For example, rid 7 against rid 9
    /// gives -1, so 7 sorts first.
    /// </summary>
    public int sortArrayByRid(team_rooms a, team_rooms b)
    {
        var left = a.rid;
        var right = b.rid;
        if (left > right)
        {
            return 1;
        }
        if (left < right)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Resets to no team, but with an empty list rather than null, so the handlers that return
    /// early on a null list start working. The leader is zeroed through the field, skipping the
    /// team_leader setter.
    /// </summary>
    public void initTeamData()
    {
        _teamid = 0;
        _team_leader = 0;
        _teammate = new List<team_teammate>();
        GUIManager.MainGUIPanel.set_Team_reqs(_teammate);
        GUIManager.TeamConfirm.Set_Team_Confirm(_teammate);
        GUIManager.MainGUIPanel.JoinTeam(false);
    }
}
