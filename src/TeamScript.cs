/*
 * Team window on TabPad with three pages: hall, my team and nearby. Team state arrives through the
 * public setters, which copy lists into teammates and joinReqs and then redraw. RefreshTeammates
 * draws the member cards and asks _leader, which prefers TeamData's leader over the locally set
 * teamLeader, whether the local player may invite. The page buttons request published teams from
 * TeamData, and get_publish_team later fills only the list of whichever tab is current when the
 * reply arrives.
 */
using System.Collections.Generic;
using System.Text;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 组队界面：我的队伍（队员、队长）、申请列表、附近队伍、队伍目标与设置
/// </summary>
public class TeamScript : TabPad
{
    /// <summary>一队最多几人：我的队伍页的队员卡片数</summary>
    public const int MaxMembers = 5;
    /// <summary>我的队伍：队员卡片（teamprefab）的父节点与模板；空位的卡片是邀请按钮</summary>
    public Transform cardGrid;
    public GameObject cardItem;
    /// <summary>组队大厅：已发布队伍的行（teamTeamItem）</summary>
    public Transform hallGrid;
    public GameObject hallItem;
    /// <summary>附近：附近队伍（nearteamprefab）与附近玩家（nearplayerrefab）</summary>
    public Transform nearTeamGrid;
    public GameObject nearTeamItem;
    public Transform nearPlayerGrid;
    public GameObject nearPlayerItem;
    public UILabel joinReqsLabel;
    public UILabel publishTeamLabel;
    public UILabel titleLabel;
    public UILabel roleBgLabel;
    public UITexture roleBg;
    public GameObject applyRed;
    public GameObject createBtn;
    public GameObject leaveBtn;
    /// <summary>自动接受申请（TeamData.CheckBoxInvStatus 写它；布局里没有这个开关）</summary>
    public UIToggle _receiveApply;
    public GameObject askTeamCondition;
    public GameObject centPly;

    public int nowServCopyltpid;
    public bool isAddTeam;
    public uint teamLeader;
    private List<team_teammate> teammates = new List<team_teammate>();
    private List<team_join_reqs> joinReqs = new List<team_join_reqs>();

    public void SetNowServCopyltpid(int ltpid)
    {
        nowServCopyltpid = ltpid;
    }

    public void set_team_leader(uint leader)
    {
        teamLeader = leader;
        RefreshTeammates();
    }

    public void SetIsAddTeam(bool add)
    {
        isAddTeam = add;
        // The create and leave buttons are mutually exclusive: outside a team only create shows,
        // and inside a team only leave shows.
        NGUITools.SetActive(createBtn, !add);
        NGUITools.SetActive(leaveBtn, add);
    }

    public void set_teammates(List<team_teammate> mates)
    {
        // The list is copied, so later changes to the caller's list do not alter what is shown;
        // null becomes an empty list.
        teammates = mates != null ? new List<team_teammate>(mates) : new List<team_teammate>();
        RefreshTeammates();
    }

    public void add_teammate(team_teammate mate)
    {
        // A teammate already present with the same cid is replaced and moved to the end instead of
        // being duplicated.
        teammates.RemoveAll(m => m.cid == mate.cid);
        teammates.Add(mate);
        RefreshTeammates();
    }

    /// <summary>队员离队；离队的是自己时队伍已散，回到未组队（显示建队按钮）</summary>
    public void remove_teammate(uint cid)
    {
        // When the local player leaves, the team is gone, so all members are dropped and the
        // create button returns.
        if (cid == PlayerManager.characterInfo.cid)
        {
            teammates.Clear();
            SetIsAddTeam(false);
        }
        else
        {
            teammates.RemoveAll(m => m.cid == cid);
        }
        RefreshTeammates();
    }

    /// <summary>队员变了：重新显示</summary>
    public void changeAllTeamMate()
    {
        RefreshTeammates();
    }

    public void OnTeamChange()
    {
        RefreshTeammates();
    }

    /// <summary>从队伍数据重新取队员</summary>
    public void SetTeamTeamData()
    {
        set_teammates(GameDataManager.teamData.teamdata);
    }

    /// <summary>在队伍中时显示五张卡片：队员各一张，其余是邀请的空位；队长才可邀请</summary>
    private void RefreshTeammates()
    {
        if (cardGrid == null)
        {
            return;
        }
        // No members gives no cards; otherwise there are always MaxMembers cards, so 3 members
        // fill cards 0 to 2 and cards 3 and 4 get null data as empty slots.
        List<teamprefab> cards = UIRows.Fill<teamprefab>(cardGrid, cardItem, teammates.Count > 0 ? MaxMembers : 0);
        bool leader = _leader() == PlayerManager.characterInfo.cid;
        for (int i = 0; i < cards.Count; i++)
        {
            team_teammate m = i < teammates.Count ? teammates[i] : null;
            cards[i].SetData(m);
            // Every card, filled or empty, is clickable only when the local player is the leader.
            cards[i].SetIsClick(leader);
            if (m != null)
            {
                // State 0 is used for online members and 2 for offline members.
                cards[i].SetPlyState(m.online ? 0 : 2);
            }
        }
    }

    /// <summary>队长：以队伍数据为准（建队时队伍数据直接记下自己为队长）</summary>
    private uint _leader()
    {
        // A zero leader in TeamData counts as unknown and falls back to teamLeader.
        return GameDataManager.teamData != null && GameDataManager.teamData.team_leader != 0 ? GameDataManager.teamData.team_leader : teamLeader;
    }

    public void set_join_reqs(List<team_join_reqs> reqs)
    {
        joinReqs = reqs != null ? new List<team_join_reqs>(reqs) : new List<team_join_reqs>();
        if (joinReqsLabel != null)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < joinReqs.Count; i++)
            {
                // Each request renders as the name, two spaces and "Lv." with the level, one per
                // line, and the trailing newline is trimmed.
                sb.Append(joinReqs[i].name).Append("  Lv.").Append(joinReqs[i].level).Append('\n');
            }
            joinReqsLabel.text = sb.ToString().TrimEnd('\n');
        }
        // applyRed is shown only while at least one request is pending.
        setApplyRed(joinReqs.Count > 0);
    }

    public void setApplyRed(bool show)
    {
        NGUITools.SetActive(applyRed, show);
    }

    /// <summary>队伍标题：队长名与人数</summary>
    public void setTitleMsg()
    {
        if (titleLabel == null)
        {
            return;
        }
        string leader = string.Empty;
        for (int i = 0; i < teammates.Count; i++)
        {
            if (teammates[i].cid == _leader())
            {
                leader = teammates[i].name;
            }
        }
        // If the leader is not among the teammates, the name is empty; leader "A" with three
        // members shows "A (3)".
        titleLabel.text = leader + " (" + teammates.Count + ")";
    }

    /// <summary>已发布的队伍（自己的队伍除外）：组队大厅页用 teamTeamItem 行，附近页用 nearteamprefab 行</summary>
    public void get_publish_team(s2c_get_pubed_team_res data)
    {
        List<team_info> teams = new List<team_info>();
        if (data.teaminfo != null)
        {
            // The player's own team is filtered out, so the label compares the filtered count with
            // total_cnt exactly as the server sent it.
            teams = data.teaminfo.FindAll(t => t.tid != GameDataManager.teamData.team_id);
        }
        if (publishTeamLabel != null)
        {
            publishTeamLabel.text = teams.Count + "/" + data.total_cnt;
        }
        // Only the grid of the tab that is current when the reply arrives is filled; on the
        // my-team tab neither list changes.
        if (currentTab == HallPage && hallGrid != null)
        {
            List<teamTeamItem> rows = UIRows.Fill<teamTeamItem>(hallGrid, hallItem, teams.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].SetData(teams[i]);
            }
        }
        else if (currentTab == NearPage && nearTeamGrid != null)
        {
            List<nearteamprefab> rows = UIRows.Fill<nearteamprefab>(nearTeamGrid, nearTeamItem, teams.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].SetData(teams[i]);
            }
        }
    }

    /// <summary>页：组队大厅、我的队伍（TeamShow 建队后打开的第 1 页）、附近</summary>
    public const int HallPage = 0, MyTeamPage = 1, NearPage = 2;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Cards are redrawn each time the window is enabled.
        RefreshTeammates();
    }

    public void OnClickMyTeam()
    {
        SelectTab(MyTeamPage);
    }

    /// <summary>组队大厅：取已发布的队伍</summary>
    public void OnClickHall()
    {
        SelectTab(HallPage);
        // The hall request and the nearby request differ only in the third argument, 0 versus 1.
        GameDataManager.teamData.get_pubed_team(0, 10, 0);
    }

    /// <summary>附近：取附近的队伍，列出视野里的玩家（已有队伍的不可邀请）</summary>
    public void OnClickNear()
    {
        SelectTab(NearPage);
        GameDataManager.teamData.get_pubed_team(0, 10, 1);
        List<team_join_reqs> players = new List<team_join_reqs>();
        foreach (RemotePlayerInfo p in RemotePlayerManager.Instance.RemotePlayerInfos.Values)
        {
            if (p.cid != PlayerManager.characterInfo.cid)
            {
                team_join_reqs r = new team_join_reqs();
                r.cid = p.cid;
                r.name = p.name;
                r.level = p.level;
                r.carr = p.carr;
                r.sex = p.sex;
                r.camp = p.camp;
                r.carrlvl = p.carrlvl;
                // sameteam is 1 for players who are already in a team and 2 otherwise; the local
                // player is excluded above.
                r.sameteam = p.teamid > 0 ? 1u : 2u;
                players.Add(r);
            }
        }
        List<nearplayerrefab> rows = UIRows.Fill<nearplayerrefab>(nearPlayerGrid, nearPlayerItem, players.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(players[i]);
        }
    }

    /// <summary>组队目标的条件窗口</summary>
    public void SetAskTeamCondition()
    {
        NGUITools.SetActive(askTeamCondition, true);
    }

    public void AskTeamBack(s2c_create_team_res data)
    {
        // The condition window stays open when creation fails and closes when it succeeds.
        NGUITools.SetActive(askTeamCondition, !data.res);
    }

    /// <summary>跨服队伍的确认</summary>
    public void SetShowCentPly(s2c_create_team_res data)
    {
        NGUITools.SetActive(centPly, data.res);
    }

    /// <summary>创建队伍</summary>
    public void creatTeam()
    {
        // Creates a team that targets the instance last passed to SetNowServCopyltpid.
        GameDataManager.teamData.create_teamToLtpid((uint)nowServCopyltpid, 0, 1, false);
    }

    /// <summary>离开队伍</summary>
    public void leaveTeam()
    {
        GameDataManager.teamData.leave_team();
    }

    /// <summary>队伍背景图（按职业性别）</summary>
    public void AddRoleBG(string bgName)
    {
        if (roleBg != null)
        {
            LuaHelper.LoadTexture(bgName, delegate(Texture2D tex)
            {
                // A failed load leaves the previous texture in place.
                if (tex != null)
                {
                    roleBg.mainTexture = tex;
                }
            });
        }
    }
}
