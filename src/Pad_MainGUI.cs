/*
 * Runs the main in-game HUD. It hides or shows numbered HUD parts, drives the tutorial arrows, and
 * refreshes icons that depend on opened systems or on claimable activity rewards. Icon clicks open
 * other pads, and the recharge and taming pads are built from prefabs on first use. The collect
 * button holds one pending action, which is cleared before it runs. The team area keeps its own
 * copy of the teammates and a following flag, and a change to either rebuilds the rows. Buff icons
 * are kept by state id and synced against the hero's current states.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cross;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 主界面：任务追踪、队伍列表、底部提示、功能图标与箭头引导、采集进度、自动战斗
/// </summary>
public class Pad_MainGUI : PadBase
{
    /// <summary>是否用 3D 模型显示技能效果</summary>
    public static bool choose3D = false;
    /// <summary>称号显示的方式</summary>
    public static int titleShow1 = 0;

    public ShowPowerAndAdd showPower;
    /// <summary>任务追踪</summary>
    public GameObject _taskTrack;
    public UILabel taskTrackLabel;
    /// <summary>背包按钮的底图（物品飞入的位置）</summary>
    public UISprite BagBg;
    /// <summary>可隐藏的各部分（1 右上功能区，2 左侧追踪区，3 技能区…）</summary>
    public GameObject[] mainUIParts = new GameObject[0];
    /// <summary>左侧追踪区：任务页与队伍页</summary>
    public GameObject taskPage;
    public GameObject teamPage;
    /// <summary>队伍页的队员行（template_main_team）的父节点与模板</summary>
    public Transform teamGrid;
    public GameObject teamItem;
    /// <summary>队伍页里没有队伍时显示的部分（创建队伍、附近队伍）</summary>
    public GameObject noTeamRoot;
    public GameObject teamAutoSprite;
    public GameObject followSprite;
    public GameObject[] bottomTips = new GameObject[0];
    public GameObject arrow;
    public GameObject arrowLine1;
    public GameObject arrowLine2;
    public GameObject headTutorialIcon;
    public GameObject transferIcon;
    public GameObject transmigrationIcon;
    public GameObject remindIcon;
    public GameObject redPoint;
    public GameObject[] shakeIcons = new GameObject[0];
    /// <summary>采集</summary>
    public GameObject collectRoot;
    public UISlider collectSlider;
    public GameObject autoGameSprite;
    public GameObject sheildIcon;
    public UIGrid stateGrid;

    private List<team_teammate> teammates = new List<team_teammate>();
    private Action collectAction;
    private Vector3 collectPos;
    private bool following;

    /// <summary>开始自动战斗</summary>
    public void AutoGame()
    {
        NGUITools.SetActive(autoGameSprite, true);
        // Auto-battle starts only when the player controller and its components exist. The icon is
        // shown either way.
        if (PlayController.Instance != null && PlayController.Instance.components != null)
        {
            PlayController.Instance.components.aiMgr.doAct(new AIActAutoGame(new Variant()));
        }
    }

    /// <summary>中断采集</summary>
    public void StopCollect()
    {
        // With the action dropped, a click on a stale button does nothing.
        collectAction = null;
        NGUITools.SetActive(collectRoot, false);
    }

    /// <summary>打开（open 为 true）或关闭采集按钮：点击后执行 act</summary>
    public void OpenCollectAPP(Action act, bool open, Vector3 pos)
    {
        // A closed button never keeps an action, even if one was passed in.
        collectAction = open ? act : null;
        collectPos = pos;
        NGUITools.SetActive(collectRoot, open);
        if (collectSlider != null)
        {
            // Progress restarts at 0 whenever the button is opened or closed.
            collectSlider.value = 0f;
        }
    }

    public void OnClickCollect()
    {
        // The action is read before StopCollect clears it, so it still runs once. If the action
        // reopens collecting, that new state is not undone, because the clear has already
        // happened.
        Action a = collectAction;
        StopCollect();
        if (a != null)
        {
            a();
        }
    }

    public void ShowMainTrackUI()
    {
        NGUITools.SetActive(_taskTrack, true);
    }

    public void HideMainUI()
    {
        for (int i = 0; i < mainUIParts.Length; i++)
        {
            NGUITools.SetActive(mainUIParts[i], false);
        }
    }

    public void ShowMainUI()
    {
        for (int i = 0; i < mainUIParts.Length; i++)
        {
            NGUITools.SetActive(mainUIParts[i], true);
        }
    }

    /// <summary>隐藏（hide）或显示主界面的第 part 部分</summary>
    public void HideMainUIPart(int part, bool hide)
    {
        // part counts from 1, so part 1 is mainUIParts[0]. Numbers outside the range are ignored.
        if (part >= 1 && part <= mainUIParts.Length)
        {
            NGUITools.SetActive(mainUIParts[part - 1], !hide);
        }
    }

    /// <summary>主界面整体显示（透明度 1）或淡出（0）</summary>
    public void ChangeAlpha(bool show)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            // Only the panel's alpha changes. The HUD objects themselves stay active.
            panel.alpha = show ? 1f : 0f;
        }
    }

    public void ShowArrow(bool show, bool withLine = true)
    {
        NGUITools.SetActive(arrow, show);
        // With withLine false, both line objects are hidden. With true, they are left as they were
        // and are not shown.
        if (!withLine)
        {
            NGUITools.SetActive(arrowLine1, false);
            NGUITools.SetActive(arrowLine2, false);
        }
    }

    public void Arrowbline(bool show)
    {
        NGUITools.SetActive(arrowLine1, show);
    }

    public void Arrowbline2(bool show)
    {
        NGUITools.SetActive(arrowLine2, show);
    }

    public void TutorialSetHeadIcon(bool show)
    {
        NGUITools.SetActive(headTutorialIcon, show);
    }

    /// <summary>转职图标：转职系统开放后显示</summary>
    public void TransferIconRule()
    {
        NGUITools.SetActive(transferIcon, GUIManager.Instance.CheckSystemOpened("Transfer"));
    }

    /// <summary>转生图标：转生系统开放后显示</summary>
    public void TransmigrationIconRule()
    {
        NGUITools.SetActive(transmigrationIcon, GUIManager.Instance.CheckSystemOpened("Transmigration"));
    }

    /// <summary>按等级与任务进度重新判断各功能图标</summary>
    public void CheckLevelOrMission()
    {
        // Each of these reads the current state again, so one call after a level-up or mission
        // change refreshes the transfer, transmigration and shield icons and the red point
        // together.
        TransferIconRule();
        TransmigrationIconRule();
        UpdateSheildValue();
        CheckSelfRedPoint();
    }

    /// <summary>有可领取的活动（开服、合服、常规活动里可领的奖励数）时显示提醒图标</summary>
    public void ShowUIRemind()
    {
        NewActivityData act = GameDataManager.newActivityData;
        // The icon shows when any value in any of the three dictionaries is above 0. Empty
        // dictionaries add nothing.
        NGUITools.SetActive(remindIcon, AnyToGet(act.cntKfCanGets) || AnyToGet(act.cntHfCanGets) || AnyToGet(act.cntAct1CanGet));
    }

    private static bool AnyToGet(Dictionary<int, int> counts)
    {
        foreach (int n in counts.Values)
        {
            if (n > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>主界面的红点：有打开着的界面需要处理时显示</summary>
    public void CheckSelfRedPoint()
    {
        bool red = false;
        // The main pad skips itself, so its own red point cannot feed into the result. The loop
        // stops at the first other active pad that reports a red point.
        for (int i = 0; i < PadBase.activePadBaseListClone.Count; i++)
        {
            if (PadBase.activePadBaseListClone[i] != this && PadBase.activePadBaseListClone[i].CheckRedPoint())
            {
                red = true;
                break;
            }
        }
        NGUITools.SetActive(redPoint, red);
    }

    /// <summary>图标抖动提示（第 index 个）</summary>
    public void IconShake(int index)
    {
        // An index out of range, or an empty slot, does nothing.
        if (index < 0 || index >= shakeIcons.Length || shakeIcons[index] == null)
        {
            return;
        }
        // The icon scales up to 1.2 over 0.2 s, then the finish callback scales it back to 1 over
        // another 0.2 s, giving a 0.4 s pulse.
        TweenScale.Begin(shakeIcons[index], 0.2f, new Vector3(1.2f, 1.2f, 1f)).SetOnFinished(delegate()
        {
            TweenScale.Begin(shakeIcons[index], 0.2f, Vector3.one);
        });
    }

    /// <summary>任务追踪的内容</summary>
    public void SetTaskTrack(List<Variant> content)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < content.Count; i++)
        {
            // Entries without a "str" key are skipped.
            if (content[i].ContainsKey("str"))
            {
                sb.Append(content[i]["str"]._str).Append('\n');
            }
        }
        if (taskTrackLabel != null)
        {
            // Each appended line ends with a newline, and the trailing one is trimmed so the label
            // has no blank last line.
            taskTrackLabel.text = sb.ToString().TrimEnd('\n');
        }
    }

    /// <summary>点主界面：收起打开着的界面</summary>
    public void OnClickMain()
    {
        HideActivePadButTutorial();
    }

    /// <summary>状态图标的模板（template_main_buff），每个主角状态在 stateGrid 下复制一个</summary>
    public GameObject buffTemplate;
    private readonly Dictionary<uint, template_main_buff> buffIcons = new Dictionary<uint, template_main_buff>();

    /// <summary>主角的状态图标：每个状态一个（状态没了就去掉），重新排列</summary>
    public void refreshStateTileInfo()
    {
        if (stateGrid == null || buffTemplate == null)
        {
            return;
        }
        List<msg_state_par> states = PlayerManager.characterInfo._selfStates;
        // Ids to remove are collected first and removed after the loop, because changing a
        // dictionary while it is being enumerated throws.
        List<uint> gone = new List<uint>();
        foreach (KeyValuePair<uint, template_main_buff> kv in buffIcons)
        {
            if (!states.Exists(s => s.id == kv.Key))
            {
                gone.Add(kv.Key);
            }
        }
        foreach (uint id in gone)
        {
            // DestroyImmediate removes the icon object at once instead of at the end of the frame.
            DestroyImmediate(buffIcons[id].gameObject);
            buffIcons.Remove(id);
        }
        foreach (msg_state_par state in states)
        {
            template_main_buff icon;
            if (!buffIcons.TryGetValue(state.id, out icon))
            {
                // A new state gets a copy of the template under stateGrid, named by its state id
                // and set active.
                GameObject go = NGUITools.AddChild(stateGrid.gameObject, buffTemplate);
                go.name = state.id.ToString();
                go.SetActive(true);
                icon = buffIcons[state.id] = go.GetComponent<template_main_buff>();
            }
            // Every current state, new or old, is updated on each call.
            icon.UpdateBuff(0, state);
        }
        // Asks the grid to lay out its children again after the adds and removals.
        stateGrid.repositionNow = true;
    }

    /// <summary>结界图标：结界系统开放后显示</summary>
    public void UpdateSheildValue()
    {
        NGUITools.SetActive(sheildIcon, GUIManager.Instance.CheckSystemOpened("Sheild"));
    }

    #region 功能图标：打开各界面

    /// <summary>没有 GUIManager 引用的界面的预设（充值、驯兽）：第一次打开时在主界面旁（界面相机下）建出来</summary>
    public GameObject rechargePrefab;
    public GameObject tamingPrefab;
    private PadBase rechargePad;
    private PadBase tamingPad;

    public void OnClickSheild()
    {
        GUIManager.padSheild.ShowSheild();
    }

    public void OnClickTransfer()
    {
        GUIManager.OpenWindow(open_window_type.TransferPanel, true);
    }

    public void OnClickQA()
    {
        GUIManager.QAPad.ShowPad();
    }

    public void OnClickVip()
    {
        GUIManager.VipPanel.ShowPad(true);
    }

    public void OnClickCamp()
    {
        GUIManager.ChoseCampPanel.ShowPad(true);
    }

    public void OnClickSkill()
    {
        GUIManager.SkillPanel.ShowPad(true);
    }

    public void OnClickClan()
    {
        GUIManager.OpenWindow(open_window_type.ClanPanel, true);
    }

    public void OnClickRank()
    {
        GUIManager.OpenWindow(open_window_type.RankPanel, true);
    }

    public void OnClickFriend()
    {
        GUIManager.OpenWindow(open_window_type.FriendPanel, true);
    }

    public void OnClickSevenDays()
    {
        GUIManager.SevenDays.ShowPad(true);
    }

    public void OnClickActivity()
    {
        GUIManager.OpenWindow(open_window_type.ActivityHallPanel, true);
    }

    public void OnClickTask()
    {
        GUIManager.OpenWindow(open_window_type.TaskPanel, true);
    }

    public void OnClickBag()
    {
        GUIManager.OpenWindow(open_window_type.BagPanel, true);
    }

    public void OnClickChat()
    {
        GUIManager.OpenWindow(open_window_type.chattingroomPanel, true);
    }

    public void OnClickShop()
    {
        GUIManager.OpenWindow(open_window_type.ShopPanel, true);
    }

    public void OnClickRecharge()
    {
        OpenPrefabPad(rechargePrefab, ref rechargePad);
    }

    public void OnClickTaming()
    {
        OpenPrefabPad(tamingPrefab, ref tamingPad);
    }

    private void OpenPrefabPad(GameObject prefab, ref PadBase pad)
    {
        // The prefab is instantiated only on the first click. The new pad is stored through the
        // ref field, so later clicks just show it again.
        if (pad == null)
        {
            GameObject go = NGUITools.AddChild(transform.parent != null ? transform.parent.gameObject : null, prefab);
            go.name = prefab.name;
            pad = go.GetComponent<PadBase>();
        }
        pad.ShowPad(true);
    }

    #endregion

    #region 队伍

    public void set_Team_reqs(List<team_teammate> mates)
    {
        // Copied so the rows keep the list as it was received. A null list becomes empty, meaning
        // no team.
        teammates = mates != null ? new List<team_teammate>(mates) : new List<team_teammate>();
        RefreshTeam();
    }

    /// <summary>每个队员一行：名字、等级、血条，队长的行有队长标记，跟随时队长的行显示跟随；点一行打开组队界面</summary>
    private void RefreshTeam()
    {
        if (teamGrid == null)
        {
            return;
        }
        List<template_main_team> rows = UIRows.Fill<template_main_team>(teamGrid, teamItem, teammates.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            // Row i shows teammate i; the rows are indexed in step with teammates.
            rows[i].SetPlayerData(teammates[i]);
            // A row belongs to the leader when its cid equals the leader recorded in team data.
            bool leader = teammates[i].cid == GameDataManager.teamData.team_leader;
            if (leader)
            {
                rows[i].SetTeamLeader();
            }
            // Following shows only on the leader's row and only while following is set. Every
            // other row gets false.
            rows[i].SetGenSui(leader && following);
            // Every row opens the team pad on the my-team page, whichever row is clicked.
            rows[i].ActionOnClick = row => GUIManager.Teampanel.ShowPad(true, TeamScript.MyTeamPage);
        }
        // noTeamRoot shows only when the list is empty.
        NGUITools.SetActive(noTeamRoot, teammates.Count == 0);
    }

    /// <summary>左侧切到队伍页</summary>
    public void OnClickTeamBtnWithoutLUA()
    {
        NGUITools.SetActive(taskPage, false);
        NGUITools.SetActive(teamPage, true);
    }

    /// <summary>有队伍时显示自动跟随的图标</summary>
    public void ChanegeAutoffSpriteWhenTidChanege(bool inTeam)
    {
        NGUITools.SetActive(teamAutoSprite, inTeam);
    }

    /// <summary>底部的第 index 个提示</summary>
    public void ShowBottomTip(int index, bool show)
    {
        if (index >= 0 && index < bottomTips.Length)
        {
            NGUITools.SetActive(bottomTips[index], show);
        }
    }

    /// <summary>点底部的组队邀请提示（第 3 个）：显示邀请，可同意或拒绝</summary>
    public void OnClickInviteTip()
    {
        // The invite tip is bottomTips[3]. It is hidden before the invite itself is shown.
        ShowBottomTip(3, false);
        GameDataManager.teamData.ShowInviteTip();
    }

    /// <summary>点底部的入队申请提示（第 6 个）：队长看到申请列表</summary>
    public void OnClickApplyTip()
    {
        // The apply tip is bottomTips[6]. It is hidden before the request list is shown.
        ShowBottomTip(6, false);
        GameDataManager.teamData.Add_join_req();
    }

    /// <summary>加入（或离开）队伍后切换左侧页</summary>
    public void JoinTeam(bool join)
    {
        // Only one of the two pages is shown: joining shows the team page, and leaving shows the
        // task page.
        NGUITools.SetActive(teamPage, join);
        NGUITools.SetActive(taskPage, !join);
    }

    /// <summary>取消跟随队长</summary>
    public void QuXiaoGenSui()
    {
        following = false;
        NGUITools.SetActive(followSprite, false);
        RefreshTeam();
    }

    /// <summary>队员的等级、血量变化（行自己收这条消息显示血量与等级）</summary>
    public void refresh_teamRemotePlayerData(s2c_member_att_change data)
    {
        for (int i = 0; i < teammates.Count; i++)
        {
            // Only the level in the stored copy changes. The rows are not rebuilt here.
            if (teammates[i].cid == data.cid)
            {
                teammates[i].level = data.level;
            }
        }
    }

    /// <summary>队长发起传送（tp 10）/ 传送至队长（11）时显示跟随</summary>
    public void SetChuanAndGen(s2c_create_team_res data)
    {
        // Only tp 10 or 11 turns following on. Any other tp turns it off; for example, tp 12 hides
        // the follow icon.
        following = data.tp == 10 || data.tp == 11;
        NGUITools.SetActive(followSprite, following);
        RefreshTeam();
    }

    #endregion
}
