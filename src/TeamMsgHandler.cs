/*
 * Registers twelve server team messages with MessageDispatch in its constructor and applies each
 * one to the shared GameDataManager.teamData or turns it into a mid-screen tip. The team-drop
 * messages maintain _rollItems: a drop is added by id when it is announced, removed when someone
 * wins it, and pruned by deadline whenever GetRollItems is called.
 */
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// 队伍消息中由 TeamData 的普通方法处理的那些（建队结果、入队结果、换队长、队友上下线、申请/邀请被取消或拒绝、队伍设置），
/// 以及队伍掉落的 roll 点（s2c_drop_team_dpitm 掉落待 roll 的物品，s2c_team_roll_dpitm 队员的点数，
/// s2c_team_pick_dpitm 物品归属）。构造时向 MessageDispatch 注册，由 GameDataManager 与 TeamData 一同创建。
/// </summary>
public class TeamMsgHandler
{
    /// <summary>待 roll 的队伍掉落（id → 掉落项），到 fintm（秒）后服务器判定，本地不再列出</summary>
    protected Dictionary<uint, itmary> _rollItems = new Dictionary<uint, itmary>();

    public TeamMsgHandler()
    {
        MessageDispatch.Dispatcher.Register<s2c_create_team_res>(1, OnCreateTeamRes);
        MessageDispatch.Dispatcher.Register<s2c_join_team_res>(OnJoinTeamRes);
        MessageDispatch.Dispatcher.Register<s2c_change_team_leader>(OnChangeTeamLeader);
        MessageDispatch.Dispatcher.Register<s2c_team_setting>(OnTeamSetting);
        MessageDispatch.Dispatcher.Register<s2c_member_online_change>(OnMemberOnlineChange);
        MessageDispatch.Dispatcher.Register<s2c_cancel_join_team_req>(OnCancelJoinTeamReq);
        MessageDispatch.Dispatcher.Register<s2c_refuse_join_team_req>(OnRefuseJoinTeamReq);
        MessageDispatch.Dispatcher.Register<s2c_cancel_invite_join_team>(OnCancelInviteJoinTeam);
        MessageDispatch.Dispatcher.Register<s2c_refuse_invite_join_team>(OnRefuseInviteJoinTeam);
        MessageDispatch.Dispatcher.Register<s2c_drop_team_dpitm>(OnDropTeamDpitm);
        MessageDispatch.Dispatcher.Register<s2c_team_roll_dpitm>(OnTeamRollDpitm);
        MessageDispatch.Dispatcher.Register<s2c_team_pick_dpitm>(OnTeamPickDpitm);
    }

    #region 队伍
    /// <summary>建队成功（c2s_create_team tp 1 的回复）</summary>
    public void OnCreateTeamRes(s2c_create_team_res msg)
    {
        GameDataManager.teamData.on_create_team(msg.teamid);
    }

    /// <summary>本人加入了队伍：队伍id、队长、目标副本、设置、队员和入队申请</summary>
    public void OnJoinTeamRes(s2c_join_team_res msg)
    {
        TeamData team = GameDataManager.teamData;
        team.team_id = msg.tid;
        team.dir_join = msg.dir_join;
        team.memb_inv = msg.memb_inv;
        team.team_leader = msg.leader_cid;
        team.team_ltpid = msg.ltpid;
        // Null lists from the server become empty lists, so TeamData always receives a list.
        team.set_reqs(msg.join_reqs != null ? msg.join_reqs : new List<team_join_reqs>());
        team.set_teammates(msg.plys != null ? msg.plys : new List<team_teammate>());
        // The main panel is told whether the player now has a team, meaning a nonzero id.
        GUIManager.MainGUIPanel.ChanegeAutoffSpriteWhenTidChanege(team.team_id != 0);
    }

    /// <summary>换队长</summary>
    public void OnChangeTeamLeader(s2c_change_team_leader msg)
    {
        TeamData team = GameDataManager.teamData;
        team.team_leader = msg.cid;
        team.ChangeleaderCallBack();
    }

    /// <summary>队伍设置变了（c2s_team_setting 的结果，或队长改了设置）：只带变了的项</summary>
    public void OnTeamSetting(s2c_team_setting msg)
    {
        TeamData team = GameDataManager.teamData;
        // Null fields and an ltpid of 0 mean "unchanged", so this message cannot reset the target
        // instance to 0.
        if (msg.dir_join != null)
        {
            team.dir_join = msg.dir_join._bool;
        }
        if (msg.memb_inv != null)
        {
            team.memb_inv = msg.memb_inv._bool;
        }
        if (msg.ltpid != 0)
        {
            team.team_ltpid = msg.ltpid;
        }
    }

    public void OnMemberOnlineChange(s2c_member_online_change msg)
    {
        GameDataManager.teamData.modify_teammate_data(msg.cid, true, msg.online);
    }

    /// <summary>申请者取消了入队申请</summary>
    public void OnCancelJoinTeamReq(s2c_cancel_join_team_req msg)
    {
        GameDataManager.teamData.remove_req(msg.cid);
    }

    /// <summary>本人的入队申请被拒绝</summary>
    public void OnRefuseJoinTeamReq(s2c_refuse_join_team_req msg)
    {
        UIToolTipManager.Instance.ShowPopTipMessage(msg.name + "拒絕了您的入隊申請", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
    }

    /// <summary>给本人的组队邀请被取消：收起底部的邀请提示</summary>
    public void OnCancelInviteJoinTeam(s2c_cancel_invite_join_team msg)
    {
        GUIManager.MainGUIPanel.ShowBottomTip(3, false);
    }

    /// <summary>本人发出的组队邀请被拒绝</summary>
    public void OnRefuseInviteJoinTeam(s2c_refuse_invite_join_team msg)
    {
        UIToolTipManager.Instance.ShowPopTipMessage(msg.name + "拒絕了您的組隊邀請", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
    }
    #endregion

    #region 队伍掉落
    /// <summary>尚未到判定时间的待 roll 掉落</summary>
    public List<itmary> GetRollItems()
    {
        // Server time is divided by 1000 to compare with fintm in seconds; cur_server_tm 90500
        // gives now 90, so a drop with fintm 90 has expired and one with 91 is kept.
        long now = NetSocket.Connection.cur_server_tm / 1000;
        List<itmary> list = new List<itmary>();
        List<uint> expired = new List<uint>();
        foreach (KeyValuePair<uint, itmary> kv in _rollItems)
        {
            // An fintm of 0 means no deadline, so such drops stay listed until they are picked.
            if (kv.Value.fintm > 0 && kv.Value.fintm <= now)
            {
                expired.Add(kv.Key);
            }
            else
            {
                list.Add(kv.Value);
            }
        }
        // Keys are removed after the loop because changing a Dictionary during foreach would throw
        // on the next step.
        for (int i = 0; i < expired.Count; i++)
        {
            _rollItems.Remove(expired[i]);
        }
        return list;
    }

    public void OnDropTeamDpitm(s2c_drop_team_dpitm msg)
    {
        // A message with no list is ignored, and null entries or entries without an item are
        // skipped.
        if (msg.itmary == null)
        {
            return;
        }
        for (int i = 0; i < msg.itmary.Count; i++)
        {
            itmary it = msg.itmary[i];
            if (it == null || it.itm == null)
            {
                continue;
            }
            // A repeated id replaces the stored drop but still shows another tip.
            _rollItems[it.id] = it;
            UIToolTipManager.Instance.ShowPopTipMessage("隊伍掉落" + _itemName(it.itm.id) + "，等待隊員擲點", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }

    public void OnTeamRollDpitm(s2c_team_roll_dpitm msg)
    {
        // Roll results only produce a tip; _rollItems is not changed here.
        string text;
        if (msg.giveup)
        {
            text = msg.name + "放棄了" + _itemName(msg.tpid);
        }
        else
        {
            text = msg.name + "對" + _itemName(msg.tpid) + "擲出了" + msg.rollv + "點";
        }
        UIToolTipManager.Instance.ShowPopTipMessage(text, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
    }

    public void OnTeamPickDpitm(s2c_team_pick_dpitm msg)
    {
        // Matches by item template id, not by drop id, so when two pending drops share a template
        // only the first one enumerated is removed.
        foreach (KeyValuePair<uint, itmary> kv in _rollItems)
        {
            if (kv.Value.itm != null && kv.Value.itm.id == msg.tpid)
            {
                _rollItems.Remove(kv.Key);
                // The break is required, because continuing the foreach after Remove would throw.
                break;
            }
        }
        UIToolTipManager.Instance.ShowPopTipMessage(msg.name + "以" + msg.rollv + "點獲得了" + _itemName(msg.tpid), PopTipMsgType.SYSMSG_TYPE_MIDMSG);
    }

    protected string _itemName(uint tpid)
    {
        // Item names come from the localized itemname table, keyed by the template id as text.
        return SystemManager.database.GetLanguagePark("itemname", tpid.ToString());
    }
    #endregion
}
