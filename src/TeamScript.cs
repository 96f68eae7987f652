using System.Collections.Generic;
using System.Text;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 组队界面：我的队伍（队员、队长）、申请列表、附近队伍、队伍目标与设置
/// </summary>
public class TeamScript : TabPad
{
    public UILabel teammatesLabel;
    public UILabel joinReqsLabel;
    public UILabel publishTeamLabel;
    public UILabel titleLabel;
    public UILabel roleBgLabel;
    public UITexture roleBg;
    public GameObject applyRed;
    public GameObject createBtn;
    public GameObject leaveBtn;
    /// <summary>自动接受申请</summary>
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
        NGUITools.SetActive(createBtn, !add);
        NGUITools.SetActive(leaveBtn, add);
    }

    public void set_teammates(List<team_teammate> mates)
    {
        teammates = mates != null ? new List<team_teammate>(mates) : new List<team_teammate>();
        RefreshTeammates();
    }

    public void add_teammate(team_teammate mate)
    {
        teammates.RemoveAll(m => m.cid == mate.cid);
        teammates.Add(mate);
        RefreshTeammates();
    }

    /// <summary>队员离队；离队的是自己时队伍已散，回到未组队（显示建队按钮）</summary>
    public void remove_teammate(uint cid)
    {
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

    private void RefreshTeammates()
    {
        if (teammatesLabel == null)
        {
            return;
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < teammates.Count; i++)
        {
            team_teammate m = teammates[i];
            sb.Append(m.cid == _leader() ? "[ffd700]" : "[ffffff]").Append(m.name).Append("  Lv.").Append(m.level).Append("[-]\n");
        }
        teammatesLabel.text = sb.ToString().TrimEnd('\n');
    }

    /// <summary>队长：以队伍数据为准（建队时队伍数据直接记下自己为队长）</summary>
    private uint _leader()
    {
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
                sb.Append(joinReqs[i].name).Append("  Lv.").Append(joinReqs[i].level).Append('\n');
            }
            joinReqsLabel.text = sb.ToString().TrimEnd('\n');
        }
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
        titleLabel.text = leader + " (" + teammates.Count + ")";
    }

    /// <summary>附近已发布的队伍</summary>
    public void get_publish_team(s2c_get_pubed_team_res data)
    {
        if (publishTeamLabel != null)
        {
            publishTeamLabel.text = (data.teaminfo != null ? data.teaminfo.Count : 0) + "/" + data.total_cnt;
        }
    }

    /// <summary>组队目标的条件窗口</summary>
    public void SetAskTeamCondition()
    {
        NGUITools.SetActive(askTeamCondition, true);
    }

    public void AskTeamBack(s2c_create_team_res data)
    {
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
                if (tex != null)
                {
                    roleBg.mainTexture = tex;
                }
            });
        }
    }
}
