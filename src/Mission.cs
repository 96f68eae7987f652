/*
 * Builds the rich-text mission tracker shown on the main HUD and the task panel, and turns clicks
 * on tracked missions into auto-pathing, mission acceptance or panel openings. getMissionContent
 * walks the missions the player holds and then the ones the player could accept. For each mission,
 * get_goal_detail builds the goal text: it gathers per-step strings through _add_mis_step and
 * joins them in step order with _get_mis_goal_detail_info. getMissionContent returns the entries
 * sorted by the configured mission-line order. setMissions, RefreshMisTrack and onLevelCntChange
 * push those entries to the UI, while the daily-order methods keep _dailyMissionData,
 * _playerRmisInfo and their Rj counterparts in step with the task panel. Language strings, colours
 * and config lists are cached in fields on first use, and flags such as _has_tm_mis and
 * _isNeedItemChangeRefresh are reset and recomputed on each build, then read by RefreshMisTrack to
 * skip rebuilds it does not need.
 */
using UnityEngine;

using NetSocket;
using NetSocket.Request;
using LitJson;
using Cross;
using System.Text;
using System.Collections.Generic;
using System;

/// <summary>
/// One instance carries every cache and flag between calls. getMissionContent and get_goal_detail
/// both write the shared flags, so a rebuild started from any entry point changes what later
/// RefreshMisTrack calls will skip.
/// </summary>
public class Mission
{
    /// <summary>
    /// Daily-order type codes as returned by GetRmisType. setMissions opens task panel page 4 for
    /// RJ_RMISSION and page 3 for NORMAL_RMISSION, and AutoMis makes the same choice using the
    /// literal values 3 and 2.
    /// </summary>
    public const int RJ_RMISSION = 3;
    public const int NORMAL_RMISSION = 2;
    //任务历史数据
    public List<Variant> _content;

    public Variant _playerMiss = new Variant();

    /// <summary>
    /// Separator appended after each mission title and timer line inside a tracked entry. The
    /// collect-item goal also puts it before the kill title from the second item onward, so each
    /// kill/collect pair starts on its own line.
    /// </summary>
    protected string _newline = "\n";

    /// <summary>
    /// Mission-line codes compared with get_mis_type results in getMissionContent to pick each
    /// entry's display type and title. LINE_DAILY and LINE_ENTRUST share one branch. In the
    /// accepted-mission loop every matching if runs, while the acceptable-mission loop uses an
    /// else-if chain.
    /// </summary>
    private int LINE_MAIN = 1;
    private int LINE_EXTENSION = 2;
    private int LINE_LOOP = 3;
    private int LINE_DAILY = 4;
    private int LINE_ENTRUST = 5;
    private int LINE_LEVEL = 6;
    private int LINE_JOB = 7;
    private int LINE_ACT = 8;
    private int LINE_EXTENSION_1 = 9;
    private int LINE_EXTENSION_2 = 10;
    private int LINE_EXTENSION_3 = 11;

    /// <summary>
    /// Format strings for the tower goals in get_goal_detail, filled through DebugTrace.Printf with
    /// a colour, a movetomap_ link key and a count. initMissGoalText loads them the first time
    /// get_goal_detail runs, so they are unset before then.
    /// </summary>
    protected string t_goal_detail_talk;
    protected string t_goal_detail_microclient;
    protected string t_goal_detail_itemUse;
    protected string t_goal_detail_aQuse;
    protected string t_goal_detail_kill;
    protected string t_goal_detail_kill_total;
    protected string t_goal_detail_Worldkill;
    protected string t_goal_detail_jionClan;
    protected string t_goal_detail_enterLvl;

    #region 副本
    /// <summary>
    /// Step titles and "go" link labels, also loaded once by initMissGoalText. get_goal_detail
    /// wraps the titles in verbColor, and the go_ texts become extra links, such as the shop link
    /// under an unlearned cheats skill or the level link beside a kill goal.
    /// </summary>
    protected string flvl_title;
    protected string fin_lvl_title;
    protected string fin_lvl_title_s;
    protected string fin_lvl_title_ss;
    protected string fin_lvl_title_sss;
    protected string use_eqp_title;
    protected string kill_mon_title;
    protected string talk_npc_title;
    protected string on_prac_title;
    protected string market_title;
    protected string clan_title;
    protected string compose_title;
    protected string enter_lvl_title;

    protected string go_finlvl;
    protected string go_practice;
    protected string go_getitem;
    protected string go_first_charge;
    protected string go_compose;
    protected string go_forge;
    protected string go_stone;
    protected string go_jiuchongtianguan;
    protected string go_clan;
    protected string go_market;
    protected string go_lvl;
    protected string go_lvl_name;
    #endregion

    /// <summary>
    /// Loaded with the other goal strings in initMissGoalText. getMissionContent and the talk-NPC
    /// fallback look the same complete_mis key up directly instead of reading this field.
    /// </summary>
    protected string complete_mis;

    /// <summary>
    /// Set by get_goal_detail just before its first initMissGoalText call, so the goal strings load
    /// once per instance and are reused by every later call.
    /// </summary>
    private bool _isInitStr = false;

    /// <summary>
    /// Line and title labels, loaded in getMissionContent only while _mis_type_1 is null.
    /// _misTitle_type_2 is also the default title that getSpShowMissTitle hands back, so that
    /// method depends on getMissionContent having loaded the labels first.
    /// </summary>
    protected string _mis_type_1;
    protected string _mis_type_2;
    protected string _mis_type_3;
    protected string _mis_type_4;
    protected string _mis_type_5;
    protected string _mis_type_6;
    protected string _mis_type_7;
    protected string _misTitle_type_1;
    protected string _misTitle_type_2;
    protected string _misTitle_type_3;
    protected string _misTitle_type_4;
    protected string _misTitle_type_5;
    protected string _misTitle_type_6;
    protected string _misTitle_type_7;
    protected string _misTitle_type_8;
    protected string _sp_misTitle_1;
    protected string _sp_misTitle_2;
    protected string _sp_misTitle_3;
    protected string _sp_misTitle_4;
    protected string _sp_misTitle_5;
    protected string _sp_misTitle_6;
    protected string _sp_misTitle_7;
    protected string _hasComplete;
    protected string _noComplete;
    protected string _lateral;
    protected string _daly;
    protected string _canAccept;

    /// <summary>
    /// Per-build flags, reset at the start of getMissionContent. _rmisIsAllComplete turns false
    /// once any daily progress count is shown. _isNeedItemChangeRefresh turns true when
    /// get_goal_detail meets a colitm goal. _has_tm_mis turns true when a countdown is written.
    /// _showAutoGame turns false when a main, daily or job entry is built.
    /// </summary>
    protected bool _rmisIsAllComplete = true;
    protected bool _isNeedItemChangeRefresh = false;
    protected bool _has_tm_mis = false;
    protected bool _showAutoGame = true;

    /// <summary>
    /// Colour prefixes from the taskColor config, loaded on the first getMissionContent call. An
    /// empty mainBranchColor is the load guard, so if that config value is itself an empty string,
    /// the whole block reloads on every call.
    /// </summary>
    private string mainBranchColor = string.Empty;
    private string titleColor = string.Empty;
    private string completeColor = string.Empty;
    private string hasFinishTimerColor = string.Empty;
    private string hasfailTimerColor = string.Empty;
    private string verbColor = string.Empty;
    private string misDescColor = string.Empty;
    private string dailytitleColor = string.Empty;
    private string dailydescColor = string.Empty;
    private string dailyColor = string.Empty;
    private string dailyOpenUIColor = string.Empty;
    private string hasitemColor = string.Empty;
    private string killmonColor = string.Empty;
    private string dailyNumberColor = string.Empty;

    protected bool _t_Difficulty_initFlag = false;
    protected string t_Difficulty_coin = string.Empty;
    protected string t_Difficulty_more = string.Empty;
    protected string t_Difficulty_less = string.Empty;
    protected string t_Difficulty_item = string.Empty;
    protected string t_Difficulty_cost = string.Empty;
    protected string t_Difficulty_none = string.Empty;

    /// <summary>
    /// Tracker labels loaded by init_string, which showMisTrack calls. init_string has no guard, so
    /// it reloads every label from the UI_Class_mission_track group on each call.
    /// </summary>
    protected string t_trans = string.Empty;
    protected string t_timeLeft = string.Empty;
    protected string t_misLose = string.Empty;
    protected string t_lvlCourse = string.Empty;
    protected string t_CanAcceptMis = string.Empty;
    protected string c_point = string.Empty;
    protected string c_openMis = string.Empty;
    protected string c_timeLeft = string.Empty;
    protected string c_misLose = string.Empty;
    protected string c_clanterritory = string.Empty;
    protected string c_npc = string.Empty;
    protected string c_missionShow = string.Empty;
    protected string c_lvlName = string.Empty;
    protected string c_clanPoints = string.Empty;
    protected string c_pt_now = string.Empty;
    protected string c_pt_nowEnough = string.Empty;
    /// <summary>
    /// Guard for get_course_string, which sets t_newline_0Px and t_table only once.
    /// getMultiTowerStr also sets t_newline_0Px, under its own guard.
    /// </summary>
    private bool _course_string_flag = false;
    private string t_newline_0Px;
    private string t_table;

    /// <summary>
    /// When true, LevelMisList adds each configured link description to the level-gate text. When
    /// false, only the main-line prefix is formatted with the level.
    /// </summary>
    private bool current_mission_levelMisStr_show = true;

    private string t_levelFail = string.Empty;

    private bool _initMis = true;

    private bool _init_nm = false;

    /// <summary>
    /// Highest star quality for a daily order. _refreshRjMissStar stops with a tip when the current
    /// qual is at or above this value, and both star-refresh methods pass it to RefreshQualRmis as
    /// the cap.
    /// </summary>
    public uint _max_qual = 10;

    /// <summary>
    /// Guard and cached labels for getPointLvlStr. The labels load on its first call only, and
    /// later calls reuse them.
    /// </summary>
    private bool _initPointStrFlag = false;
    private string _myLvlPoint = string.Empty;
    private string _enterLvlTmStr = string.Empty;
    private string _hadCostStr = string.Empty;
    private string _nextCountTmStr = string.Empty;
    private string _nextCountNeedStr = string.Empty;
    private string _countRightNow = string.Empty;
    private string _ybcost = string.Empty;
    private string _goldcost = string.Empty;
    private string _enterLvlTime = string.Empty;
    /// <summary>
    /// Numbers printed by getPointLvlStr as the amount spent and the next count time. _nextNeed and
    /// _nextCountNeed hold the next cost taken from a level's tm_cost entry, together with its
    /// currency label.
    /// </summary>
    private int _hadCost = 0;
    private int _CountTime = 0;

    private int _nextNeed = 0;
    private string _nextCountNeed = string.Empty;

    /// <summary>
    /// Player progress for the current daily order, fetched with GetPlayerRmisInfo.
    /// PlayerRmisChanged and _refreshDailyMission refresh it, and refreshStarByYb reads its appgoal
    /// entry for the refresh costs.
    /// </summary>
    public Variant _playerRmisInfo;//客户端发起的任务信息
    /// <summary>
    /// The current daily order as a group with rmis and misid keys, the same shape getRmisData
    /// returns. PlayerRmisChanged overwrites misid with the player's next mission once the current
    /// one is no longer held.
    /// </summary>
    public Variant _dailyMissionData;//当前每日令任务情报
    public Variant _lastData;

    /// <summary>
    /// Set by _refreshDailyMission when fincnt reaches the order's dalycnt. For example, fincnt 10
    /// against dalycnt 10 sets it to true.
    /// </summary>
    public bool _completeAll;//每日令全部完成

    /// <summary>
    /// The Rj counterpart of _dailyMissionData. refreshRjMission requires both the rmis and misid
    /// keys before it reads anything from it.
    /// </summary>
    public Variant _dailyRjMissionData;//当前荣剑每日令任务情报
    public Variant _playerRjRmisInfo;//客户端发起的荣剑任务信息
    public Variant _lastRjData;

    /// <summary>
    /// Set by refreshRjMission with the same fincnt-against-dalycnt rule as _completeAll.
    /// _refreshRjMissStar refuses to refresh stars while it is true.
    /// </summary>
    public bool _RjMissCompleteAll;//荣剑每日令任务完成

    protected bool _firstOpenLevelPro = true;

    /// <summary>
    /// Mission ids from the no_comlete_mis setting, split on commas on the first getMissionContent
    /// call. Held missions in this list show only their title and timer, and acceptable ones lose
    /// their accept link.
    /// </summary>
    private string hideMissStr;
    private string[] hideMissArr;
    /// <summary>
    /// Mission-line order from the missionSortByline setting, parsed on the first sort comparison.
    /// A line's position in this array is its sort rank.
    /// </summary>
    private string[] _missionSortByline;

    /// <summary>
    /// Mission ids from the ware_eqp_mis setting, loaded when the first eqpchk goal is processed.
    /// Only ware goals of these missions get the two extra links from a three-part miss_active_text
    /// entry.
    /// </summary>
    private string[] wareEqpMissArr;

    /// <summary>
    /// Level mission ids from the lvlMisID setting, split on commas the first time _checkLevelMis
    /// runs. Missions in this list are left out of the tracker and make setMissions return early.
    /// </summary>
    private string llid;

    private string[] llids;

    /// <summary>
    /// Cached by getCanShowSingleLvlSpMiss on its first call.
    /// </summary>
    protected Variant _singleLvlConf;

    /// <summary>
    /// Level list from GetMisTrackShowLevel, cached by getLevelStr on its first call.
    /// </summary>
    private Variant _showLevel;

    /// <summary>
    /// Guard and label cache for getMultiTowerStr. _isMapChange asks that method to restart the map
    /// timer, and _mapTimeOut stores the resulting deadline.
    /// </summary>
    private bool _initMutilTower = true;
    private string _timeoutStr;
    private string _leftFloorMonStr;
    private string _fixedFloorAwdStr;
    private string _extraFloorAwdStr;
    private string _gotoNextFloorStr;
    private string _costYbToNextFloorStr;
    private string _canGoGetAwd;
    private int _mapTimeOut;
    private bool _isMapChange;
    private uint _curMapId;
    private string _levelTimeoutStr;

    public Mission()
    {
        InitMissionData();
    }

    public void showMisTrack()
    {
        init_string();
    }

    protected void init_string()
    {
        t_trans = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "t_trans");
        t_timeLeft = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "t_timeLeft");
        t_misLose = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "t_misLose");
        t_lvlCourse = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "t_lvlCourse");
        t_CanAcceptMis = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "t_CanAcceptMis");
        c_pt_nowEnough = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_pt_nowEnough");
        c_pt_now = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_pt_now");
        c_clanPoints = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_clanPoints");
        c_lvlName = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_lvlName");
        c_npc = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_npc");
        c_missionShow = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_missionShow");
        c_clanterritory = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_clanterritory");
        c_misLose = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_misLose");
        c_timeLeft = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_timeLeft");
        c_openMis = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_openMis");
        c_point = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "c_point");
    }

    //获取任务信息--来自mis_eff_show
    public string GetMissionStr(uint misid)
    {
        // Linear search of the entries saved by the last _refreshMissionTrack. It returns the str
        // of the first entry whose tp equals misid, or an empty string when none matches. _content
        // is set only by _refreshMissionTrack, so that method must have run first; RefreshMisTrack
        // rebuilds do not update _content.
        foreach (var info in _content)
        {
            if (info["tp"]._int == misid)
            {
                return info["str"]._str;
            }
        }
        return string.Empty;
    }

    public void PlayerRmisChangedCarry(uint rmisid)
    {
    }

    /// <summary>
    /// True when the current daily mission either has an award waiting (GetAppawdRmis) or is in the
    /// accepted list. It is false when no daily order is set or the order has no misid key.
    /// </summary>
    public bool curMisAccept
    {
        get
        {
            if (_dailyMissionData == null)
            {
                return false;
            }
            if (!_dailyMissionData.ContainsKey("misid"))
            {
                return false;
            }

            Variant rmisApp = GameDataManager.rmissionData.GetAppawdRmis((int)_dailyMissionData["misid"]);
            Variant acceptMis = GameDataManager.missionData.get_accept_mis_info((uint)_dailyMissionData["misid"]);

            return rmisApp != null || acceptMis != null;
        }
    }

    /// <summary>
    /// Same test for the Rj order, but it checks only for null, so _dailyRjMissionData must already
    /// hold a misid key.
    /// </summary>
    public bool curRjMisAccept
    {
        get
        {
            if (_dailyRjMissionData == null)
            {
                return false;
            }

            Variant rmisApp = GameDataManager.rmissionData.GetAppawdRmis((int)_dailyRjMissionData["misid"]);
            Variant acceptMis = GameDataManager.missionData.get_accept_mis_info((uint)_dailyRjMissionData["misid"]);

            return rmisApp != null || acceptMis != null;
        }
    }

    public void PlayerRjRmisChanged(uint rmisid)
    {
        // Reacts only while the task panel is open, and only to the Rj order the panel shows;
        // other order ids are ignored.
        if (!GUIManager.TaskPanel.IsShow())
        {
            return;
        }
        if (_dailyRjMissionData == null)
        {
            return;
        }

        if (rmisid == (uint)_dailyRjMissionData["rmis"])
        {
            // Progress is refreshed first because curRjMisAccept and the else branch both depend
            // on the new state.
            _playerRjRmisInfo = GameDataManager.rmissionData.GetPlayerRmisInfo((int)_dailyRjMissionData["rmis"]);
            if (curRjMisAccept)//任務已領取/或正在進行
            {
                GUIManager.TaskPanel.changeRjLabel();
            }
            else
            {
                // The order has moved on, so take the player's next mission id and clear the award
                // and goal views with 0. refreshRjMission then refills them from the new misid, so
                // this assignment has to come before that call.
                _dailyRjMissionData["misid"] = _playerRjRmisInfo["misid"];
                GUIManager.TaskPanel.setRjAwdData(0);
                GUIManager.TaskPanel.setRjGoalData(0);
                refreshRjMission();
            }
        }
    }

    /// <summary>
    /// 刷新荣剑任务
    /// </summary>
    public void refreshRjMission()
    {
        // Both keys are needed below. Without them the method logs a message and leaves the panel
        // untouched.
        if (!_dailyRjMissionData.ContainsKey("rmis") || !_dailyRjMissionData.ContainsKey("misid"))
        {
            UnityEngine.Debug.Log("数据异常");
            return;
        }

        int rmisid = (int)_dailyRjMissionData["rmis"];

        _playerRjRmisInfo = GameDataManager.rmissionData.GetPlayerRmisInfo(rmisid);

        // No progress record for this order means there is nothing to show, and the completion
        // flag keeps its old value.
        if (_playerRjRmisInfo == null)
        {
            return;
        }

        int curMisid = (int)_dailyRjMissionData["misid"];

        if (_lastRjData == null)
        {
            _lastRjData = new Variant();
        }

        Variant rmisDesc = GameDataManager.rmissionData.GetRmisDesc((int)_dailyRjMissionData["rmis"]);

        // Example: fincnt 3 with dalycnt 3 marks today's Rj count as done, which
        // _refreshRjMissStar then uses to refuse star refreshes.
        _RjMissCompleteAll = _playerRjRmisInfo["fincnt"]._int >= rmisDesc["dalycnt"]._int;

        // The panel is updated only while it is visible; the state above is refreshed either way.
        if (GUIManager.TaskPanel.IsShow())
        {
            GUIManager.TaskPanel.changeRjLabel();
            GUIManager.TaskPanel.setRjAwdData((uint)curMisid);
            GUIManager.TaskPanel.setRjGoalData(curMisid);
        }
    }

    public void PlayerRmisChanged(uint rmisid)
    {
        // Mirrors PlayerRjRmisChanged for the normal daily order: the panel must be open and
        // rmisid must match the order being shown.
        if (!GUIManager.TaskPanel.IsShow())
        {
            return;
        }
        if (_dailyMissionData == null)
        {
            return;
        }
        if (rmisid == (uint)_dailyMissionData["rmis"])
        {
            _playerRmisInfo = GameDataManager.rmissionData.GetPlayerRmisInfo((int)_dailyMissionData["rmis"]);
            if (curMisAccept)//任務已領取/或正在進行
            {
                GUIManager.TaskPanel.changeLabel();
            }
            else
            {
                // Same ordering rule as the Rj path: misid is replaced before _refreshDailyMission
                // reads it.
                _dailyMissionData["misid"] = _playerRmisInfo["misid"];
                string misStr = string.Empty;
                GUIManager.TaskPanel.setAwdData(0);
                GUIManager.TaskPanel.setGoalData(0);
                _refreshDailyMission();
            }
        }
    }

    /// <summary>
    /// 刷新荣剑任务星星
    /// </summary>
    /// <param name="data"></param>
    public void _refreshRjMissStar(Variant data)
    {
        //已完成
        if (_dailyRjMissionData == null || curRjMisAccept || _RjMissCompleteAll)
        {
            return;
        }
        // Star refresh is refused when there is no Rj order, when its mission is already held, or
        // when today's count is done. At or above _max_qual (for example qual 10 against the
        // default 10), the player gets the max-quality tip instead.
        if ((uint)data["qual"] >= _max_qual)
        {
            UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("clientError", Const.HAS_MAST_QUAL.ToString()),
                PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
            return;
        }
        // With no free refreshes left, the player's gold must cover rgld; otherwise the method
        // returns with no message. Both branches send the same RefreshQualRmis request, so the
        // gold check is the only difference between them.
        if (data["freecnt"]._int <= 0)
        {
            long gold = PlayerManager.characterInfo.gold;

            if (gold < (long)data["rgld"])
            {
                return;
            }

            GameDataManager.rmissionData.RefreshQualRmis(
                (uint)_dailyRjMissionData["rmis"],
                (uint)data["id"],
                _max_qual,
                true);
        }
        else
        {
            GameDataManager.rmissionData.RefreshQualRmis(
                (uint)_dailyRjMissionData["rmis"],
                (uint)data["id"],
                _max_qual,
                true);
        }
    }

    public void refreshStarByYb()
    {
        // appgoal carries the costs of a paid refresh: rbndyb in bound yb and ryb in yb.
        Variant data = _playerRmisInfo["appgoal"];
        long mYb = PlayerManager.characterInfo.yb;
        long mbdYb = PlayerManager.characterInfo.bndyb;

        // Refused only when neither currency is enough. For example, bound yb 50 under rbndyb 100
        // with yb 200 over ryb 150 still lets the request go out.
        if (mbdYb < data["rbndyb"]._int && mYb < data["ryb"]._int)
        {
            UIToolTipManager.Instance.ShowPopTipMessage("沒有足夠的元寶", PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
            return;
        }
        // Sent with the normal order's rmis, whereas _refreshRjMissStar uses the Rj order.
        GameDataManager.rmissionData.RefreshQualRmis(
            (uint)_dailyMissionData["rmis"],
            (uint)data["id"],
            _max_qual,
            true);
    }

    public void _refreshDailyMission()
    {
        int rmisid = (int)_dailyMissionData["rmis"];
        // Progress is fetched before the misid check. With no record the method returns, and
        // _completeAll keeps its previous value.
        _playerRmisInfo = GameDataManager.rmissionData.GetPlayerRmisInfo(rmisid);

        if (_playerRmisInfo == null)
        {
            return;
        }

        if (_dailyMissionData == null || !_dailyMissionData.ContainsKey("misid"))
        {
            return;
        }

        int curMisid = (int)_dailyMissionData["misid"];

        if (_lastData == null)
        {
            _lastData = new Variant();
        }

        Variant rmisDesc = GameDataManager.rmissionData.GetRmisDesc((int)_dailyMissionData["rmis"]);

        // Same completion rule as refreshRjMission: fincnt at or above dalycnt.
        _completeAll = _playerRmisInfo["fincnt"]._int >= rmisDesc["dalycnt"]._int;

        // Tests the panel reference itself rather than IsShow, so the labels can be rewritten
        // while the panel is not shown.
        if (GUIManager.TaskPanel)
        {
            GUIManager.TaskPanel.changeLabel();
            GUIManager.TaskPanel.setAwdData((uint)curMisid);
            GUIManager.TaskPanel.setGoalData(curMisid);
        }
    }

    public void setMissions(uint misid = 0)
    {
        // Level missions bypass the whole refresh, including the clan panel and tracker updates at
        // the end.
        if (_checkLevelMis(misid))
        {
            return;
        }
        // Reacts only to a mission whose goals are met but which has not yet been handed in; misid
        // 0 skips straight to the refresh calls below.
        if (misid > 0
            && !GameDataManager.missionData.is_mis_has_complete(misid)
            && GameDataManager.missionData.is_mis_complete(misid)
        )
        {
            Variant _mis = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
            if (_mis != null)
            {
                int dalyType = 0;
                if (_mis.ContainsKey("rmis"))
                {
                    dalyType = GameDataManager.rmissionData.GetRmisType(_mis["rmis"]._int);
                }
                // A mission with no award NPC cannot be turned in by talking. For daily missions
                // (type 4 or 5) tied to an order, the matching panel opens so the player can claim
                // the award.
                if (_mis["awards"]["npc"]._int <= 0)
                {
                    int mtype = GameDataManager.missionData.get_mis_type((int)misid);
                    if (mtype == 4 || mtype == 5)
                    {
                        if ((int)_mis["rmis"] > 0)
                        {
                            //判断是否是包含必须手动领取的公会每日令ID
                            string[] ClanLvlRmisIdList = LoadConfigManager.clientGeneralConfig.GetClanLvlRmis(1);
                            // index1 counts list entries that differ from the mission's rmis; only
                            // when it equals the list length was there no match. For example, with
                            // a list of 101 and 102 and rmis 102, index1 ends at 1, so only the
                            // clan task tab opens.
                            int index1 = 0;
                            for (int index = 0; index < ClanLvlRmisIdList.Length; index++)
                            {
                                if (ClanLvlRmisIdList[index] == _mis["rmis"]._str)
                                {
                                    //弹出
                                    GUIManager.ClanPanel.ShowPad(true);
                                    GUIManager.ClanPanel.SetTog("ClanTask");
                                }
                                else
                                {
                                    index1 += 1;
                                }
                            }
                            // No clan match: open task panel page 3 for normal orders and page 4
                            // for Rj orders. Other order types open nothing.
                            if (index1 == ClanLvlRmisIdList.Length)
                            {
                                if (dalyType == NORMAL_RMISSION)
                                {
                                    GUIManager.TaskPanel.ShowPad(true, 3);
                                }
                                else if (dalyType == RJ_RMISSION)
                                {
                                    GUIManager.TaskPanel.ShowPad(true, 4);
                                }
                            }
                        }
                    }
                }
            }
            // Relabel only the tab currently shown: panel type 2 uses the normal order state and
            // type 1 uses the Rj state.
            if (GUIManager.TaskPanel.IsShow() && GUIManager.TaskPanel.currType == 2 && curMisAccept)
            {
                GUIManager.TaskPanel.changeLabel();
            }
            if (GUIManager.TaskPanel.IsShow() && GUIManager.TaskPanel.currType == 1 && curRjMisAccept)
            {
                GUIManager.TaskPanel.changeRjLabel();
            }
        }
        // These run for every mission id that is not a level mission, including the default 0.
        _setClanMisPanelInfo();
        _refreshMissionTrack();
    }

    /// <summary>
    /// 更新公会界面的任务内容
    /// </summary>
    private void _setClanMisPanelInfo()
    {
        // Asks the clan panel's task view to reload its mission list.
        GUIManager.ClanPanel._clanTask.RefreshClanMis();
    }

    /// <summary>
    ///  刷新任务追踪
    /// </summary>
    protected void _refreshMissionTrack()
    {
        // Stores the rebuilt list in _content so GetMissionStr can search it, then pushes the list
        // to the HUD tracker and the task panel.
        _content = getMissionContent();
        GUIManager.MainGUIPanel.SetTaskTrack(_content);
        GUIManager.TaskPanel.SetTaskContent(_content);
        // The treasure guide gets the list only while its game object is active.
        if (GUIManager.CopyGuidePanel._getTreasureGuild.gameObject.activeSelf)
        {
            GUIManager.CopyGuidePanel._getTreasureGuild._setMission(_content);
        }
    }

    /// <summary>
    /// 刷新任務追踪的主要方法
    /// <para>
    /// ##refreshType : itemChange - 道具變了就刷新
    /// </para>
    /// </summary>
    /// <param name="refreshType"></param>
    public void RefreshMisTrack(string refreshType = "")
    {
        // itemChange rebuilds only if the last build saw a collect-item goal, and timeChange only
        // if a countdown was written. Any other value, including the default empty string, always
        // rebuilds.
        if (refreshType == "itemChange" && !_isNeedItemChangeRefresh)
        {
            return;
        }
        if (refreshType == "timeChange" && !_has_tm_mis)
        {
            return;
        }

        // Unlike _refreshMissionTrack, this does not store the list in _content or update the
        // treasure guide.
        List<Variant> content = new List<Variant>();
        content = getMissionContent();
        GUIManager.MainGUIPanel.SetTaskTrack(content);
        GUIManager.TaskPanel.SetTaskContent(content);
    }

    public void on_mouse_clk_mission_track_btn_goto()
    {
        AutoLineMis();
    }

    public void AutoLineMis()
    {
    }

    /// <summary>
    /// 初始化任务数据模块
    /// </summary>
    public void InitMissionData()
    {
    }

    /// <summary>
    /// 任务步骤的初始化文本
    /// </summary>
    private void initMissGoalText()
    {
        // Called once from get_goal_detail behind _isInitStr. Every string comes from the
        // mission_manager language group.
        t_goal_detail_talk = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_talk");
        t_goal_detail_microclient = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_microclient");
        t_goal_detail_itemUse = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_itemUse");
        t_goal_detail_aQuse = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_aQuse");
        t_goal_detail_kill = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_kill");
        t_goal_detail_kill_total = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_kill_total");
        t_goal_detail_Worldkill = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_Worldkill");
        t_goal_detail_jionClan = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_jionClan");
        t_goal_detail_enterLvl = SystemManager.database.GetLanguagePark("mission_manager", "t_goal_detail_enterLvl");


        complete_mis = SystemManager.database.GetLanguagePark("mission_manager", "complete_mis");

        #region 副本
        flvl_title = SystemManager.database.GetLanguagePark("mission_manager", "flvl_title");
        fin_lvl_title = SystemManager.database.GetLanguagePark("mission_manager", "fin_lvl_title");
        fin_lvl_title_s = SystemManager.database.GetLanguagePark("mission_manager", "fin_lvl_title_s");
        fin_lvl_title_ss = SystemManager.database.GetLanguagePark("mission_manager", "fin_lvl_title_ss");
        fin_lvl_title_sss = SystemManager.database.GetLanguagePark("mission_manager", "fin_lvl_title_sss");
        use_eqp_title = SystemManager.database.GetLanguagePark("mission_manager", "use_eqp_title");
        kill_mon_title = SystemManager.database.GetLanguagePark("mission_manager", "kill_mon_title");
        talk_npc_title = SystemManager.database.GetLanguagePark("mission_manager", "talk_npc_title");
        on_prac_title = SystemManager.database.GetLanguagePark("mission_manager", "on_prac_title");
        market_title = SystemManager.database.GetLanguagePark("mission_manager", "market_title");
        clan_title = SystemManager.database.GetLanguagePark("mission_manager", "clan_title");
        compose_title = SystemManager.database.GetLanguagePark("mission_manager", "compose_title");
        enter_lvl_title = SystemManager.database.GetLanguagePark("mission_manager", "enter_lvl_title");

        go_finlvl = SystemManager.database.GetLanguagePark("mission_manager", "go_finlvl");
        go_practice = SystemManager.database.GetLanguagePark("mission_manager", "go_practice");
        go_getitem = SystemManager.database.GetLanguagePark("mission_manager", "go_getitem");
        go_first_charge = SystemManager.database.GetLanguagePark("mission_manager", "go_first_charge");
        go_compose = SystemManager.database.GetLanguagePark("mission_manager", "go_compose");
        go_forge = SystemManager.database.GetLanguagePark("mission_manager", "go_forge");
        go_stone = SystemManager.database.GetLanguagePark("mission_manager", "go_stone");
        go_jiuchongtianguan = SystemManager.database.GetLanguagePark("mission_manager", "go_jiuchongtianguan");
        go_clan = SystemManager.database.GetLanguagePark("mission_manager", "go_clan");
        go_market = SystemManager.database.GetLanguagePark("mission_manager", "go_market");
        go_lvl = SystemManager.database.GetLanguagePark("mission_manager", "go_lvl");
        go_lvl_name = SystemManager.database.GetLanguagePark("mission_manager", "go_lvl_name");
        #endregion
    }
    //跟隨任務追蹤顯示
    public List<Variant> getMissionContent()
    {
        //任务节点颜色控制
        if (string.IsNullOrEmpty(mainBranchColor))
        {
            // Colours are read straight from the taskColor entries. Each value is a prefix that is
            // later closed with [-] around the text it colours.
            mainBranchColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["mainBranchColor"]["val"];
            titleColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["titleColor"]["val"];
            completeColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["completeColor"]["val"];
            hasFinishTimerColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["hasFinishTimerColor"]["val"];
            hasfailTimerColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["hasfailTimerColor"]["val"];
            verbColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["verbColor"]["val"];
            misDescColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["misDescColor"]["val"];
            dailytitleColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["dailytitleColor"]["val"];
            dailydescColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["dailydescColor"]["val"];
            dailyColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["dailyColor"]["val"];
            dailyOpenUIColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["dailyOpenUIColor"]["val"];
            hasitemColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["hasitemColor"]["val"];
            killmonColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["killmonColor"]["val"];
            dailyNumberColor = (string)LoadConfigManager.clientGeneralConfig.taskColor["dailyNumberColor"]["val"];
        }
        // The labels load together on first use. _hasComplete and _noComplete are set to empty
        // strings here rather than looked up.
        if (_mis_type_1 == null)
        {
            _mis_type_1 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_1");
            _mis_type_2 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_2");
            _mis_type_3 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_3");
            _mis_type_4 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_4");
            _mis_type_5 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_5");
            _mis_type_6 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_6");
            _mis_type_7 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mis_type_7");
            _misTitle_type_1 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_1");
            _misTitle_type_2 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_2");
            _misTitle_type_3 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_3");
            _misTitle_type_4 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_4");
            _misTitle_type_5 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_5");
            _misTitle_type_6 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_6");
            _misTitle_type_7 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_7");
            _misTitle_type_8 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_8");
            _sp_misTitle_1 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_1");
            _sp_misTitle_2 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_2");
            _sp_misTitle_3 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_3");
            _sp_misTitle_4 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_4");
            _sp_misTitle_5 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_5");
            _sp_misTitle_6 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_6");
            _sp_misTitle_7 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "sp_misTitle_7");
            _hasComplete = string.Empty;
            _noComplete = string.Empty;
            _lateral = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "lateral");
            _daly = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "daly");
            _canAccept = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "canAcceptMis");
        }
        int i;
        // These flags describe only the build in progress, so they are reset before either loop
        // runs.
        _rmisIsAllComplete = true;
        _isNeedItemChangeRefresh = false;
        _has_tm_mis = false;
        _showAutoGame = true;
        string mainTaskText = string.Empty;
        string LineTextStr = string.Empty;
        string loopTaskText = string.Empty;
        string rmisStr = string.Empty;
        string levelStr = string.Empty;
        string text = string.Empty;
        string skill_exp_tile = string.Empty;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int m;

        uint awdNpc = 0;
        int count = 0;

        List<Variant> contentList = new List<Variant>();

        // Handler names passed to get_goal_detail. Only the value notrans would turn off the
        // transfer text there.
        string _npc_comName = "onMissTrackClick";
        string _npc_comOver = "onMissTrackOver";
        string _npc_comOut = "onMissTrackOut";

        // The hidden list is parsed once and reused by both loops.
        if (hideMissStr.IsNullOrEmpty())
        {
            hideMissStr = (string)LoadConfigManager.clientGeneralConfig.GetCommonConf("no_comlete_mis");
            hideMissArr = hideMissStr.Split(new char[1] { ',' });
        }


        // 已接的任务
        RoleInfo ct = PlayerManager.characterInfo;
        // First pass: missions the player holds. Each gets a fresh builder that starts with a
        // colour and a %s slot; the title branch below passes that slot to DebugTrace.Printf with
        // the line title.
        foreach (Variant mis in GameDataManager.missionData.misacept._uintdct.Values)
        {
            sb = new System.Text.StringBuilder();
            sb.Append(mainBranchColor);
            sb.Append("%s[-]");
            Variant data = mis["configdata"];
            // Entries without configdata, and entries listed as level missions, are left out.
            if (data == null)
            {
                continue;
            }
            if (_checkLevelMis((uint)data["id"]))
            {
                continue;
            }
            Variant config = LoadConfigManager.svrMissionConfig.get_mission_conf((uint)data["id"], PlayerManager.characterInfo.camp);
            bool complete = false;
            // A null result from get_goal_detail drops the mission from the tracker, for example
            // when a strategy target, skill or level-mission config is missing.
            Variant goalString = get_goal_detail(data, null, "#c1472b", _npc_comName, true, _npc_comOver, _npc_comOut);
            if (goalString == null)
                continue;
            complete = (bool)goalString["complete"];
            awdNpc = (uint)data["awards"]["npc"];
            Variant missionName = getSpShowMissTitle((int)mis["misid"]);

            string missionDesc = string.Empty;
            // Daily and Rj missions are dropped once the order no longer accepts them, and are
            // also abandoned when is_cant_abord_mis allows it.
            if (data.ContainsKey("rmis"))//对应每日任务和荣剑任务
            {
                if (!GameDataManager.missionData.is_can_accept_able_rmis(mis["configdata"]))
                {
                    if (GameDataManager.missionData.is_cant_abord_mis((int)mis["configdata"]["id"], config))
                    {
                        GameDataManager.missionData.AbordMis((int)mis["configdata"]["id"]);
                    }
                    continue;
                }
                // Daily missions are titled with their order's name; others use their own mission
                // name.
                missionDesc = SystemManager.database.GetLanguagePark("rmisName", data["rmis"]._str);
            }
            else
            {
                missionDesc = LoadConfigManager.svrMissionConfig.getMisName((uint)data["id"]);
            }
            // getSpShowMissTitle adds cnt and cntNum only for missions tied to a level count, and
            // those values then fill the name's placeholders.
            if (missionName != null && missionName.ContainsKey("cnt") && missionName.ContainsKey("cntNum"))
            {
                missionDesc = DebugTrace.Printf(missionDesc, (string)missionName["cnt"], (string)missionName["cntNum"]);
            }

            // Types 4 and 5 append progress from getRmisCnt, such as 2/5. An empty result means
            // the order is finished or has no progress record, and the mission is hidden.
            m = GameDataManager.missionData.get_mis_type((int)mis["misid"]);
            if (m == 5 || m == 4)
            {
                text = getRmisCnt((int)data["rmis"]);
                if (text == string.Empty)
                {
                    //自動攻略任務，如果為0/x則隱藏
                    continue;
                }
                _rmisIsAllComplete = false;
                missionDesc += text;
            }

            // Completed type 8 missions are not tracked.
            if (complete && m == 8)
            {
                continue;
            }

            missionDesc = titleColor + missionDesc + "[-]";

            sb.Append(missionDesc);
            sb.Append(_newline);
            //自动改变任务状态
            Variant acceptInfo = GameDataManager.missionData.get_accept_mis_info(data["id"]._uint);
            Variant curMissionConf = GameDataManager.missionData.get_mission_goal(data, 0);
            string cur_hide_str = string.Empty;
            // When the first goal's level check is above the player's level, LevelMisList text
            // replaces the turn-in prompt further down.
            if (curMissionConf.ContainsKey("attchk") && ct.level < (uint)curMissionConf["attchk"][0]["min"])
            {
                cur_hide_str = LevelMisList((int)mis["misid"], (int)curMissionConf["attchk"][0]["min"]);
            }
            //时间限时任务
            if (curMissionConf.ContainsKey("tm"))
            {
                // Timed missions: fintm and the server clock are both compared in seconds here.
                // Example: fintm 1000 and now 940 shows a 60-second countdown and sets
                // _has_tm_mis, so timeChange refreshes keep running. At or past fintm, the
                // mission-lost label is shown instead.
                if ((string)acceptInfo != string.Empty && acceptInfo["data"].ContainsKey("fintm"))
                {
                    long curSvrTm = NetSocket.Connection.cur_server_ms_tm / 1000;
                    //限时任务描述，当前时间比客户端的任务记录还小，则显示倒计时
                    if (acceptInfo["data"]["fintm"]._int > curSvrTm)
                    {
                        sb.Append(hasFinishTimerColor);
                        sb.Append(t_timeLeft);
                        sb.Append(TimerManager.get_time_ydms((uint)(acceptInfo["data"]["fintm"]._int - curSvrTm), false) + "[-]");
                        _has_tm_mis = true;
                    }
                    else
                    {
                        sb.Append(hasfailTimerColor);
                        sb.Append(t_misLose);
                        sb.Append("[-]");
                    }
                }
                // The newline is added for every timed goal, even when no accept data exists.
                sb.Append(_newline);
            }
            // Missions in the hidden list keep their title and timer but get no goal or turn-in
            // text.
            if (Array.IndexOf(hideMissArr, data["id"]._str) < 0)
            {
                if (complete)
                {
                    // count tracks completed extension-line missions and is passed to
                    // refreshBranchMissBtnState at the end of the build.
                    if (m == 2)
                    {
                        count++;
                    }
                    //需要公会抢占领地的任务不显示提交提示
                    bool clanTerritory = data["accept"].ContainsKey("clan_territory") && (bool)data["accept"]["clan_territory"];
                    // Missions that need a clan territory skip the turn-in prompt entirely.
                    if (!clanTerritory)
                    {
                        if (cur_hide_str != null && cur_hide_str != string.Empty)
                        {
                            sb.Append(cur_hide_str);
                        }
                        else
                        {
                            string talk_award_text;
                            // Prompt text: the award NPC's name when there is one, the
                            // complete_mis text for extension missions, and a generic complete
                            // text otherwise.
                            if (awdNpc > 0)
                            {
                                talk_award_text = SystemManager.database.GetLanguagePark("npcName", awdNpc.ToString());
                            }
                            else if (m == 2)
                            {
                                talk_award_text = SystemManager.database.GetLanguagePark("mission_manager", "complete_mis");
                            }
                            else
                            {
                                talk_award_text = SystemManager.database.GetLanguagePark("mission_manager", "complete");
                            }
                            // With an award NPC, the link is preceded by the talk title and
                            // followed by the NPC transfer text. Otherwise only the underlined
                            // link is written.
                            if (awdNpc > 0)
                            {
                                sb.Append(verbColor);
                                sb.Append(talk_npc_title);
                                sb.Append("[-]");
                                sb.Append("[u]");
                                sb.Append(misDescColor);
                                // The link key is AutoMis_ followed by the mission id, the same
                                // form that every step link in get_goal_detail uses.
                                sb.Append("[url=AutoMis_");
                                sb.Append(mis["misid"]._str);
                                sb.Append("]");
                                sb.Append(talk_award_text);
                                sb.Append("[/url][-][/u]");
                                sb.Append(get_npc_trans_event(awdNpc, (uint)mis["misid"]));
                            }
                            else
                            {
                                sb.Append("[u]");
                                sb.Append(misDescColor);
                                sb.Append("[url=AutoMis_");
                                sb.Append(mis["misid"]._str);
                                sb.Append("]");
                                sb.Append(talk_award_text);
                                sb.Append("[/url][-][/u]");
                            }
                        }
                    }
                }
                else
                {
                    // Goals not yet met show the step text built by get_goal_detail.
                    sb.Append(goalString["str"]._str);
                }
            }

            // 根据类型添加前缀
            int misline = m;
            // Entry fields: tp is the mission id, linetp the raw line type, and type the display
            // group (2 main, 6 extension or activity, 8 loop, 4 daily or entrust, 7 job). str
            // holds the finished text and complete the goal state.
            Variant mis_object = new Variant();
            mis_object["tp"] = data["id"];
            mis_object["linetp"] = (Variant)m;
            if (data.ContainsKey("wm"))
            {//世界首杀类型任务
                mis_object["wm"] = data["wm"];
            }
            //主线
            if (misline == LINE_MAIN)
            {
                // The %s slot becomes the main-line title. Main missions also suppress the
                // auto-game suggestion.
                mainTaskText += sb.ToString();
                _showAutoGame = false;
                mainTaskText = DebugTrace.Printf(mainTaskText, _misTitle_type_1);
                mis_object["type"] = (Variant)2;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_1);
            }
            //支线
            if (misline == LINE_EXTENSION)
            {
                // Extension missions whose level count is used up (isCanShow false) are skipped
                // before they reach the list.
                if (missionName == null || (bool)missionName["isCanShow"] == false)
                {
                    continue;
                }
                LineTextStr += sb.ToString();
                LineTextStr = DebugTrace.Printf(LineTextStr, _misTitle_type_2);
                mis_object["type"] = (Variant)6;
                // ExmistypeTemp carries the extension subtype for the panel.
                int temp = GameDataManager.missionData.get_Exmis_type((int)data["id"]);
                mis_object["ExmistypeTemp"] = temp;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_2);

            }
            //循环
            if (misline == LINE_LOOP)
            {
                // Loop missions keep the raw %s slot because no title is applied to them.
                loopTaskText += sb.ToString();
                mis_object["type"] = (Variant)8;
                mis_object["str"] = (Variant)sb.ToString();
            }
            //每日/委托
            if (misline == LINE_DAILY || misline == LINE_ENTRUST)
            {
                // rmistype tells the panel which kind of daily order the entry belongs to.
                rmisStr = rmisStr + sb;
                _showAutoGame = false;
                rmisStr = DebugTrace.Printf(rmisStr, _misTitle_type_4);
                mis_object["type"] = (Variant)4;
                mis_object["misine"] = (Variant)4;
                mis_object["rmistype"] = (Variant)GameDataManager.rmissionData.GetRmisType(data["rmis"]._int);
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_4);

            }
            //转职
            if (misline == LINE_JOB)
            {
                // Job-change missions share rmisStr with daily ones but are tagged as type 7.
                rmisStr += sb.ToString();
                _showAutoGame = false;
                rmisStr = DebugTrace.Printf(rmisStr, _misTitle_type_7);
                mis_object["type"] = (Variant)7;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_7);
            }
            //活动
            if (misline == LINE_ACT)
            {
                // Activity missions are grouped with extensions as type 6 but use their own title.
                LineTextStr += sb.ToString();
                LineTextStr = DebugTrace.Printf(LineTextStr, _misTitle_type_8);
                mis_object["type"] = (Variant)6;
                int temp = GameDataManager.missionData.get_Exmis_type((int)data["id"]);
                mis_object["ExmistypeTemp"] = (Variant)temp;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_8);

            }
            // Stored so the panels can tell finished missions apart from the rest.
            mis_object["complete"] = (Variant)complete;

            contentList.Add(mis_object);
        }

        // acceptedRmis starts from GetPlayerAcceptedRmis and grows as the second loop marks
        // orders, so each order contributes at most one acceptable entry.
        List<Variant> acceptedRmis = GameDataManager.rmissionData.GetPlayerAcceptedRmis();
        uint civs_rmis = 0;

        // 可接任务（等级达到）
        List<Variant> e_misaccept = GameDataManager.missionData.acceptable_mis;
        // Second pass: missions the player could accept now.
        for (i = 0; i < e_misaccept.Count; i++)
        {
            Variant mis = e_misaccept[i];
            Variant config = LoadConfigManager.svrMissionConfig.get_mission_conf((uint)mis["id"], PlayerManager.characterInfo.camp);
            Variant accept = config["accept"];
            // Level missions are excluded here as well, with the same check as the first loop.
            if (_checkLevelMis((uint)mis["id"]))
            {
                continue;
            }
            int missionType = GameDataManager.missionData.get_mis_type((int)mis["id"]);
            if (config.ContainsKey("rmis"))
            {
                civs_rmis = (uint)config["rmis"];
                string[] ClanLvlRmisIdList = LoadConfigManager.clientGeneralConfig.GetClanLvlRmis(1);
                // Clan orders are skipped for players who are not in a clan.
                if (ClanLvlRmisIdList != null && Array.IndexOf(ClanLvlRmisIdList, civs_rmis.ToString()) >= 0 && PlayerManager.characterInfo.clanid <= 0)
                {
                    continue;
                }

                // An order that is already held, or already marked in this pass, adds nothing
                // more.
                if (RMissionData.IsArrayHasValue(acceptedRmis, (int)civs_rmis))
                {
                    continue;
                }
                // For an order that can be accepted, only the mission matching its current quality
                // is shown, and the order is then marked; other missions of that order are
                // skipped. An order that cannot be accepted is marked at once, so every later
                // mission of it is skipped as well.
                if (GameDataManager.rmissionData.IsRmisCanAccept((int)civs_rmis))
                {
                    if ((uint)config["id"] == GameDataManager.rmissionData.GetPlayerRmisCurrQualMis(civs_rmis))
                    {
                        acceptedRmis.Add((Variant)civs_rmis);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    acceptedRmis.Add((Variant)civs_rmis);
                    continue;
                }
            }

            // Acceptable entries use dailyColor around the %s slot.
            sb = new System.Text.StringBuilder();
            sb.Append(dailyColor);
            sb.Append("%s[-]");
            m = 0;

            Variant accept_script = config["accept"];
            uint npc = (uint)config["accept"]["npc"];
            // Accept NPC config. When present, the prompt leads with the talk title and the NPC's
            // name.
            Variant npcResver = LoadConfigManager.svrNpcConfig.get_npc_data(npc);

            //mission_name
            string missionName;
            // civs_rmis still holds the value set above for this mission whenever config has an
            // rmis key.
            if (config.ContainsKey("rmis"))
            {
                missionName = SystemManager.database.GetLanguagePark("rmisName", civs_rmis.ToString());
            }
            else
            {
                missionName = LoadConfigManager.svrMissionConfig.getMisName((uint)mis["id"]);
            }
            Variant missionConf = getSpShowMissTitle((int)mis["id"]);
            if (missionConf != null && missionConf.ContainsKey("cnt") && missionConf.ContainsKey("cntNum"))
            {
                missionName = DebugTrace.Printf(missionName, (string)missionConf["cnt"], (string)missionConf["cntNum"]);
            }
            // Types 4 and 5 are hidden the same way as in the first loop when getRmisCnt yields
            // nothing. The count is wrapped in dailyNumberColor.
            if (missionType == 5 || missionType == 4)
            {
                if (mis.ContainsKey("rmis"))
                {
                    text = getRmisCnt((int)mis["rmis"]);
                }
                if (text == string.Empty)
                {
                    //自動攻略任務，如果為0/x則隱藏
                    continue;
                }
                _rmisIsAllComplete = false;
                missionName += string.Empty + dailyNumberColor + text + "[-]";
            }

            missionName = dailytitleColor + missionName + "[-]";

            sb.Append(missionName);
            sb.Append(_newline);
            bool _can_show = true;

            // Unmet level or job-level requirements append LevelMisList text and suppress the
            // accept link. Every attchk entry is checked, so two unmet requirements both add text.
            if (accept.ContainsKey("attchk"))
            {
                List<Variant> attchk_Reseverdata = accept["attchk"]._arr;
                for (int _i = 0; _i < attchk_Reseverdata.Count; _i++)
                {
                    if ((string)attchk_Reseverdata[_i]["name"] == "level" && PlayerManager.characterInfo.level_ < (uint)attchk_Reseverdata[_i]["min"])
                    {
                        sb.Append(LevelMisList((int)mis["id"], (int)attchk_Reseverdata[_i]["min"]));
                        _can_show = false;
                    }
                    else if ((string)attchk_Reseverdata[_i]["name"] == "joblvl" && PlayerManager.characterInfo.joblvl < (int)attchk_Reseverdata[_i]["min"])
                    {
                        sb.Append(LevelMisList((int)mis["id"], (int)attchk_Reseverdata[_i]["min"]));
                        _can_show = false;
                    }
                }
            }
            // Hidden-list missions still show their title.
            if (Array.IndexOf(hideMissArr, config["id"]._str) > -1)
            {
                _can_show = false;
            }

            if (_can_show)
            {
                //判断是否有开启能悟任务或者技能
                bool ishasLearnBook = false;
                bool btips = false;
                bool canLearnSkill = false;
                Variant skilbtn = null;
                string learnStr = string.Empty;

                //需要公会抢占领地的任务不显示接取提示
                bool clanTerritory = accept_script.ContainsKey("clan_territory") && (bool)accept_script["clan_territory"];
                if (!clanTerritory)
                {
                    //NPC类任务
                    if (npcResver != null)
                    {
                        // Prompt choice, in this order: the accept NPC's name, a skill-experience
                        // requirement, a missing skill book for job missions, or the generic
                        // accept text.
                        learnStr = SystemManager.database.GetLanguagePark("npcName", (string)npcResver["id"]);
                    }
                    else if (accept_script.ContainsKey("skexp"))
                    {
                        int skexp = PlayerManager.characterInfo.skexp;
                        skill_exp_tile = SystemManager.database.GetLanguagePark("transfer", "need_skexp_tile");
                        string skill_exp_txt = SystemManager.database.GetLanguagePark("transfer", "need_skexp_txt");
                        string need_num_str = string.Empty;
                        // Large requirements are shortened: 250000 becomes floor(2.5) = 2 followed
                        // by 0萬, giving 20萬. Below 100000 the raw number is shown.
                        if (accept_script["skexp"]._int >= 100000)
                        {
                            need_num_str = System.Math.Floor(accept_script["skexp"]._double / 100000) + "0萬";
                        }
                        else
                        {
                            need_num_str = (string)accept_script["skexp"];
                        }
                        // The player's current skexp is coloured green when it meets the
                        // requirement and red when it does not.
                        if (skexp >= accept_script["skexp"]._int)
                        {
                            skill_exp_txt = DebugTrace.Printf(skill_exp_txt, "[00FF00]" + skexp + "[-]", need_num_str);
                        }
                        else
                        {
                            skill_exp_txt = DebugTrace.Printf(skill_exp_txt, "[FF0000]" + skexp + "[-]", need_num_str);
                        }
                        btips = true;

                        if (skexp >= (int)accept_script["skexp"])
                        {
                            canLearnSkill = true;
                        }

                        learnStr = skill_exp_txt;
                    }
                    else if (missionType == 7 && isNeedLearenBook(config))
                    {
                        ishasLearnBook = true;
                        skilbtn = getTranserMisLearnSkillName(config);
                        if (skilbtn != null)
                        {
                            learnStr = skilbtn["str"]._str;
                        }
                    }
                    else
                    {
                        learnStr = SystemManager.database.GetLanguagePark("mission", "accept");
                    }

                    if (npcResver != null)
                    {
                        sb.Append(verbColor);
                        sb.Append(talk_npc_title);
                        sb.Append("[-]");
                    }
                    // Job missions whose book is not yet at the needed level link to the skill UI.
                    // Skill-experience missions link to AutoMis_ when the player has enough and to
                    // LearnBook_ otherwise. Everything else links to AutoMis_.
                    if (ishasLearnBook && !(bool)skilbtn["isCanAcept"])
                    {
                        sb.Append(dailyOpenUIColor);
                        sb.Append("[url=openui_skill_2]");
                        sb.Append(learnStr);
                        sb.Append("[/url][-]");
                    }
                    else if (btips)
                    {
                        sb.Append(skill_exp_tile);
                        if (canLearnSkill)
                        {
                            sb.Append(dailyOpenUIColor);
                            sb.Append("[url=AutoMis_");
                            sb.Append(mis["id"]._str);
                            sb.Append("]");
                            sb.Append(learnStr);
                            sb.Append("[/url][-]");
                        }
                        else
                        {
                            sb.Append(dailyOpenUIColor);
                            sb.Append("[url=LearnBook_");
                            sb.Append(mis["id"]._str);
                            sb.Append("]");
                            sb.Append(learnStr);
                            sb.Append("[/url][-]");
                        }
                    }
                    else
                    {
                        sb.Append(dailyOpenUIColor);
                        sb.Append("[url=AutoMis_");
                        sb.Append(mis["id"]._str);
                        sb.Append("]");
                        sb.Append(learnStr);
                        sb.Append("[/url][-]");
                    }
                    sb.Append(get_npc_trans_event(npc, (uint)mis["id"]));
                }
            }

            // The no_accept_mis list is read and split for every acceptable mission. Listed
            // missions get no trailing newline.
            string[] hideMissLst = LoadConfigManager.clientGeneralConfig.GetCommonConf("no_accept_mis")._str.Split(new char[1] { ',' });
            if (Array.IndexOf(hideMissLst, config["id"]._str) < 0)
            {
                sb.Append(_newline);
            }

            //sp任务文本
            if (accept_script.ContainsKey("skexp"))
            {
                // Skill-experience missions add two hint lines under the entry.
                string tipStr = SystemManager.database.GetLanguagePark("mission", "getskexp");
                sb.Append(tipStr);
                sb.Append(_newline);
                string tipStr2 = SystemManager.database.GetLanguagePark("mission", "getskexp1");
                sb.Append(tipStr2);
                sb.Append(_newline);
            }
            // Job missions that need a book add a link to the skill book page.
            if (missionType == 7 && isNeedLearenBook(config))
            {
                string tipStr = SystemManager.database.GetLanguagePark("mission", "getskbook");
                sb.Append("[url=openui_skill_2_1]");
                sb.Append(tipStr);
                sb.Append("[/url]");
                sb.Append(_newline);
            }

            // This chain is exclusive, so a mission gets at most one display type here, unlike the
            // separate ifs of the first loop.
            int misline = missionType;
            Variant mis_object = new Variant();
            mis_object["tp"] = mis["id"];
            if (config.ContainsKey("wm"))
            {//世界首杀类型任务
                mis_object["wm"] = config["wm"];
            }
            //主线
            if (misline == LINE_MAIN)
            {
                mainTaskText += sb.ToString();
                _showAutoGame = false;
                mainTaskText = DebugTrace.Printf(mainTaskText, _misTitle_type_1);
                mis_object["type"] = (Variant)2;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_1);
            }
            //支线
            else if (misline == LINE_EXTENSION)
            {

                // Extension entries use the title from getSpShowMissTitle, which can come from the
                // tile setting.
                if (missionConf == null || (bool)missionConf["isCanShow"] == false)
                {
                    continue;
                }
                LineTextStr += sb.ToString();
                LineTextStr = DebugTrace.Printf(LineTextStr, (string)missionConf["title"]);
                mis_object["type"] = (Variant)6;
                int temp = GameDataManager.missionData.get_Exmis_type((int)config["id"]);
                mis_object["ExmistypeTemp"] = (Variant)temp;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), (string)missionConf["title"]);

            }
            //转职
            else if (misline == LINE_JOB)
            {
                LineTextStr += sb.ToString();
                LineTextStr = DebugTrace.Printf(LineTextStr, _misTitle_type_7);
                mis_object["type"] = (Variant)7;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_7);
            }
            else if (misline == LINE_LOOP)
            {
                loopTaskText += sb.ToString();
                mis_object["type"] = (Variant)8;
                mis_object["str"] = (Variant)sb.ToString();
            }
            //每日/委托
            else if (misline == LINE_DAILY || misline == LINE_ENTRUST)
            {
                // Here the daily text is formatted with the title before it is added. rmistype
                // falls back to 0 when the mission has no order.
                rmisStr = rmisStr + DebugTrace.Printf(sb.ToString(), _misTitle_type_4);
                _showAutoGame = false;
                rmisStr = DebugTrace.Printf(rmisStr, _misTitle_type_4);
                mis_object["type"] = (Variant)4;
                mis_object["str"] = (Variant)DebugTrace.Printf(sb.ToString(), _misTitle_type_4);
                if (config.ContainsKey("rmis"))
                {
                    mis_object["rmistype"] = (Variant)GameDataManager.rmissionData.GetRmisType(config["rmis"]._int);
                }
                else
                {
                    mis_object["rmistype"] = (Variant)0;
                }

            }
            contentList.Add(mis_object);
        }

        // Level-count lines from getLevelStr form a single type 12 entry with tp 0.
        levelStr = getLevelStr();
        if (!levelStr.IsNullOrEmpty())
        {
            Variant mis_object = new Variant();
            mis_object["tp"] = (Variant)0;
            mis_object["str"] = (Variant)levelStr;
            mis_object["type"] = (Variant)12;
            contentList.Add(mis_object);
        }
        // sb is empty only when both mission lists were empty. Otherwise the auto-game suggestion
        // is added while no main, daily or job entry has turned _showAutoGame off.
        if (sb.ToString() == string.Empty || _showAutoGame)
        {
            string smart_text = _recommendAutoGame();
            Variant mis_object = new Variant();
            mis_object["tp"] = (Variant)1;
            mis_object["str"] = (Variant)smart_text;
            mis_object["type"] = (Variant)0;
            contentList.Add(mis_object);
        }
        //答题活动
        if (PlayerManager.characterInfo.level >= 52u)
        {
            // The quiz entry needs level 52. It is listed while answer set 1 has fewer than 20
            // entries. It is also listed when ProbOfAnswer(1) is at least 0.6 and either set 2 has
            // answers and the award flag is not 1, or set 2 is empty and the end time has not
            // passed.
            Variant mis_object = new Variant();
            mis_object["tp"] = (Variant)"2";
            mis_object["type"] = (Variant)4;
            mis_object["str"] = (Variant)"[FAA000][問答][-]參與答題\n[00FF00][url=openui_qa]立即參加[-]";
            if (GameDataManager.playerFunData.answerdata != null)
            {
                if (GameDataManager.playerFunData.answerdata[1].Count < 20)
                {
                    contentList.Add(mis_object);
                }
                else if (GameDataManager.playerFunData.ProbOfAnswer(1) >= 0.6)
                {
                    if (GameDataManager.playerFunData.answerdata.ContainsKey(2) && GameDataManager.playerFunData.answerdata[2].Count > 0)
                    {
                        if (GameDataManager.playerFunData.award_flag != 1u)
                        {
                            contentList.Add(mis_object);
                        }
                    }
                    else if (GameDataManager.playerFunData.EndTime >= NetSocket.Connection.cur_server_tm)
                    {
                        contentList.Add(mis_object);
                    }
                }
            }
        }

        // Entries are ordered by mission line. List.Sort is not stable, so entries of equal rank
        // may change order between builds.
        contentList.Sort(misSortByMisline);
        refreshBranchMissBtnState(count);
        return contentList;
    }

    public void refreshRmis() { }

    /// <summary>
    ///  点击任务列表中的任务，自动寻路完成任务
    /// </summary>
    /// <param name="misid"></param>
    public void AutoMis(uint misid)
    {
        // Unknown mission ids do nothing.
        Variant c = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);
        if (c == null)
        {
            return;
        }
        int rmisTpye = 0;
        if (c.ContainsKey("rmis"))
        {
            rmisTpye = GameDataManager.rmissionData.GetRmisType(c["rmis"]._int);
        }

        // Complete daily missions with no award NPC open the claim panel, using the same clan-list
        // match as setMissions, and then continue to the actions below.
        if (!c["awards"].ContainsKey("npc") || c["awards"]["npc"]._int <= 0)
        {
            int mtype = GameDataManager.missionData.get_mis_type((int)misid);
            if (mtype == 4 || mtype == 5)
            {
                if (GameDataManager.missionData.is_mis_complete(misid))
                {
                    //判断是否是包含必须手动领取的公会每日令ID
                    string[] ClanLvlRmisIdList = LoadConfigManager.clientGeneralConfig.GetClanLvlRmis(1);
                    int index1 = 0;
                    for (int index = 0; index < ClanLvlRmisIdList.Length; index++)
                    {
                        if (ClanLvlRmisIdList[index] == c["rmis"]._str)
                        {
                            GUIManager.ClanPanel.ShowPad(true);
                            GUIManager.ClanPanel.SetTog("ClanTask");
                        }
                        else
                        {
                            index1 += 1;
                        }
                    }
                    if (index1 == ClanLvlRmisIdList.Length)
                    {
                        if (rmisTpye == 2)
                        {
                            GUIManager.TaskPanel.ShowPad(true, 3);
                        }
                        else if (rmisTpye == 3)
                        {
                            GUIManager.TaskPanel.ShowPad(true, 4);
                        }
                    }
                }

            }
        }

        bool accepted = GameDataManager.missionData.is_accepted_mis(misid);

        // Line missions that are not daily orders: if held, or on the main line (misline 1), the
        // AI is stopped and a mission-line action starts. Otherwise, a mission with no accept NPC
        // is accepted by a direct request, and one with an accept NPC starts the same mission-line
        // action.
        if (c.ContainsKey("misline") && c["misline"]._int > 0 && !c.ContainsKey("rmis"))
        {
            if (accepted || c["misline"]._int == 1)
            {
                PlayController.Instance.components.aiMgr.stop();

                AIActDoMisLine line_mis = new AIActDoMisLine(APP.createGroup(new object[] { "misline", c["misline"]._int }));
                PlayController.Instance.components.aiMgr.doAct(line_mis);
            }
            else
            {
                uint npc = c["accept"]["npc"]._uint;
                if (npc <= 0u)
                {
                    c2s_accept_mis sender = new c2s_accept_mis();
                    sender.misid = misid;
                    NetworkManager.ClientHandle.Send(sender);
                }
                else
                {
                    PlayController.Instance.components.aiMgr.stop();

                    AIActDoMisLine line_mis = new AIActDoMisLine(APP.createGroup(new object[] { "misline", c["misline"]._int }));
                    PlayController.Instance.components.aiMgr.doAct(line_mis);
                }
            }

        }
        //对应具体的每日任务
        else if (c.ContainsKey("rmis"))
        {
            //可接1:不是建立对话类型的任务，任务信息中没有对应NPCid，或者NPCid==0
            if (!c["accept"].ContainsKey("npc") || c["accept"]["npc"]._int <= 0)
            {
                // Daily orders with no accept NPC: a held mission runs directly; otherwise the
                // claim panel opens, as in setMissions.
                AIActDoMission mission;
                if (accepted)
                {
                    PlayController.Instance.components.aiMgr.stop();
                    mission = new AIActDoMission(APP.createGroup(new object[] { "misid", misid }));
                    PlayController.Instance.components.aiMgr.doAct(mission);
                }
                else
                {
                    string[] ClanLvlRmisIdList = LoadConfigManager.clientGeneralConfig.GetClanLvlRmis(1);
                    int index1 = 0;
                    for (int index = 0; index < ClanLvlRmisIdList.Length; index++)
                    {
                        if (ClanLvlRmisIdList[index] == c["rmis"]._str)
                        {
                            GUIManager.ClanPanel.ShowPad(true);
                            GUIManager.ClanPanel.SetTog("ClanTask");
                        }
                        else
                        {
                            index1 += 1;
                        }
                    }
                    if (index1 == ClanLvlRmisIdList.Length)
                    {
                        if (rmisTpye == 2)
                        {
                            GUIManager.TaskPanel.ShowPad(true, 3);
                        }
                        else if (rmisTpye == 3)
                        {
                            GUIManager.TaskPanel.ShowPad(true, 4);
                        }
                    }
                }

            }
            //可接2:是对话类型的任务，但是任务信息中有NPCid和mapid
            else
            {
                // Daily orders with an NPC: a finished mission heads for the award NPC and an
                // unfinished one for the accept NPC. npcid stays 0 when neither applies, and the
                // mission action then runs directly.
                int npcid = 0;
                if (GameDataManager.missionData.is_mis_complete(misid))
                {
                    if (c["awards"].ContainsKey("npc") && c["awards"]["npc"]._int > 0)
                    {
                        npcid = (int)c["awards"]["npc"];
                    }
                }
                else if (c["accept"]["npc"] != null)
                {
                    npcid = (int)c["accept"]["npc"];
                }

                if (npcid > 0)
                {
                    PlayController.Instance.components.aiMgr.stop();

                    AIActCrossMapMove walk_mission = new AIActCrossMapMove(APP.createGroup(new object[] {
                        "npcid", npcid
                    }));
                    // Both actions go to aiMgr after stop, the mission action first and the
                    // cross-map move second.
                    AIActDoMission mission = new AIActDoMission(APP.createGroup(new object[] { "misid", misid }));
                    PlayController.Instance.components.aiMgr.doAct(mission);
                    PlayController.Instance.components.aiMgr.doAct(walk_mission);
                }
                else
                {
                    //客户端不认为是对话任务，直接执行任务
                    PlayController.Instance.components.aiMgr.stop();
                    AIActDoMission mission = new AIActDoMission(APP.createGroup(new object[] { "misid", misid }));
                    PlayController.Instance.components.aiMgr.doAct(mission);
                }
            }

        }
        else
        {
            // Other missions start the mission action without stopping the current AI action
            // first.
            AIActDoMission mission = new AIActDoMission(APP.createGroup(new object[] { "misid", misid }));
            PlayController.Instance.components.aiMgr.doAct(mission);
        }
    }

    /// <summary>
    ///  点击任务列表中的任务，自动接取任务
    /// </summary>
    /// <param name="misid"></param>
    public void AutoAceptMission(uint misid)
    {
        // The mission config must exist. Only missions without an accept NPC are accepted here;
        // others get no request.
        Variant c = LoadConfigManager.svrMissionConfig.get_mission_conf(misid, PlayerManager.characterInfo.camp);

        uint npc = c["accept"]["npc"]._uint;

        //可接1:不是建立对话类型的任务，任务信息中没有对应NPCid，或者NPCid==0
        if (npc <= 0u)
        {
            c2s_accept_mis sender = new c2s_accept_mis();
            sender.misid = misid;
            NetworkManager.ClientHandle.Send(sender);
        }
    }

    private void refreshBranchMissBtnState(int i)
    {
    }

    /// <summary>
    /// 主线任务完成时永远排在任务追踪头部
    /// </summary>
    /// <param name="misA"></param>
    /// <param name="misB"></param>
    /// <returns></returns>
    public int misSortByComplete(Variant misA, Variant misB)
    {
        // Completed entries sort before incomplete ones. Entries that lack the complete key, or
        // share the same state, compare equal.
        if (misA.ContainsKey("complete") && misB.ContainsKey("complete"))
        {
            if (misA["complete"]._bool
                &&
                !misB["complete"]._bool)
            {
                return -1;
            }
            else if (misB["complete"]._bool
                && !misA["complete"]._bool)
            {
                return 1;
            }
        }
        return 0;
    }

    public int misSortByMisline(Variant misA, Variant misB)
    {
        // The configured order is parsed on the first comparison and reused afterwards.
        if (_missionSortByline == null)
        {
            string t_missionSortByline = (string)LoadConfigManager.clientGeneralConfig.GetCommonConf((string)"missionSortByline");
            _missionSortByline = ExtensionMethods.split(t_missionSortByline, ",");
        }

        if (misA.ContainsKey("tp") && misB.ContainsKey("tp"))
        {
            // When either config lookup returns null, the two entries compare equal.
            Variant confA = LoadConfigManager.svrMissionConfig.get_mission_conf((uint)misA["tp"],
                PlayerManager.characterInfo.camp);
            Variant confB = LoadConfigManager.svrMissionConfig.get_mission_conf((uint)misB["tp"],
                PlayerManager.characterInfo.camp);

            if (confA != null && confB != null)
            {
                string typeA = (string)confA["misline"];
                string typeB = (string)confB["misline"];


                // The lower position wins. With an order of 1,4,2, a line-4 mission (index 1)
                // sorts before a line-2 mission (index 2). A line missing from the setting gets
                // index -1 and sorts before every listed line.
                if (Array.IndexOf(_missionSortByline, typeA) < Array.IndexOf(_missionSortByline, typeB))
                {
                    return -1;
                }
                else if (Array.IndexOf(_missionSortByline, typeA) > Array.IndexOf(_missionSortByline, typeB))
                {
                    return 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 返回特定的任务文本提示的字典数组
    /// </summary>
    /// <param name="mis"></param>
    /// <param name="cur"></param>
    /// <param name="color"></param>
    /// <param name="onClkNm"></param>
    /// <param name="isaccept"></param>
    /// <param name="onOverNm"></param>
    /// <param name="onOutNm"></param>
    /// <returns></returns>
    public Variant get_goal_detail(Variant mis, Variant cur = null, string color = "#FF0000",
        string onClkNm = "onMissTrackClick", bool isaccept = true,
        string onOverNm = "onMissTrackOver", string onOutNm = "onMissTrackOut")
    {
        // Colour passed to the tower format strings for finished goals; the color parameter is
        // used for unfinished ones.
        string _desc_color = "#ffffff";
        if (mis == null)
        {
            return null;
        }
        // Goal strings load on the first call only.
        if (!_isInitStr)
        {
            _isInitStr = true;
            initMissGoalText();
        }

        string asd;
        string drag;
        string str = string.Empty;
        string awd = string.Empty;
        string talk = string.Empty;
        // Steps are collected in this dictionary-shaped group keyed by step number, then joined in
        // step order near the end.
        Variant button = new Variant();
        button.setToDct();
        Variant goal = null;
        // Per-carr goals are indexed by the player's carr value; without carr_goal the plain goal
        // is used.
        Variant carr_goal = mis["carr_goal"];
        if (carr_goal != null)
        {
            int carr = (int)PlayerManager.characterInfo.carr;
            goal = carr_goal[carr];
        }
        else
        {
            goal = mis["goal"];
        }
        int misid = (int)mis["id"];

        int mis_type = GameDataManager.missionData.get_mis_type(misid);

        string[] resverStr;
        string tag = string.Empty;
        string curTag = string.Empty;
        string title_str = string.Empty;
        string mon_name = string.Empty;
        string curValStr = string.Empty;
        string goal_str = string.Empty;
        string p1 = string.Empty;
        string p4 = string.Empty;
        string p5 = string.Empty;
        string p6 = string.Empty;
        string str1 = string.Empty;
        string str2 = string.Empty;
        string percent = string.Empty;

        // complete starts true, and each goal type below may clear it. special_operate_complete
        // only holds the state of the step just built.
        bool complete = true;

        int cnt = 0;
        uint has_cnt = 0;
        int col_cnt = 0;
        int val = 0;

        // awdNpc and npcInfo feed the operate, qa and talk-NPC text; the operate and qa branches
        // read the NPC's name from npcInfo.
        uint awdNpc = (uint)mis["awards"]["npc"];

        Variant npcInfo = LoadConfigManager.svrNpcConfig.get_npc_data(awdNpc);

        Variant accept = GameDataManager.missionData.get_accept_mis_info(mis["id"]._uint);
        string cur_hide_str = string.Empty;
        bool special_operate_complete = false;
        int kilmonitm_cnt = 0;
        // Strategy targets: the mission counts as complete if any single target is finished.
        Variant targ = goal["mis_tar"];//攻略任务目标
        if (goal != null && targ != null && (object)targ._arr != null)
        {
            complete = false;
            uint target;

            for (int pos_t2 = 0; pos_t2 < targ._arr.Count; pos_t2++)
            {
                target = targ._arr[pos_t2]._uint;
                if (GameDataManager.missionData.isMissTarComplete(target))
                {
                    complete = true;
                    break;
                }
            }

            // Each target reads its config. miscnt and finlvl targets build one step and stop the
            // loop, while forge, market and contrast targets add a step for each target.
            for (int pos_t = 0; pos_t < targ._arr.Count; pos_t++)
            {
                target = targ._arr[pos_t]._uint;
                uint id = target;
                cur_hide_str = string.Empty;
                tag = "miss_" + misid;
                // curTag is this mission's custom link. When the lookup yields the key itself or
                // nothing, a default UI link is used instead.
                curTag = SystemManager.database.GetLanguagePark("miss_active_text", tag);//攻略任務的目標文字
                special_operate_complete = GameDataManager.missionData.isMissTarComplete(id);
                Variant config = LoadConfigManager.svrGeneralConfig.GetMissTarInfoByMissid((int)id);
                if (config == null)
                {
                    // A target without config makes the whole result null, so the caller drops the
                    // mission.
                    return null;
                }
                if (config != null)
                {
                    if (config.ContainsKey("miscnt"))
                    {
                        #region 任務攻略
                        // Finds the player's strategy record whose acpmis matches. cnt equal to
                        // cnt_tar means done; otherwise the mission_fin text is filled with the
                        // two counts, for example 3 and 5. With no matching record, the text stays
                        // empty and both counts are 0.
                        if (PlayerManager.characterInfo.rmistar != null)
                        {
                            cur_hide_str = string.Empty;
                            uint curCount = 0;
                            uint countTar = 0;
                            for (int _i = 0; _i < PlayerManager.characterInfo.rmistar.Count; _i++)
                            {
                                msg_rmis_tar _rmistar = PlayerManager.characterInfo.rmistar[_i];
                                if (_rmistar.acpmis == (uint)config["miscnt"][0]["acpmis"])
                                {
                                    if (_rmistar.cnt == _rmistar.cnt_tar)
                                    {
                                        special_operate_complete = true;
                                    }
                                    else
                                    {
                                        special_operate_complete = false;
                                        str = SystemManager.database.GetLanguagePark("mission_fin", "rmis" + _rmistar.mistarid);
                                        curCount = _rmistar.cnt;
                                        countTar = _rmistar.cnt_tar;
                                    }
                                    break;
                                }
                            }
                            cur_hide_str = cur_hide_str + hasitemColor
                                + DebugTrace.Printf(str, curCount.ToString(), countTar.ToString()) + "[-]";
                        }
                        #endregion
                        _add_mis_step(button, cur_hide_str, special_operate_complete);
                        break;
                    }
                    else if (config.ContainsKey("finlvl"))
                    {
                        #region 任务章节

                        // Only the first finlvl entry is used, and its ltpid names the level.
                        Variant flvlInfo = config["finlvl"][0];
                        int level_id_t2 = 0;
                        if (flvlInfo.ContainsKey("ltpid"))
                        {
                            level_id_t2 = (int)flvlInfo["ltpid"];
                        }

                        string start_str = string.Empty;

                        if (curTag == tag || curTag == string.Empty)
                        {
                            curTag = "openui_teamlvl";
                        }
                        //level_id_t2是副本id
                        Variant level_data = LoadConfigManager.svrLevelConfig.get_level_data((uint)level_id_t2);

                        //副本时间限制
                        if (flvlInfo.ContainsKey("besttm") && level_data != null)
                        {
                            // Best-time rank: scoreRank counts the score_awd_tm thresholds below
                            // besttm, at the difficulty GetDiff returns. With thresholds 60, 120
                            // and 180 and besttm 100, one threshold is below, so the ss title is
                            // used. A rank of 0 gives sss, 2 gives s, and higher ranks fall back
                            // to the plain title.
                            Variant BestTime = GameDataManager.playerEnterData.GetDiff(level_data);
                            Variant score_awd_tm = level_data["diff_lvl"][BestTime["lv"]._int];

                            int scoreRank = 0;
                            if (score_awd_tm != null)
                            {
                                if (score_awd_tm.ContainsKey("score_awd_tm"))
                                {
                                    foreach (Variant score_awd_TM in score_awd_tm["score_awd_tm"]._arr)
                                    {
                                        if (flvlInfo["besttm"]._uint > score_awd_TM["tm"]._uint)
                                        {
                                            scoreRank += 1;
                                        }
                                    }
                                }
                                if (scoreRank == 0)
                                {
                                    start_str = verbColor + fin_lvl_title_sss + "[-]";
                                }
                                else if (scoreRank == 1)
                                {
                                    start_str = verbColor + fin_lvl_title_ss + "[-]";
                                }
                                else if (scoreRank == 2)
                                {
                                    start_str = verbColor + fin_lvl_title_s + "[-]";
                                }
                            }
                        }
                        if (start_str == string.Empty)
                        {
                            start_str = verbColor + fin_lvl_title + "[-]";
                        }

                        string fin_lvl_str = SystemManager.database.GetLanguagePark("levelName", level_id_t2.ToString());

                        cur_hide_str += start_str;
                        // A finished step links to AutoMis_ for hand-in; an unfinished one links
                        // to the custom or default UI link.
                        if (!fin_lvl_str.IsNullOrEmpty())
                        {
                            if (special_operate_complete)
                            {
                                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + mis["id"]._str + "]" + fin_lvl_str + "[/url][-]";
                            }
                            else
                            {
                                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + curTag + "]" + fin_lvl_str + "[/url][-]";
                            }
                        }

                        _add_mis_step(button, cur_hide_str, special_operate_complete);
                        break;

                        #endregion
                    }
                    else if (config.ContainsKey("forge"))
                    {
                        #region 强化合成

                        // Forge targets use the first entry; stntp supplies the gem type named in
                        // the merge and embed texts.
                        Variant forgeCfg = config["forge"][0];
                        int stn_strip_tp_id = 0;
                        if (forgeCfg.ContainsKey("stntp"))
                        {
                            stn_strip_tp_id = (int)forgeCfg["stntp"][0]["tp"];
                        }

                        // merge, embed, addition and dropatt are checked in that order, and only
                        // the first one present builds a step. Each has its own default UI link.
                        if (forgeCfg.ContainsKey("merge"))  //合成宝石孔数
                        {
                            if (curTag == tag || curTag == string.Empty)
                            {
                                curTag = "openui_compose";
                            }
                            str2 = SystemManager.database.GetLanguagePark("mission_manager", "merge_text");
                            val = (int)forgeCfg["merge"];

                            string stn_name = SystemManager.database.GetLanguagePark("stntp_name", "tp_" + stn_strip_tp_id);

                            str2 = DebugTrace.Printf(str2, val.ToString(), stn_name);

                            title_str = verbColor + compose_title + "[-]";
                            cur_hide_str += title_str;

                            if (str2 != null && str2 != string.Empty)
                            {
                                if (special_operate_complete)
                                {
                                    cur_hide_str += "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
                                }
                                else
                                {
                                    cur_hide_str += "[url=" + curTag + "]" + str2 + " [/url]";
                                }
                            }

                            // The separator goes between targets only, not after the last one.
                            if (pos_t < targ._arr.Count - 1)
                            {
                                cur_hide_str += talk;
                            }
                            _add_mis_step(button, cur_hide_str, special_operate_complete);

                        }
                        else if (forgeCfg.ContainsKey("embed"))
                        {
                            if (curTag == tag || curTag == string.Empty)
                            {
                                curTag = "openui_smithy_1";
                            }
                            str2 = SystemManager.database.GetLanguagePark("mission_manager", "embed_text");
                            val = (int)forgeCfg["embed"];

                            string stn_name = SystemManager.database.GetLanguagePark("stntp_name", "tp_" + stn_strip_tp_id);

                            str2 = DebugTrace.Printf(str2, val.ToString(), stn_name);

                            title_str = verbColor + flvl_title + "[-]";
                            cur_hide_str += title_str;

                            if (str2 != null && str2 != string.Empty)
                            {
                                if (special_operate_complete)
                                {
                                    cur_hide_str += "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
                                }
                                else
                                {
                                    cur_hide_str += "[url=" + curTag + "]" + str2 + " [/url]";
                                }
                            }

                            if (pos_t < targ._arr.Count - 1)
                            {
                                cur_hide_str += talk;
                            }
                            _add_mis_step(button, cur_hide_str, special_operate_complete);

                        }
                        else if (forgeCfg.ContainsKey("addition"))
                        {
                            if (curTag == tag || curTag == string.Empty)
                            {
                                curTag = "openui_addition";
                            }
                            str2 = SystemManager.database.GetLanguagePark("mission_manager", "addition");

                            title_str = verbColor + compose_title + "[-]";
                            cur_hide_str += title_str;

                            if (str2 != null && str2 != string.Empty)
                            {
                                if (special_operate_complete)
                                {
                                    cur_hide_str += "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
                                }
                                else
                                {
                                    cur_hide_str += "[url=" + curTag + "]" + str2 + " [/url]";
                                }
                            }

                            if (pos_t < targ._arr.Count - 1)
                            {
                                cur_hide_str += talk;
                            }
                            _add_mis_step(button, cur_hide_str, special_operate_complete);

                        }
                        else if (forgeCfg.ContainsKey("dropatt"))
                        {
                            if (curTag == tag || curTag == string.Empty)
                            {
                                curTag = "openui_dropatt";
                            }
                            str2 = SystemManager.database.GetLanguagePark("mission_manager", "dropatt");

                            title_str = verbColor + compose_title + "[-]";
                            cur_hide_str += title_str;

                            if (str2 != null && str2 != string.Empty)
                            {
                                if (special_operate_complete)
                                {
                                    cur_hide_str += "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
                                }
                                else
                                {
                                    cur_hide_str += "[url=" + curTag + "]" + str2 + " [/url]";
                                }
                            }

                            if (pos_t < targ._arr.Count - 1)
                            {
                                cur_hide_str += talk;
                            }
                            _add_mis_step(button, cur_hide_str, special_operate_complete);
                        }
                        #endregion
                    }

                    // market and contrast are checked for every target that did not stop the loop,
                    // independently of the forge branch. Both use the market title and the
                    // market_info text with the sell value.
                    if (config.ContainsKey("market"))
                    {
                        title_str = verbColor + market_title + "[-]";
                        cur_hide_str += title_str;

                        str2 = SystemManager.database.GetLanguagePark("mission_manager", "market_info");

                        Variant market_md = config["market"][0];
                        str2 = DebugTrace.Printf(str2, (string)market_md["sell"]);
                        if (str2 != null && str2 != string.Empty)
                        {
                            if (special_operate_complete)
                            {
                                cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
                            }
                            else
                            {
                                cur_hide_str = cur_hide_str + "[url=openui_market_1]" + str2 + " [/url]";
                            }
                        }

                        if (pos_t < targ._arr.Count - 1)
                        {
                            cur_hide_str += talk;
                        }
                        _add_mis_step(button, cur_hide_str, special_operate_complete);
                    }

                    if (config.ContainsKey("contrast"))
                    {
                        title_str = verbColor + market_title + "[-]";
                        cur_hide_str += title_str;

                        str2 = SystemManager.database.GetLanguagePark("mission_manager", "market_info");

                        Variant contrast_md = config["contrast"][0];
                        str2 = DebugTrace.Printf(str2, (string)contrast_md["sell"]);
                        if (str2 != null && str2 != string.Empty)
                        {
                            if (special_operate_complete)
                            {
                                cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
                            }
                            else
                            {
                                cur_hide_str = cur_hide_str + "[url=openui_market_1]" + str2 + " [/url]";
                            }
                        }

                        if (pos_t < targ._arr.Count - 1)
                        {
                            cur_hide_str += talk;
                        }
                        _add_mis_step(button, cur_hide_str, special_operate_complete);
                    }
                }
            }
        }

        // Skill goals use the first listed skill. A missing skill config makes the result null.
        Variant ownskill = goal["ownskil"];
        if (ownskill != null)
        {
            cur_hide_str = string.Empty;
            List<Variant> os = ownskill._arr;
            str1 = SystemManager.database.GetLanguagePark("skillName", (string)os[0]["skil"]);
            Variant sk_conf = LoadConfigManager.svrSkillConfig.get_skill_conf((int)os[0]["skil"]);
            if (sk_conf == null)
            {
                return null;
            }
            int st = (int)sk_conf["skill_type"];

            if (sk_conf != null)
            {
                // complete is overwritten here by whether the skill is learned, replacing the
                // result of earlier goal types.
                complete = GameDataManager.skillData.isLearnSkill((int)os[0]["skil"]);
                special_operate_complete = complete;
                st = (int)sk_conf["skill_type"];
            }
            else
            {
                complete = false;
                special_operate_complete = false;
            }

            title_str = verbColor + on_prac_title + "[-]";
            cur_hide_str += title_str;

            if (complete)
            {
                if (!str1.IsNullOrEmpty())
                {
                    cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"])
                        + "]" + str1 + "[/url][-][-]";
                }
            }
            else
            {
                // Unlearned skills link to the skill page for their skill_type. The two cheats
                // types also add a shop link or a first-charge link on a new line.
                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=openui_skill_" + st + "]"
                    + "[ff0000]" + str1 + "[/url][-]";
                if (st == Const.SKILL_TYPE_CHEATS)
                {
                    if (!go_getitem.IsNullOrEmpty())
                    {
                        cur_hide_str += "\n";
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=openui_shop_1]" + go_getitem + "[/url][-]";
                    }
                }
                else if (st == Const.SKILL_TYPE_CHEATS_OTHER)
                {
                    if (!go_first_charge.IsNullOrEmpty())
                    {
                        cur_hide_str += "\n";
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=openui_firstCharge]" + go_first_charge + "[/url][-]";
                    }
                }

            }

            _add_mis_step(button, cur_hide_str, special_operate_complete);
        }

        // Client-side goals: the goal value indexes the array from get_mis_cgoal_arr. An entry
        // with a complete key shows the commit link and marks the goal done.
        Variant goal_ui = goal["clientgoal"];
        if (goal_ui != null)
        {
            #region 客戶端引導

            int uet = (int)goal_ui;
            Variant refreshMis = GameDataManager.missionData.get_mis_cgoal_arr();
            Variant mis_ui = refreshMis[uet.ToString()];
            if (mis_ui != null)
            {
                if (mis_ui == null || mis_ui.ContainsKey("complete"))
                {
                    cur_hide_str = cur_hide_str + "[url=AutoMis_" + misid + "]" + SystemManager.database.GetLanguagePark("mission", "commit_mis") + "[/url]";
                    complete = true;
                    special_operate_complete = true;
                }
                else
                {
                    Variant uiswithing = mis_ui["cgoals"];
                    string showStrTmp = string.Empty;
                    bool canJump = true;
                    // Each rmis sub-goal still short of its target adds its link with progress;
                    // for example, fincnt 2 against cnt 5 gives (2/5). Finished sub-goals add
                    // nothing.
                    for (int i = 0; i < uiswithing.Length; i++)
                    {
                        Variant item = uiswithing[i];
                        switch (item["type"]._str)
                        {
                            case "rmis"://任务替身
                                {
                                    int isCanClik = (int)item["par"];
                                    int aimValue = (int)item["cnt"];
                                    int nowVal = (int)item["fincnt"];
                                    string temp;
                                    if (nowVal < aimValue)
                                    {
                                        temp = (string)item["link"] + "(" + nowVal + "/" + aimValue + "){br}";
                                    }
                                    else
                                    {
                                        temp = string.Empty;
                                    }
                                    showStrTmp += temp;
                                    break;
                                }
                        }
                    }
                    cur_hide_str += showStrTmp;
                    // The goal counts as unfinished while the entry lacks a complete key, even if
                    // every sub-goal is done.
                    complete = false;
                    special_operate_complete = false;
                }
            }
            _add_mis_step(button, cur_hide_str, special_operate_complete);
            #endregion
        }

        if (goal.ContainsKey("operate"))
        {
            #region 动作
            cur_hide_str = string.Empty;
            Variant operate = GameDataManager.missionData.get_mis_operate((string)goal["operate"]);
            // An operate goal is done when no operate record exists, or when the record is
            // complete and the mission is shown as accepted. In that case the hand-in NPC link is
            // written.
            if (operate == null || ((bool)operate["complete"]) && isaccept != false)
            {
                cur_hide_str = cur_hide_str + "[fefefe][url=AutoMis_" + mis["id"]._str + "]" + (string)npcInfo["name"] + "onclick='" + onClkNm + "[/url][-]";
                cur_hide_str = cur_hide_str + get_npc_trans_event(awdNpc, (uint)mis["id"]);
                complete = true;
                special_operate_complete = true;
            }
            else
            {
                // getNpcBuff keeps the NPC link visible even while the goal is unfinished.
                if ("getNpcBuff" == (string)goal["operate"])
                {
                    cur_hide_str = cur_hide_str + "[fefefe][url=AutoMis_" + mis["id"]._str + "]" + (string)npcInfo["name"] + "onclick='" + onClkNm + "[/url][-]";
                }
                complete = false;
                special_operate_complete = false;
            }

            cur_hide_str += talk;

            _add_mis_step(button, cur_hide_str, special_operate_complete);

            #endregion
        }

        if (goal.ContainsKey("qa"))
        {
            #region 向npc提抛问题

            cur_hide_str = string.Empty;
            // QA goals look up the qamis record. When the record exists, the NPC link is shown
            // whether it is answered or not, and complete is cleared only for an unanswered
            // record.
            uint qamis = (uint)goal["qa"]["qamis"];
            Variant qaMission = GameDataManager.missionData.get_mis_qa((int)qamis);
            if (qaMission != null)
            {
                if (((bool)qaMission["complete"]) == false)
                {
                    cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + mis["id"]._str + "]" + (string)npcInfo["name"] + "[/url][-]";
                    complete = false;
                    special_operate_complete = false;
                }
                else
                {
                    cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + mis["id"]._str + "]" + (string)npcInfo["name"] + "[/url][-]";
                    special_operate_complete = true;
                }
            }
            // notrans suppresses the transfer text, here and in the later goal types.
            if (onClkNm != "notrans")
            {
                cur_hide_str = cur_hide_str + get_npc_trans_event(awdNpc, (uint)mis["id"]);
            }
            cur_hide_str += talk;

            _add_mis_step(button, cur_hide_str, special_operate_complete);
            #endregion
        }

        if (goal.ContainsKey("colmon"))
        {
            #region 采集怪物

            List<Variant> Var_colmon = goal["colmon"]._arr;
            // Collect-monster goals take their count from the held mission's colm records, matched
            // by monid, and show it as text such as (2/5). The step number comes from mis_step
            // when given, otherwise 0.
            for (int j = 0; j < Var_colmon.Count; j++)
            {
                cur_hide_str = string.Empty;
                Variant colmonItem = Var_colmon[j];

                if (accept != null && accept["data"] != null && accept["data"].ContainsKey("colm"))
                {

                    if (isaccept)
                    {
                        col_cnt = 0;
                        foreach (Variant colm in accept["data"]["colm"]._arr)
                        {
                            if (colm["monid"]._uint == colmonItem["monid"]._uint)
                            {
                                col_cnt = colm["cnt"]._int;
                            }
                        }
                    }
                }

                if (col_cnt < colmonItem["cnt"]._int)
                {
                    complete = false;
                }

                string colValStr = "(" + col_cnt + "/" + (string)colmonItem["cnt"] + ")";

                if (col_cnt != (int)colmonItem["cnt"])
                {
                    special_operate_complete = false;
                    cur_hide_str = cur_hide_str + "[url=AutoMis_" + (string)mis["id"] + "]" + (string)colmonItem["name"] + colValStr + "[/url]";
                }
                else
                {
                    special_operate_complete = true;
                    cur_hide_str = cur_hide_str + "[url=AutoMis_" + (string)mis["id"] + "]" + (string)colmonItem["name"] + colValStr + "[/url]";
                }

                cur_hide_str += talk;

                if (colmonItem.ContainsKey("mis_step"))
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete, (int)colmonItem["mis_step"]);
                }
                else
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete);
                }
            }
            #endregion
        }

        if (goal.ContainsKey("colitm"))
        {
            #region 采集物品

            // Marks this build as item-dependent, so RefreshMisTrack("itemChange") rebuilds.
            _isNeedItemChangeRefresh = true;
            List<Variant> Var_colitm = goal["colitm"]._arr;
            for (int p = 0; p < Var_colitm.Count; p++)
            {
                cur_hide_str = string.Empty;
                Variant colitmItem = Var_colitm[p];
                // 获取物品标准配置
                Variant item = LoadConfigManager.svrItemConfig.get_item_conf((uint)colitmItem["tpid"]);
                if (item == null)
                {
                    complete = false;
                    continue;
                }
                if (isaccept)
                {
                    // Bag counts are read only for accepted missions.
                    has_cnt = (uint)PlayerManager.bagPacks.GetItemCount(colitmItem["tpid"]._int);
                }

                if (has_cnt < (uint)colitmItem["cnt"])
                {
                    complete = false;
                }

                // Counts are capped at the requirement, so holding 7 of 5 shows (5/5).
                if (has_cnt > (uint)colitmItem["cnt"])
                {
                    has_cnt = (uint)colitmItem["cnt"];
                }

                curTag = "(" + has_cnt.ToString() + "/" + (string)colitmItem["cnt"] + ")";
                tag = string.Empty;

                str2 = SystemManager.database.GetLanguagePark("itemname", (string)item["conf"]["id"]);

                // With kilmonitm, the entry at the same index names the monster for this item.
                // From the second item on, the kill title starts on a new line.
                if (goal.ContainsKey("kilmonitm"))
                {
                    str1 = SystemManager.database.GetLanguagePark("monName", (string)goal["kilmonitm"][p]["monids"][0]);
                    if (p > 0)
                    {
                        tag = _newline + SystemManager.database.GetLanguagePark("mission_manager", "kill_mon_title");
                    }
                    else
                    {
                        tag = SystemManager.database.GetLanguagePark("mission_manager", "kill_mon_title");
                    }
                    percent = SystemManager.database.GetLanguagePark("mission_manager", "acquisition");

                    if (has_cnt != (uint)colitmItem["cnt"])
                    {
                        special_operate_complete = false;
                        cur_hide_str = cur_hide_str + killmonColor + tag + "[-]";
                        if (!str1.IsNullOrEmpty())
                        {
                            cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str1 + "[/url]";
                        }
                        cur_hide_str = cur_hide_str + talk;
                        cur_hide_str = cur_hide_str + killmonColor + percent + "[-]";
                        cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + curTag + "[/url]";
                        kilmonitm_cnt++;
                    }
                    else
                    {
                        special_operate_complete = true;
                        cur_hide_str = cur_hide_str + killmonColor + tag + "[-]";
                        if (!str1.IsNullOrEmpty())
                        {
                            cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str1 + "[/url]";
                        }
                        cur_hide_str = cur_hide_str + talk;
                        cur_hide_str = cur_hide_str + killmonColor + percent + "[-]";
                        cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + curTag + "[/url]";
                        kilmonitm_cnt++;
                    }
                }
                else
                {
                    if (has_cnt != (uint)colitmItem["cnt"])
                    {
                        special_operate_complete = false;
                        cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + curTag + "[/url]";
                    }
                    else
                    {
                        special_operate_complete = true;
                        cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + curTag + "[/url]";
                    }
                }

                // Items tied to an NPC, with no level or position, get that NPC's transfer text.
                if (!colitmItem.ContainsKey("level_id") && !colitmItem.ContainsKey("pos") && colitmItem.ContainsKey("npcid") && onClkNm != "notrans")
                {
                    cur_hide_str = cur_hide_str + get_npc_trans_event((uint)colitmItem["npcid"], 0);
                }

                // The separator is added while fewer kilmonitm entries than configured have been
                // shown.
                if (goal.ContainsKey("kilmonitm") && kilmonitm_cnt < goal["kilmonitm"].Count)
                {
                    cur_hide_str = cur_hide_str + talk;
                }

                if (colitmItem.ContainsKey("mis_step"))
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete, (int)colitmItem["mis_step"]);
                }
                else
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete);
                }
            }

            #endregion
        }

        if (goal.ContainsKey("ownitm"))
        {
            #region 拥有物品

            // Owned-item goals use the same capping as colitm (7 of 5 shows (5/5)), and each
            // step's text starts with @@.
            List<Variant> Var_ownitm = goal["ownitm"]._arr;
            for (int y = 0; y < Var_ownitm.Count; y++)
            {
                cur_hide_str = string.Empty;
                Variant ownitmItem = Var_ownitm[y];
                Variant item = LoadConfigManager.svrItemConfig.get_item_conf((uint)ownitmItem["tpid"]);

                if (item == null)
                {
                    complete = false;
                    continue;
                }
                if (isaccept)
                {
                    has_cnt = (uint)PlayerManager.bagPacks.GetItemCount((int)ownitmItem["tpid"]);
                }

                if (has_cnt < (uint)ownitmItem["cnt"])
                {
                    complete = false;
                }

                if (has_cnt > (uint)ownitmItem["cnt"])
                {
                    has_cnt = (uint)ownitmItem["cnt"];
                }

                curTag = "(" + has_cnt.ToString() + "/" + (string)ownitmItem["cnt"] + ")";

                tag = string.Empty;

                cur_hide_str += "@@";

                str2 = SystemManager.database.GetLanguagePark("itemname", (string)item["conf"]["id"]);

                if (has_cnt != (uint)ownitmItem["cnt"])
                {
                    special_operate_complete = false;
                    cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + curTag + "[/url]";
                }
                else
                {
                    special_operate_complete = true;
                    cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + curTag + "[/url]";
                }

                if (!ownitmItem.ContainsKey("level_id") && !ownitmItem.ContainsKey("pos") && ownitmItem.ContainsKey("npcid") && onClkNm != "notrans")
                {
                    cur_hide_str = cur_hide_str + get_npc_trans_event((uint)ownitmItem["npcid"], 0);
                }

                cur_hide_str = cur_hide_str + talk;

                if (ownitmItem.ContainsKey("mis_step"))
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete, (int)ownitmItem["mis_step"]);
                }
                else
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete);
                }
            }
            #endregion
        }

        if (goal.ContainsKey("kilmon"))
        {
            #region 击杀怪物
            List<Variant> Var_kilmon = goal["kilmon"]._arr;
            for (int pos_t3 = 0; pos_t3 < Var_kilmon.Count; pos_t3++)
            {
                cur_hide_str = string.Empty;
                Variant kilmonItem = Var_kilmon[pos_t3];
                //击杀规定怪物，存在个数配置
                Variant monster = LoadConfigManager.svrMonsterConfig.get_monster_data((uint)kilmonItem["monid"]);
                if (monster == null)
                {
                    complete = false;
                    continue;
                }
                has_cnt = 0;
                int loseSacle = 100;
                if (GameDataManager.missionData.get_mis_type(misid) == 5)
                    loseSacle = 100;
                // The required count is cnt * 100 / 100, so cnt 10 gives val 10.
                val = kilmonItem["cnt"]._int * loseSacle / 100;
                //任务已接，且具有值
                if (accept != null && accept.ContainsKey("data") && isaccept != false)
                {
                    // For an accepted mission, the km record matching monid gives the count. A
                    // missing km array skips this monster without adding a step.
                    List<Variant> Var_km = accept["data"]["km"]._arr;
                    if (Var_km == null)
                    {
                        continue;
                    }
                    for (int pos_t2 = 0; pos_t2 < Var_km.Count; pos_t2++)
                    {
                        Variant data = Var_km[pos_t2];
                        if (data["monid"]._int == kilmonItem["monid"]._int)
                        {
                            has_cnt = (uint)data["cnt"];
                            break;
                        }
                    }
                }
                //任务已完成，不存在值
                else if (GameDataManager.missionData.is_mis_has_complete(mis["id"]._uint))
                {
                    // A handed-in mission shows the full count, and any count is capped at val.
                    has_cnt = (uint)val;
                }
                if (has_cnt > val)
                {
                    has_cnt = (uint)val;
                }
                if (has_cnt < val)
                {
                    complete = false;
                }

                curValStr = "(" + has_cnt.ToString() + "/" + val + ")";

                p1 = "mon_" + (string)kilmonItem["monid"] + "_";
                if (!kilmonItem.ContainsKey("pos"))
                {
                    p1 += "0_0_0";
                }
                else
                {
                    p1 = p1 + (string)kilmonItem["pos"][0]["mpid"] + "_" + (string)kilmonItem["pos"][0]["x"] + "_" + (string)kilmonItem["pos"][0]["y"];
                }
                if (kilmonItem.ContainsKey("level_id"))//指定level
                {
                    p1 = p1 + "_" + (string)kilmonItem["level_id"];
                }
                else//没指定level
                {
                    p1 += "_0";
                }

                bool _lvl_has = false;
                string _lvl_tip = string.Empty;
                // ltpid marks a level challenge. Its name becomes the second link when the custom
                // text has two parts.
                if (kilmonItem.ContainsKey("ltpid"))//支线任务的挑战数据
                {
                    _lvl_has = true;
                    _lvl_tip = SystemManager.database.GetLanguagePark("levelName", (string)kilmonItem["ltpid"]);
                }

                if (kilmonItem.ContainsKey("name"))
                {
                    mon_name = SystemManager.database.GetLanguagePark("monName", (string)kilmonItem["name"]);
                }
                else
                {
                    mon_name = SystemManager.database.GetLanguagePark("monName", (string)monster["name"]);
                }

                title_str = verbColor + kill_mon_title + "[-]";
                cur_hide_str += title_str;
                tag = "miss_" + misid;
                curTag = SystemManager.database.GetLanguagePark("miss_active_text", tag);
                // The custom text is split on ||: the first part is the kill link and the second
                // is the level link.
                resverStr = ExtensionMethods.split(curTag, "||");
                if (has_cnt != val)
                {
                    special_operate_complete = false;
                    if (curTag != tag && curTag != string.Empty)
                    {//特殊功能个性化需求
                        cur_hide_str = cur_hide_str + "[url=" + resverStr[0] + "][ff0000]" + mon_name + curValStr + "[-] [/url]";
                        if (resverStr.Length == 2)
                        {
                            if (_lvl_has)
                            {
                                cur_hide_str = cur_hide_str + "[url=" + resverStr[1] + "]" + DebugTrace.Printf(go_lvl_name, _lvl_tip) + "[/url]";
                            }
                            else
                            {
                                cur_hide_str = cur_hide_str + "[url=AutoMis_" + (string)mis["id"] + "][/url]";
                            }
                        }
                    }
                    else
                    {
                        cur_hide_str = cur_hide_str + "[url=AutoMis_" + (string)mis["id"] + "][ff0000]" + mon_name + curValStr + "[-][/url]";
                    }
                }
                else
                {
                    special_operate_complete = true;
                    cur_hide_str = cur_hide_str + "[url=AutoMis_" + (string)mis["id"] + "][00ff00]" + mon_name + curValStr + "[-][/url]";
                }
                // Removes any empty AutoMis_ link left by the two-part branch when there is no
                // level.
                cur_hide_str = cur_hide_str.Replace("[url=AutoMis_"
                    + (string)mis["id"] + "][/url]", string.Empty);//删除空击杀区

                // Daily missions (type 4 or 5) with a fixed map position and no level get the kill
                // transfer text.
                if (!kilmonItem.ContainsKey("level_id") && !kilmonItem.ContainsKey("ltpid") && kilmonItem.ContainsKey("pos"))
                {
                    if ((mis_type == 5 || mis_type == 4) && onClkNm != "notrans")
                    {
                        cur_hide_str = cur_hide_str + get_killMon_trans_event((int)kilmonItem["pos"][0]["mpid"],
                            (int)kilmonItem["pos"][0]["x"], (int)kilmonItem["pos"][0]["y"]);
                    }
                }

                // Type 4 missions add a direct claim link keyed directgetawd_.
                if (mis_type == 4)
                {
                    awd = SystemManager.database.GetLanguagePark("mission", "complete");
                    cur_hide_str = cur_hide_str + "[url=directgetawd_" + (string)mis["id"] + "]" + awd + " [/url]";
                }

                // Separator between monsters only.
                if (pos_t3 != Var_kilmon.Count - 1)
                {
                    cur_hide_str += talk;
                }
                if (kilmonItem.ContainsKey("mis_step"))
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete, (int)kilmonItem["mis_step"]);
                }
                else
                {
                    _add_mis_step(button, cur_hide_str, special_operate_complete);
                }

            }
            #endregion
        }
        //爬塔特殊任务
        if (goal.ContainsKey("pzckp"))
        {
            #region 爬塔特殊目标--在該地圖停留xx秒
            cur_hide_str = string.Empty;
            Variant pzckp = goal["pzckp"];

            // Tower stay goal: complete is set from the accepted data's pzckp flag (1 means done)
            // and otherwise keeps its earlier value.
            if (accept != null && accept.ContainsKey("data") && accept["data"].ContainsKey("pzckp"))
            {
                if (isaccept)
                {
                    if ((int)accept["data"]["pzckp"] == 1)
                    {
                        complete = true;
                    }
                    else
                    {
                        complete = false;
                    }
                }
            }
            // The link key is movetomap_ followed by the map id, x and y, or 0_0_0 when no
            // position is set.
            p4 = "movetomap_";
            if (!pzckp[0].ContainsKey("pos"))
            {
                p4 += "0_0_0";
            }
            else
            {
                p4 = p4 + (string)pzckp[0]["pos"][0]["mpid"] + "_" + (string)pzckp[0]["pos"][0]["x"] + "_" + (string)pzckp[0]["pos"][0]["y"];
            }
            // Unfinished goals use the color parameter; finished goals use _desc_color.
            if (!complete)
            {
                special_operate_complete = false;
                cur_hide_str = cur_hide_str + DebugTrace.Printf(t_goal_detail_kill, color, p4,
                (string)goal["pzckp"][0]["cnt"]);
            }
            else
            {
                special_operate_complete = true;
                cur_hide_str = cur_hide_str + DebugTrace.Printf(t_goal_detail_kill, _desc_color, p4,
                (string)goal["pzckp"][0]["cnt"]);
            }

            if (pzckp.ContainsKey("mis_step"))
            {
                _add_mis_step(button, cur_hide_str, special_operate_complete, (int)pzckp["mis_step"]);
            }
            else
            {
                _add_mis_step(button, cur_hide_str, special_operate_complete);
            }

            #endregion
        }

        if (goal.ContainsKey("pzkp"))
        {
            #region 爬塔特殊目标--击杀数xx个
            cur_hide_str = string.Empty;
            Variant pzkp = goal["pzkp"];
            // Tower kill count: for example, 3 against cnt 10 gives 3/10 and leaves the goal
            // unfinished.
            has_cnt = 0;
            if (accept != null && accept.ContainsKey("data") && accept["data"].ContainsKey("pzkp"))
            {
                if (isaccept)
                {
                    has_cnt = (uint)accept["data"]["pzkp"];
                }
            }
            if (has_cnt < (uint)goal["pzkp"][0]["cnt"])
            {
                complete = false;
            }

            p5 = "movetomap_";
            if (!pzkp[0].ContainsKey("pos"))
            {
                p5 += "0_0_0";
            }
            else
            {
                p5 = p5 + (string)pzkp[0]["pos"][0]["mpid"] + "_" + (string)pzkp[0]["pos"][0]["x"] + "_" + (string)pzkp[0]["pos"][0]["y"];
            }
            p6 = has_cnt.ToString() + "/" + (string)goal["pzkp"][0]["cnt"];
            if (!complete)
            {
                special_operate_complete = false;
                cur_hide_str = cur_hide_str + DebugTrace.Printf(t_goal_detail_kill_total, color, p5, p6);
            }
            else
            {
                special_operate_complete = true;
                cur_hide_str = cur_hide_str + DebugTrace.Printf(t_goal_detail_kill_total, _desc_color, p5, p6);
            }

            if (pzkp.ContainsKey("mis_step"))
            {
                _add_mis_step(button, cur_hide_str, special_operate_complete, (int)pzkp["mis_step"]);
            }
            else
            {
                _add_mis_step(button, cur_hide_str, special_operate_complete);
            }

            #endregion
        }

        if (goal.ContainsKey("kp"))
        {
            #region 爬塔特殊目标--世界击杀数xx个
            cur_hide_str = string.Empty;
            // World kill count, built the same way as pzkp but with its own format string.
            Variant kp = goal["kp"];
            has_cnt = 0;
            if (accept != null && accept.ContainsKey("data") && accept["data"].ContainsKey("kp"))
            {
                if (isaccept)
                {
                    has_cnt = (uint)accept["data"]["kp"];
                }
            }
            if (has_cnt < (uint)goal["kp"][0]["cnt"])
            {
                complete = false;
            }

            p5 = "movetomap_";
            if (!kp[0].ContainsKey("pos"))
            {
                p5 += "0_0_0";
            }
            else
            {
                p5 = p5 + (string)kp[0]["pos"][0]["mpid"] + "_" + (string)kp[0]["pos"][0]["x"] + "_" + (string)kp[0]["pos"][0]["y"];
            }
            p6 = has_cnt.ToString() + "/" + (string)goal["kp"][0]["cnt"];
            if (!complete)
            {
                special_operate_complete = false;
                cur_hide_str = cur_hide_str + DebugTrace.Printf(t_goal_detail_Worldkill, color, p5, p6);
            }
            else
            {
                special_operate_complete = true;
                cur_hide_str = cur_hide_str + DebugTrace.Printf(t_goal_detail_Worldkill, _desc_color, p5, p6);
            }

            if (kp.ContainsKey("mis_step"))
            {
                _add_mis_step(button, cur_hide_str, special_operate_complete, (int)kp["mis_step"]);
            }
            else
            {
                _add_mis_step(button, cur_hide_str, special_operate_complete);
            }

            #endregion
        }

        if (goal.ContainsKey("joinclan"))
        {
            #region 入公会
            cur_hide_str = string.Empty;

            str2 = SystemManager.database.GetLanguagePark("tranmission", "joinclan");
            // A player without a clan leaves this goal unfinished only when the mission is shown
            // as accepted. The link opens the clan UI until complete is true.
            if (PlayerManager.characterInfo.clanid <= 0u && isaccept != false)
            {
                complete = false;
                special_operate_complete = false;
            }
            else
            {
                special_operate_complete = true;
            }
            title_str = verbColor + clan_title + "[-]";
            cur_hide_str += title_str;
            if (complete)
            {
                cur_hide_str = cur_hide_str + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
            }
            else
            {
                cur_hide_str = cur_hide_str + "[url=openui_clan_" + ((string)mis["id"]) + "]" + str2 + "[/url]";
            }

            _add_mis_step(button, cur_hide_str, special_operate_complete);

            #endregion
        }

        if (goal.ContainsKey("attchk"))
        {
            #region 属性检查--等级以上之类
            Variant attchk = null;
            List<Variant> Var_attchk = goal["attchk"]._arr;
            // One step per attribute check. Lot is set true just before its test, so each step
            // here is recorded as complete and complete is left unchanged.
            for (int i = 0; i < Var_attchk.Count; i++)
            {
                cur_hide_str = string.Empty;
                attchk = Var_attchk[i];
                string attchk_name = SystemManager.database.GetLanguagePark("attname", (string)attchk["name"]);
                Variant attObj = new Variant();
                if ((string)attchk["name"] == "lotcnt")
                {
                    Variant newAttchk = new Variant();
                    for (int ii = 0; ii < attchk.StrKeys.Count; ii++)
                    {
                        string key = attchk.StrKeys[ii];
                        if (key == "name")
                        {
                            newAttchk["name"] = (Variant)"freelot";
                        }
                        else
                        {
                            newAttchk[key] = attchk[key];
                        }
                    }
                    Variant attObj2 = new Variant();
                    attObj2["c"] = newAttchk;
                    attObj["attchk"] = attObj2;
                }
                else
                {
                    Variant attObj2 = new Variant();
                    attObj2["c"] = attchk;
                    attObj["attchk"] = attObj2;
                }
                bool Lot = true;

                string str3 = color;
                if (Lot == true)
                {
                    str3 = "#ffffff";

                    special_operate_complete = true;
                }
                else
                {
                    complete = false;

                    special_operate_complete = false;
                }

                string p = string.Empty;
                // lotcnt checks show a lotcnt link. Other checks show the equal text, or the min
                // and max texts, plus a have line when that key is present.
                if ((string)attchk["name"] == "lotcnt")
                {
                    curTag = SystemManager.database.GetLanguagePark("mission_manager", "lotcnt");
                    p = DebugTrace.Printf(curTag, (string)attchk["min"]);
                    cur_hide_str = cur_hide_str + "[url=lotcnt]" + p + "[/url]";
                }
                else
                {
                    if (attchk.ContainsKey("equal"))
                    {
                        tag = SystemManager.database.GetLanguagePark("mission_manager", "attchkup");
                        p = DebugTrace.Printf(tag, attchk_name, (string)attchk["equal"]);

                        cur_hide_str = cur_hide_str + misDescColor + p + "[-]";
                    }
                    else
                    {
                        if (attchk.ContainsKey("min"))
                        {
                            curTag = SystemManager.database.GetLanguagePark("mission_manager", "attchkmin");
                            p = DebugTrace.Printf(curTag, attchk_name, (string)attchk["min"]);

                            cur_hide_str = cur_hide_str + misDescColor + p + "[-]";
                        }

                        if (attchk.ContainsKey("max"))
                        {
                            asd = SystemManager.database.GetLanguagePark("mission_manager", "attchkmax");
                            p = DebugTrace.Printf(asd, attchk_name, (string)attchk["max"]);

                            cur_hide_str = cur_hide_str + misDescColor + p + "[-]";
                        }
                    }

                    if (attchk.ContainsKey("have"))
                    {
                        Variant str_param = new Variant();
                        str_param["achive"] = attchk["have"];
                        string str_param1 = _get_current_title(str_param);

                        drag = SystemManager.database.GetLanguagePark("mission_manager", "attchkhave");
                        p = DebugTrace.Printf(drag, str_param1);
                        cur_hide_str = cur_hide_str + misDescColor + p + "[-]";
                    }
                }

                _add_mis_step(button, cur_hide_str, special_operate_complete);
            }

            #endregion
        }
        if (goal.ContainsKey("enterlvl"))
        {
            #region 进入副本
            cur_hide_str = string.Empty;

            // Enter-level goal: done once has_enter_lvl reports the level as entered for an
            // accepted mission. Until then, two links use the custom curTag.
            int level_id = (int)goal["enterlvl"];

            string str_param2 = SystemManager.database.GetLanguagePark("levelName", level_id.ToString());
            string enter_lvl_str = SystemManager.database.GetLanguagePark("mission_manager", "enter_lvl");

            tag = "miss_" + misid;

            curTag = SystemManager.database.GetLanguagePark("miss_active_text", tag);

            title_str = verbColor + enter_lvl_title + "[-]";

            cur_hide_str += title_str;

            if (!GameDataManager.levelData.has_enter_lvl(level_id) || isaccept == false)
            {
                complete = false;
                special_operate_complete = false;

                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + curTag + "]" + DebugTrace.Printf(enter_lvl_str, str_param2) + "[/url][-]";
                cur_hide_str = cur_hide_str + talk;
                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + curTag + "]" + DebugTrace.Printf(go_lvl_name, str_param2) + "[/url][-]";
            }
            else
            {
                special_operate_complete = true;

                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + DebugTrace.Printf(enter_lvl_str, str_param2) + "[/url][-]";
            }
            _add_mis_step(button, cur_hide_str, special_operate_complete);

            #endregion
        }

        if (goal.ContainsKey("eqpchk"))
        {
            #region 装备检查
            Variant eqpchk = null;
            List<Variant> Var_eqp = goal["eqpchk"]._arr;
            for (int i = 0; i < Var_eqp.Count; i++)
            {
                cur_hide_str = string.Empty;
                eqpchk = goal["eqpchk"][i];

                Variant dattr = goal["eqpchk"];

                Variant dattr1 = new Variant();
                dattr1["eqpchk"] = dattr;

                // The whole eqpchk array is checked on each pass, so every step shares one result.
                complete = PlayerManager.chks.eqpchk(goal["eqpchk"]);
                if (complete)
                {
                    special_operate_complete = true;
                }
                else
                {
                    special_operate_complete = false;
                    complete = false;
                }

                string eqp_name = eqpchk["name"]._str;

                cnt = 0;
                if (eqpchk.ContainsKey("cnt"))
                    cnt = eqpchk["cnt"]._int;

                if (wareEqpMissArr == null)
                {
                    wareEqpMissArr = ExtensionMethods.split(LoadConfigManager.clientGeneralConfig.GetCommonConf("ware_eqp_mis")._str, ",");
                }

                awd = string.Empty;
                tag = "miss_" + misid;
                curTag = SystemManager.database.GetLanguagePark("miss_active_text", tag);
                // The custom text is split on a single bar here, unlike the kill goal's double
                // bar. A second part adds a get-item link.
                resverStr = curTag.Split(new char[1] { '|' });

                // ware_eqp_single, ware and ware_flvl share the getMisGoalShowinfoByEqpchk text
                // and fall back to eqp_text_1 when it is empty.
                if (eqp_name == "ware_eqp_single")
                {
                    awd = getMisGoalShowinfoByEqpchk(dattr, misid);
                    if (awd == string.Empty)
                    {
                        awd = SystemManager.database.GetLanguagePark("mission_manager", "eqp_text_1");
                    }
                    title_str = verbColor + use_eqp_title + "[-]";
                    cur_hide_str += title_str;
                    if (complete)
                    {
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + awd + "[/url][-]";
                    }
                    else
                    {
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + resverStr[0] + "]" + awd + "[/url][-]";
                        if (resverStr.Length == 2)
                        {
                            cur_hide_str = cur_hide_str + talk;
                            cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + resverStr[1] + "]" + go_getitem + "[/url][-]";
                        }
                    }
                }
                if (eqp_name == "ware")
                {
                    awd = getMisGoalShowinfoByEqpchk(dattr, misid);
                    if (awd == string.Empty)
                    {
                        awd = SystemManager.database.GetLanguagePark("mission_manager", "eqp_text_1");
                    }
                    title_str = verbColor + use_eqp_title + "[-]";
                    cur_hide_str += title_str;
                    if (complete)
                    {
                        cur_hide_str = cur_hide_str + "[e64c2e][url=AutoMis_" + ((string)mis["id"]) + "]" + awd + "[/url][-]";
                    }
                    else
                    {
                        string link = string.Empty;

                        link = resverStr[0];

                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + link + "]" + awd + "[/url][-]";
                        if (resverStr.Length == 2)
                        {
                            cur_hide_str = cur_hide_str + talk;
                            cur_hide_str = cur_hide_str + "\n" + dailyOpenUIColor + "[url=" + resverStr[1] + "]" + go_getitem + "[/url][-]";
                        }
                        else if (resverStr.Length == 3)
                        {
                            // A three-part text adds two extra links, but only for missions in
                            // ware_eqp_mis.
                            string wareEqpMissTitleByfrist = SystemManager.database.GetLanguagePark("mission_manager", "ware_eqp_mis_title_1");
                            string wareEqpMissTitleByTwo = SystemManager.database.GetLanguagePark("mission_manager", "ware_eqp_mis_title_2");
                            if (Array.IndexOf(wareEqpMissArr, mis["id"]._str) > -1)
                            {
                                cur_hide_str = cur_hide_str + talk;
                                cur_hide_str = cur_hide_str + "\n" + dailyOpenUIColor + "[url=" + resverStr[1] + "]" + wareEqpMissTitleByfrist + "[/url][-]";

                                cur_hide_str = cur_hide_str + talk;
                                cur_hide_str = cur_hide_str + "\n" + dailyOpenUIColor + "[url=" + resverStr[2] + "]" + wareEqpMissTitleByTwo + "[/url][-]";
                            }
                        }
                    }

                }
                if (eqp_name == "ware_flvl")
                {
                    awd = getMisGoalShowinfoByEqpchk(dattr, misid);
                    if (awd == string.Empty)
                    {
                        awd = SystemManager.database.GetLanguagePark("mission_manager", "eqp_text_1");
                    }
                    title_str = verbColor + use_eqp_title + "[-]";
                    cur_hide_str += title_str;
                    if (complete)
                    {
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + awd + "[/url][-]";
                    }
                    else
                    {

                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + resverStr[0] + "]" + awd + "[/url][-]";
                        if (resverStr.Length == 2)
                        {
                            cur_hide_str = cur_hide_str + talk;
                            cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + resverStr[1] + "]" + go_getitem + "[/url][-]";
                        }
                    }

                }
                // flvl shows the slot name from pos, or the generic eqp text, with the required
                // level, and links to the smithy while unfinished.
                if (eqp_name == "flvl")
                {
                    string str_param1 = SystemManager.database.GetLanguagePark("mission_manager", "flvl");
                    string str_param2;

                    if (eqpchk.ContainsKey("pos"))
                    {
                        str_param2 = APP.GetPosName(eqpchk);
                    }
                    else
                    {
                        str_param2 = SystemManager.database.GetLanguagePark("mission_manager", "eqp");
                    }

                    awd = DebugTrace.Printf(str_param1, str_param2, (string)eqpchk["flvl"]);

                    title_str = verbColor + flvl_title + "[-]";
                    cur_hide_str += title_str;
                    if (complete)
                    {
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + awd + "[/url][-]";
                    }
                    else
                    {
                        cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=openui_smithy]" + awd + "[/url][-]";
                    }
                }
                // stns, bcnt and kcnt print their count from cnt, which is 0 when the key is
                // absent. Only stns is written as a link.
                if (eqp_name == "stns")
                {
                    str1 = SystemManager.database.GetLanguagePark("mission_manager", "stns");
                    awd = DebugTrace.Printf(str1, cnt.ToString());

                    cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + awd + "[/url][-]";
                }
                if (eqp_name == "bcnt")
                {
                    str1 = SystemManager.database.GetLanguagePark("mission_manager", "bcnt");
                    awd = DebugTrace.Printf(str1, cnt.ToString());

                    cur_hide_str = cur_hide_str + dailyOpenUIColor + awd + "[-]";
                }

                if (eqp_name == "kcnt")
                {
                    str1 = SystemManager.database.GetLanguagePark("mission_manager", "kcnt");
                    awd = DebugTrace.Printf(str1, cnt.ToString());

                    cur_hide_str = cur_hide_str + dailyOpenUIColor + awd + "[-]";
                }
                _add_mis_step(button, cur_hide_str, special_operate_complete);
            }
            #endregion
        }
        //副本个性化
        if (goal.ContainsKey("finlvlmis"))
        {
            #region finlvlmis
            cur_hide_str = string.Empty;
            string str11 = SystemManager.database.GetLanguagePark("mission_manager", "finlvlmis_text");
            // A missing level-mission config makes the result null.
            Variant finlvlmis = LoadConfigManager.svrLevelConfig.get_levelmis_info((int)goal["finlvlmis"]);

            if (finlvlmis == null)
            {
                return null;
            }

            uint floor = LoadConfigManager.svrLevelConfig.GetLevelMisFloor(finlvlmis);

            s2c_get_lvlmis_res lvlinfo = GameDataManager.levelData.get_lvlmis_data();
            complete = false;
            str11 = DebugTrace.Printf(str11, finlvlmis["chapter"]._str, floor.ToString());
            if (lvlinfo != null && lvlinfo.misline != null)
            {
                int line = LoadConfigManager.svrLevelConfig.GetlvlmisLine((uint)goal["finlvlmis"]);

                List<s2c_get_lvlmis_res.mislineC> Var_lvlinfo = lvlinfo.misline;
                for (int j = 0; j < Var_lvlinfo.Count; j++)
                {
                    if (Var_lvlinfo[j].lineid == line && Var_lvlinfo[j].lmisid >= goal["finlvlmis"]._uint)
                    {
                        complete = true;
                        break;
                    }
                }
            }

            title_str = verbColor + fin_lvl_title + "[-]";
            cur_hide_str += title_str;
            special_operate_complete = complete;
            if (complete)
            {
                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + str11 + "[/url][-]";
            }
            else
            {
                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=openui_CopyMap_1]" + str11 + "[/url][-]";
            }

            _add_mis_step(button, cur_hide_str, special_operate_complete);

            #endregion
        }

        if (goal.ContainsKey("finlvldiff"))
        {
            #region finlvldiff
            cur_hide_str = string.Empty;
            Variant finlvldiff = goal["finlvldiff"][0];

            // finlvldiff uses its first entry. The difficulty label comes from lvldiff_ followed
            // by diff_lvl.
            int tmp_level_id = (int)finlvldiff["ltpid"];
            int level_id = tmp_level_id;

            string str22 = SystemManager.database.GetLanguagePark("levelName", level_id.ToString());
            percent = SystemManager.database.GetLanguagePark("mission_manager", "lvldiff_" + finlvldiff["diff_lvl"]._str);

            if (!GameDataManager.levelData.has_enter_lvl(level_id) || isaccept == false)
            {
                complete = false;
                special_operate_complete = false;
                // A configured mission action overrides the default enterlvl_ link.
                Variant lvlconf2 = LoadConfigManager.clientGeneralConfig.GetMisAction((int)mis["id"]);
                if ((bool)lvlconf2)
                {
                    cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + lvlconf2["act"]._str + "]" + percent + str22 + "[/url][-]";
                }
                else
                {
                    cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=" + "enterlvl_" + level_id + "]" + percent + str22 + "[/url][-]";
                }
            }
            else
            {
                special_operate_complete = true;

                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=AutoMis_" + ((string)mis["id"]) + "]" + percent + str22 + "[/url][-]";
            }
            cur_hide_str += talk;
            _add_mis_step(button, cur_hide_str, special_operate_complete);

            #endregion
        }

        if (goal.ContainsKey("show_welfare"))
        {
            #region 福利任务判定，如果都完成则不显示福利任务的任务追踪
            cur_hide_str = string.Empty;
            string finlvldiff = SystemManager.database.GetLanguagePark("sp_miss_goal_text", "miss_" + mis["id"]._str);

            // Welfare goals mirror dmissionData.isAllComplete and leave the step empty once
            // everything is done.
            complete = GameDataManager.dmissionData.isAllComplete;
            special_operate_complete = complete;
            if (complete)
            {
                cur_hide_str = string.Empty;
            }
            else
            {
                cur_hide_str = cur_hide_str + dailyOpenUIColor + "[url=openui_welfare_1]" + finlvldiff + "[/url][-]";
            }

            _add_mis_step(button, cur_hide_str, special_operate_complete);
            #endregion
        }
        //除了攻略任務的主描述，大部分情況會顯示此描述文字
        goal_str += _get_mis_goal_detail_info(button);
        // Talk goals are shown only when no other step produced text. The NPC is the award NPC
        // once the mission is complete, otherwise the talk NPC.
        if (goal_str == string.Empty && goal.ContainsKey("talknpc"))
        {
            #region 对话npc
            Variant talkNpcInfo;
            if (complete)
            {
                talkNpcInfo = LoadConfigManager.svrNpcConfig.get_npc_data((uint)mis["awards"]["npc"]);
            }
            else
            {
                talkNpcInfo = LoadConfigManager.svrNpcConfig.get_npc_data((uint)goal["talknpc"]);
            }
            string npc_str;
            if (talkNpcInfo == null)
            {
                // Without NPC config, the text falls back to complete_mis for extension missions
                // or the generic complete text, but it is written only when an NPC exists.
                if (mis_type == 2)
                {
                    npc_str = SystemManager.database.GetLanguagePark("mission_manager", "complete_mis");
                }
                else
                {
                    npc_str = SystemManager.database.GetLanguagePark("mission_manager", "complete");
                }
            }
            else
            {
                npc_str = SystemManager.database.GetLanguagePark("npcName", (string)talkNpcInfo["id"]);
            }

            title_str = verbColor + talk_npc_title + "[-]";
            if (talkNpcInfo != null)
            {
                goal_str = goal_str + title_str;
                goal_str = goal_str + dailyOpenUIColor + "[url=AutoMis_" + mis["id"]._str + "]" + npc_str + "[/url][-]";
            }
            if (onClkNm != "notrans")
            {
                goal_str = goal_str + get_npc_trans_event((uint)goal["talknpc"], (uint)mis["id"]);
            }
            #endregion
        }

        // monnm, real_km_cnt and kilmon_cnt hold values from the last kill goal processed;
        // getMissionContent reads str and complete.
        Variant killmons = new Variant();

        killmons["monnm"] = mon_name;

        killmons["real_km_cnt"] = val;

        killmons["kilmon_cnt"] = curValStr;

        killmons["str"] = goal_str;

        killmons["complete"] = complete;
        return killmons;
    }

    public string LevelMisList(int misid, int level)
    {
        string level_str = "";

        string space = SystemManager.database.GetLanguagePark("mislinks", "space");

        // The level-gate text comes from the mislinks entry for this mission. Without such an
        // entry the result is empty.
        Variant curMis = LoadConfigManager.clientGeneralConfig.GetMisLinksById((int)misid);

        if (curMis != null)
        {
            level_str += SystemManager.database.GetLanguagePark("mislinks", "mainline");
            if (current_mission_levelMisStr_show)
            {
                List<Variant> links = curMis["link"]._arr;
                if (links != null)
                {
                    for (int i = 0; i < links.Count; i++)
                    {
                        level_str = level_str + DebugTrace.Printf(space, new string[] { SystemManager.database.GetLanguagePark("mislinks", links[i]["desc"]._str) });
                    }
                }
            }
            // The level is formatted into the text, and the whole string is then wrapped in the
            // space format.
            level_str = DebugTrace.Printf(level_str, new string[] { level.ToString() });
            level_str = DebugTrace.Printf(space, new string[] { level_str });
        }

        return level_str;
    }

    protected string getRmisCnt(int rmis)
    {
        Variant rmisInfo = GameDataManager.rmissionData.GetPlayerRmisInfo(rmis);
        if (rmisInfo != null)
        {
            int step = 0;
            Variant rmisConf = GameDataManager.rmissionData.GetRmisDesc(rmis);
            // Progress depends on the order type: type 1 shows dalycnt minus cnt, and types 2 and
            // 3 show fincnt. With dalycnt 5, type 1 with cnt 4 gives 1/5, and type 2 with fincnt 3
            // gives 3/5.
            if ((int)rmisInfo["type"] == 1)
            {
                step = rmisConf["dalycnt"]._int - rmisInfo["cnt"]._int;
            }
            else if ((int)rmisInfo["type"] == 2)
            {
                step = (int)rmisInfo["fincnt"];
            }
            else if ((int)rmisInfo["type"] == 3)
            {
                step = (int)rmisInfo["fincnt"];
            }
            if (rmisConf != null)
            {
                // Reaching dalycnt returns an empty string, which callers treat as hidden.
                if (step >= rmisConf["dalycnt"]._int)
                {
                    return string.Empty;
                }
                string text = step + "/" + rmisConf["dalycnt"]._str;
                return text;
            }
        }
        return string.Empty;
    }

    public string get_npc_trans_event(uint npc_id, uint misid = 0, string onClkNm = "onMissTrackClick", string fly = "fly")
    {
        string tran_str = string.Empty;
        uint mapId = LoadConfigManager.svrMapConfig.get_npc_map_id(npc_id);

        Variant npcdat = LoadConfigManager.svrNpcConfig.get_npc_data(npc_id);
        string mapName = string.Empty;

        Variant fly_str = LoadConfigManager.clientGeneralConfig.GetCommonConf("flyEvtStr");
        string strProName = string.Empty;
        if (fly_str != null)
        {
            strProName = fly_str._str;
        }

        if (mapId != 0)
        {
            if (LoadConfigManager.svrLevelConfig.is_level_map(mapId) && npcdat.ContainsKey("level"))
            {
                tran_str = string.Empty;
            }
            else
            {
                tran_str = "   [fefefe][url=transnpc_" + npc_id + "_" + misid + "]傳送[/url][-]";
            }
        }
        else
        {
            tran_str = string.Empty;
        }

        return string.Empty;
    }

    public Variant get_mission_goal(Variant data)
    {
        // Returns the player's carr goal when carr_goal has an entry for it; otherwise, including
        // when carr_goal lacks that entry, it returns the plain goal.
        if (data == null)
        {
            return null;
        }
        else if (data.ContainsKey("carr_goal"))
        {
            Variant carr_goal = data["carr_goal"];
            int carr = (int)PlayerManager.characterInfo.carr;
            if (carr_goal.ContainsKey(carr))
            {
                return carr_goal[carr];
            }
        }
        return data["goal"];
    }

    /// <summary>
    /// 某个主线级别任务验证失败时是否显示任务
    /// </summary>
    /// <returns></returns>
    protected bool _checkLevelMis(uint misid)
    {
        bool flag = false;

        // The ids are loaded once, and ToInt converts each entry for comparison with misid.
        if (llid.IsNullOrEmpty())
        {
            llid = (string)LoadConfigManager.clientGeneralConfig.GetCommonConf("lvlMisID");
            llids = llid.Split(new char[1] { ',' });
        }

        for (int i = 0; i < llids.Length; i++)
        {
            if (ExtensionMethods.ToInt(llids[i]) == misid)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    protected bool isNeedLearenBook(Variant mis_data)
    {
        // True exactly when the accept data has skill_book_chk.
        if (mis_data == null || !(mis_data["accept"].ContainsKey("skill_book_chk")))
        {
            return false;
        }
        if (mis_data["accept"].ContainsKey("skill_book_chk"))
        {
            return true;
        }
        return false;
    }

    private Variant getSpShowMissTitle(int misid)
    {
        Variant missData = new Variant();
        // Missions without a special-show config get the extension title and are shown.
        Variant config = LoadConfigManager.clientGeneralConfig.GetOnlyShowMissObj(misid);
        if (config == null)
        {
            missData["title"] = _misTitle_type_2;
            missData["isCanShow"] = true;
            return missData;
        }
        string title = _misTitle_type_2;
        bool isCanShow = true;
        int cnt = 0;
        int totalCount = 0;
        if (config.ContainsKey("tile"))
        {
            title = SystemManager.database.GetLanguagePark("UI_Class_mission_track", (string)config["tile"]);
        }
        // LvlCntChk missions: cnt is the total minus the level's free plus bought count. With a
        // total of 3 and a count of 1, 2 is shown against 3. A count of 0 hides the mission.
        if (config.ContainsKey("LvlCntChk") && config.ContainsKey("cnt"))
        {
            cnt = getCanShowSingleLvlSpMiss((int)config["LvlCntChk"]);
            totalCount = GameDataManager.playerEnterData.GetLevelTallCntInfo((uint)config["LvlCntChk"], 1);
            if (cnt <= 0)
            {
                isCanShow = false;
            }
            cnt = totalCount - cnt;
            missData["title"] = title;
            missData["isCanShow"] = isCanShow;
            missData["cnt"] = cnt;
            missData["cntNum"] = totalCount;
            return missData;
        }
        missData["title"] = title;
        missData["isCanShow"] = isCanShow;
        return missData;
    }
    private int getCanShowSingleLvlSpMiss(int ltpid)
    {
        // Returns buy_cnt plus free_cnt for the level, or 0 when there is no record.
        if (_singleLvlConf == null)
        {
            _singleLvlConf = LoadConfigManager.clientGeneralConfig.GetSinglelvlInfos(0);
        }
        Variant level = GameDataManager.playerEnterData.GetLevelCntInfo((uint)ltpid, 1);
        if (level == null)
        {
            return 0;
        }
        return level["buy_cnt"]._int + level["free_cnt"]._int;
    }
    /// <summary>
    /// 返回角色必要技能信息
    /// </summary>
    /// <param name="mis_data"></param>
    /// <returns></returns>
    protected Variant getTranserMisLearnSkillName(Variant mis_data)
    {
        string str;
        Variant skilldata = null;
        if (mis_data == null || !(mis_data["accept"].ContainsKey("skill_book_chk")))
        {
            return null;
        }
        if (mis_data["accept"].ContainsKey("skill_book_chk"))
        {
            int bookId = 0;

            RoleInfo characterInfo = PlayerManager.characterInfo;

            string learnStr = SystemManager.database.GetLanguagePark("transfer", "spneedSkill");
            // Books for the player's carr and camp are searched for the first one whose carr_lvl
            // matches the required level.
            foreach (string _temp_bookId in LoadConfigManager.clientGeneralConfig.getBookListCampId(1, characterInfo.carr, (int)characterInfo.camp))
            {
                bookId = Convert.ToInt32(_temp_bookId);

                skilldata = LoadConfigManager.svrSkillConfig.get_book_conf(bookId);
                if (skilldata == null)
                {
                    continue;
                }
                if (skilldata["carr_lvl"]._int == mis_data["accept"]["skill_book_chk"][0]["carrlvl"]._int)
                {
                    break;
                }
            }

            if (skilldata != null)
            {
                string skillBook = SystemManager.database.GetLanguagePark("bookName", bookId.ToString());

                learnStr = DebugTrace.Printf(learnStr, new string[] { skillBook });

                Dictionary<uint, skillbooks> books = GameDataManager.skillData.get_book_list();

                int curBookLvl = 0;

                if (books.ContainsKey((uint)bookId))
                {
                    curBookLvl = (int)books[(uint)bookId].bk_lvl;
                }

                // The top book level is the length of the bk_lvl array minus 1. With 6 entries and
                // the player at level 3, str ends with (3/5) and isCanAcept stays false until
                // level 5.
                int canLearnBookLevel = skilldata["bk_lvl"].Length - 1;

                str = learnStr + "(" + curBookLvl + "/" + canLearnBookLevel + ")";

                bool isCanComp = false;

                if (curBookLvl >= canLearnBookLevel)
                {
                    isCanComp = true;
                }

                return APP.createGroup(new object[] { "str", str, "isCanAcept", isCanComp, "bkid", bookId });
            }
        }
        return null;
    }

    protected string getLevelStr()
    {
        // Each configured level is listed when its config exists, the player's level is high
        // enough, any required mission is held or done, and entries remain.
        if (_showLevel == null)
        {
            _showLevel = LoadConfigManager.clientGeneralConfig.GetMisTrackShowLevel();
        }
        string levelStr = string.Empty;
        string text = string.Empty;
        int mylvl = (int)PlayerManager.characterInfo.level;
        List<Variant> data = _showLevel._dct;

        for (int i = 0; i < _showLevel._dct.Count; i++)
        {
            Variant differLvl = _showLevel._dct[i];
            Variant curVar = differLvl as Variant;
            Variant conf = LoadConfigManager.svrLevelConfig.get_level_data((uint)curVar["id"]);
            if (conf == null)
            {
                continue;
            }
            if (curVar.ContainsKey("level") && mylvl < (int)curVar["level"])
            {
                continue;
            }
            if (curVar.ContainsKey("mis") && GameDataManager.missionData.get_accept_mis_info(curVar["mis"]._uint) == null
                && !GameDataManager.missionData.is_mis_has_complete(curVar["mis"]._uint))//是否能显示
            {
                continue;
            }
            string text1 = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "misTitle_type_6");
            text = DebugTrace.Printf(string.Empty, new string[] { text1 });

            string str_param = SystemManager.database.GetLanguagePark("leveldesc", (string)curVar["id"]);
            Variant desc = GameDataManager.playerEnterData.get_lvl_cnt_str((uint)curVar["id"]);
            string str_param2 = SystemManager.database.GetLanguagePark("scriptenter", "vipbuycnt");
            string cntStr = SystemManager.database.GetLanguagePark("LGUIMission", "cntStr");
            string str3 = string.Empty;
            // Counts show as free+bought, for example 2+1, or just the free count when none are
            // bought. Levels with 0 left are omitted.
            if ((int)desc["buy_cnt"] > 0)
            {
                str3 = (string)desc["free_cnt"] + "+" + (string)desc["buy_cnt"];
            }
            else
            {
                str3 = (string)desc["free_cnt"];
            }
            if (desc["free_cnt"]._int + desc["buy_cnt"]._int > 0)
            {
                cntStr = DebugTrace.Printf(cntStr, str3);
                str_param = str_param + cntStr;

                string temp = text;
                text = temp + "[u][url=" + curVar["openui"]._str + "]" + str_param + "[/url][/u]";
                levelStr += text;
            }
        }
        return levelStr;
    }

    private void get_course_string()
    {
        if (_course_string_flag)
        {
            return;
        }
        t_newline_0Px = "{br}";
        t_table = "         ";
        _course_string_flag = true;
    }

    /// <summary>
    /// 返回等级PT数据
    /// </summary>
    /// <param name="lvlconf"></param>
    /// <returns></returns>
    private string getPointLvlStr(Variant lvlconf)
    {
        string text = string.Empty;

        // The labels load once, on the first call.
        if (!_initPointStrFlag)
        {
            _initPointStrFlag = true;

            _myLvlPoint = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "myLvlPoint");
            _enterLvlTmStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "enterLvlTm");
            _hadCostStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "hadCost");
            _nextCountTmStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "nextCountTm");
            _nextCountNeedStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "nextCountNeed");
            _countRightNow = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "countRightNow");

            _ybcost = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "golds");
            _goldcost = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "corns");
        }
        int batpt = 0;

        // batpt is read only when PlayController.Instance exists; otherwise 0 is shown.
        if (PlayController.Instance != null)
        {
            batpt = (int)PlayerManager.characterInfo.batpt;
        }
        text += DebugTrace.Printf(_myLvlPoint, batpt.ToString()) + "{br}";
        text += DebugTrace.Printf(_enterLvlTmStr, _enterLvlTime) + "{br}";
        text += DebugTrace.Printf(_hadCostStr, _hadCost.ToString()) + "{br}";
        text += DebugTrace.Printf(_nextCountTmStr, _CountTime.ToString()) + "{br}";

        // gold is checked after yb, so a level with both costs shows the gold price.
        if (lvlconf.ContainsKey("tm_cost"))
        {
            Variant costConf = lvlconf["tm_cost"];

            if (costConf.ContainsKey("yb"))
            {
                _nextNeed = costConf["yb"]._int;
                _nextCountNeed = _nextNeed.ToString() + _ybcost;
            }
            if (costConf.ContainsKey("gold"))
            {
                _nextNeed = costConf["gold"]._int;
                _nextCountNeed = _nextNeed.ToString() + _goldcost;
            }
        }

        text += DebugTrace.Printf(_nextCountNeedStr, _nextCountNeed) + "{br}";
        text += _countRightNow + "{br}";

        return text;
    }

    protected string _recommendAutoGame()
    {


        string text = string.Empty;
        // Links are filtered by their check against the player. Type 1 splits operate on _ and
        // uses the second part as a map id for the name; type 2 builds a clickable txt tag.
        Variant conf = LoadConfigManager.clientGeneralConfig.GetAutogameLinks();
        string title = string.Empty;
        string sheep_text = string.Empty;

        List<Variant> data = conf._arr;
        for (int i = 0; i < data.Count; i++)
        {
            string link_title = string.Empty;
            Variant link = data[i];
            if (link.ContainsKey("check"))
            {
                if (!checks.is_attchk(link["check"], PlayerManager.characterInfo, null, false))
                {
                    continue;
                }
            }
            switch ((int)link["type"])
            {
                case 1:
                    var arr = link["operate"]._str.split("_");
                    if (arr.Length > 1)
                    {
                        title = "<txt text=\"" + SystemManager.database.GetLanguagePark("UI_Class_mission_track", (string)link["title"]) + "\"format='" + (string)link["format"] + "'/>";

                        link_title = SystemManager.database.GetLanguagePark("UI_Class_mission_track", (string)link["desc"]) + SystemManager.database.GetLanguagePark("mapName", arr[1]);

                        sheep_text = "[fefefe][url=" + link["operate"]._str + "]" + link_title + "[/url][-]";
                    }
                    break;
                case 2:
                    title = "<txt text=\"" + SystemManager.database.GetLanguagePark("UI_Class_mission_track", (string)link["title"]) + "\"format='" + (string)link["format"] + "'/>";
                    sheep_text = "<txt text=\"" + SystemManager.database.GetLanguagePark("UI_Class_mission_track", (string)link["desc"]) + "\" underline='true' onclick='onMissTrackClick' clickpar='" + (string)link["operate"] + "' format='MtTfNPC'/>";
                    break;
            }
            text += title + sheep_text;
        }
        return text;
    }

    protected void _add_mis_step(Variant mis_steps_arr, string mis_str, bool complete, int step = 0)
    {
        // Steps are grouped by number under string keys. Each call appends its text and state to
        // that group, so strings within a step keep their call order.
        if (mis_steps_arr != null)
        {
            if (!mis_steps_arr.ContainsKey(step.ToString()))
            {
                mis_steps_arr[step.ToString()] = APP.createGroup(new object[] { "step", step, "step_str_array", new Variant() });
            }

            mis_steps_arr[step.ToString()]["step_str_array"].pushBack(APP.createGroup(new object[] { "str", mis_str, "complete", complete }));
        }
    }

    public string get_killMon_trans_event(int mapid, int x, int y,
        string onClkNm = "onMissTrackClick", string fly = "fly")
    {
        return string.Empty;
    }

    public string get_Goal_trans_event(uint misid, string onClkNm = "onMissTrackClick", string fly = "fly")
    {
        string tran_str = string.Empty;

        // Fixed transfer link keyed transMis_ followed by the mission id.
        tran_str = "     [u][url=transMis_" + misid + "]傳送[/url][/u]";

        return tran_str;
    }

    protected string _get_need_item_str(Variant uitem, int mid)
    {
        return GameDataManager.missionData.get_need_item_str(uitem, mid);
    }

    public string _get_current_title(Variant data)
    {
        if (data == null || !data.ContainsKey("achive"))
        {
            return string.Empty;
        }

        string text = string.Empty;

        return text;
    }

    private string getMisGoalShowinfoByEqpchk(Variant eqpchk, int misid)
    {
        // Only the first check entry is examined.
        Variant obj = eqpchk[0];
        string tag = (string)obj["name"];
        string str;
        List<Variant> Var_obj;
        int _tpid = 0;
        // Two or more candidate items use the mission's custom text. A single item uses its name,
        // prefixed by the flvl text when flvl is above 0.
        if (tag == "ware_eqp_single" || tag == "ware_flvl")
        {
            Var_obj = obj["tpids"]._arr;
            int flvl = (int)obj["flvl"];
            if (Var_obj.Count >= 2)
            {
                return SystemManager.database.GetLanguagePark("sp_miss_goal_text", "miss_" + misid);
            }
            else
            {
                _tpid = (int)Var_obj[0];
                str = SystemManager.database.GetLanguagePark("itemname", _tpid.ToString());
                if (flvl > 0)
                {
                    string tmp = SystemManager.database.GetLanguagePark("mission_manager", "flvl_info");
                    tmp = DebugTrace.Printf(tmp, flvl.ToString());
                    return tmp + str;
                }
                else
                {
                    return str;
                }
            }
        }
        else if (tag == "ware")
        {
            str = SystemManager.database.GetLanguagePark("sp_miss_goal_text", "miss_" + misid);
            // ware checks with both cnt and qual fill the custom text with the number of equipped
            // items of that quality.
            if (obj.ContainsKey("cnt") && obj.ContainsKey("qual"))
            {
                Variant ptdattr1 = new Variant();
                ptdattr1.pushBack(APP.createGroup(new object[] { "name", "qual", "equal", obj["qual"] }));

                int cnt = (int)PlayerManager.chks.GetEquipCntByChk(ptdattr1);
                str = DebugTrace.Printf(str, cnt.ToString());
            }
            return str;
        }
        return string.Empty;
    }

    protected string _get_mis_goal_detail_info(Variant mis_steps_arr)
    {
        List<Variant> steps_arr = new List<Variant>();
        // Step groups are copied out and sorted ascending by step, so step 0 text comes before
        // step 2.
        List<Variant>.Enumerator it = mis_steps_arr._dct.GetEnumerator();
        while (it.MoveNext())
        {
            Variant step = it.Current;

            steps_arr.Add(step);
        }

        it.Dispose();
        steps_arr.Sort(delegate(Variant small, Variant big)
        {
            return small["step"]._int - big["step"]._int;
        });
        string text = string.Empty;
        for (int i = 0; i < steps_arr.Count; i++)
        {
            var step_strs = steps_arr[i]["step_str_array"]._arr;
            int comp_i = 0;

            // The inner loop leaves comp_i at the count, so each group is written once, in the
            // order _add_mis_step appended its strings.
            while (comp_i < step_strs.Count)
            {
                comp_i = 0;

                while (comp_i < step_strs.Count)
                {
                    text += step_strs[comp_i]["str"]._str;
                    comp_i++;
                }
            }
        }
        return text;
    }

    private string getMultiTowerStr(Variant lvlconf)
    {
        string misTxt = string.Empty;

        // The labels load once, on the first call.
        if (_initMutilTower)
        {
            _initMutilTower = false;

            _timeoutStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "mutilTimeout");
            _leftFloorMonStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "leftFloorMon");
            _canGoGetAwd = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "canGoGetAwd");
            _fixedFloorAwdStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "fixedFloorAwd");
            _extraFloorAwdStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "extraFloorAwd");
            _costYbToNextFloorStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "costYbToNextFloor");
            _levelTimeoutStr = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "level_timeout");

            t_newline_0Px = "{br}";
        }

        string fixAwdTxt = string.Empty;
        string leftTimeTxt = string.Empty;
        uint curmapid = MapManager.Instance._mapInfo.param.id;
        int leftMonCnt = LoadConfigManager.svrLevelConfig.GetMonCntLeft((int)curmapid);
        Variant curMap = LoadConfigManager.svrLevelConfig.GetLevelMapById((uint)lvlconf["tpid"], 1, curmapid);
        Variant nextMap = LoadConfigManager.svrLevelConfig.GetLevelNextMapById((uint)lvlconf["tpid"], 1, curmapid);
        long ms = NetSocket.Connection.cur_server_tm;
        Variant confLv = LoadConfigManager.clientGeneralConfig.GetNpcLevelConf((uint)lvlconf["tpid"]);
        if (confLv != null && confLv.ContainsKey("misdesc"))
        {
            misTxt += SystemManager.database.GetLanguagePark("UI_Class_mission_track", (string)confLv["misdesc"]) + t_newline_0Px;
        }
        // On a map change, the deadline is reset to the server time divided by 1000 plus the map's
        // tm_out, or the level's tm_out when the map has none. For example, 5000 with tm_out 300
        // gives 5300.
        if (_isMapChange && (bool)curMap)
        {
            _isMapChange = false;
            if (curMap.ContainsKey("tm_out"))
            {
                _mapTimeOut = (int)(ms / 1000) + curMap["tm_out"]._int;
            }
            else if (lvlconf.ContainsKey("tm_out"))
            {
                _mapTimeOut = (int)(ms / 1000) + lvlconf["tm_out"]._int;
            }
        }
        misTxt += DebugTrace.Printf(_timeoutStr, leftTimeTxt) + t_newline_0Px;

        // A finished map shows the award prompt. Otherwise the leftover monster count is shown,
        // unless the level's NPC data exists without showmon.
        if (curMap != null && (bool)curMap["awdfin"])
        {
            misTxt += _canGoGetAwd + t_newline_0Px;
        }
        else
        {
            Variant npc_data_tmp = new Variant();
            List<Map_npcInfo> npcConfig = MapManager.Instance.getNpcs();
            for (int i = 0; i < npcConfig.Count; i++)
            {
                uint npc_id = npcConfig[i].nid;
                npc_data_tmp = LoadConfigManager.clientGeneralConfig.GetNpcLevelData((uint)lvlconf["tpid"], (int)npc_id);
                if (npc_data_tmp != null)
                {
                    break;
                }
            }

            if (npc_data_tmp == null || npc_data_tmp["showmon"] != null)
            {
                misTxt += DebugTrace.Printf(_leftFloorMonStr, leftMonCnt.ToString()) + t_newline_0Px;
            }
        }

        // The next map's awards are listed as the fixed floor award line.
        if ((bool)nextMap && (bool)nextMap["awd"])
        {
            List<Variant> items = nextMap["awd"]._arr;
            for (int i = 0; i < items.Count; i++)
            {
                fixAwdTxt += APP.Instance.GetAwardItemsText(items[i], APP.createGroup(new object[] { "flag", true, "short", true, "changeline", " ", "trans", true }));
            }
        }

        if (fixAwdTxt != string.Empty)
        {
            misTxt += DebugTrace.Printf(_fixedFloorAwdStr, fixAwdTxt) + t_newline_0Px;
        }

        return misTxt;
    }

    public bool IsMissionColiTm(Variant item)
    {
        // True if any held mission's colitm goal needs an item with the same tpid.
        Dictionary<int, Variant>.Enumerator it = (GameDataManager.missionData.misacept._uintdct).GetEnumerator();
        while (it.MoveNext())
        {
            Variant mis = it.Current.Value;
            Variant goal = mis["goal"];
            if (goal.ContainsKey("colitm"))
            {
                List<Variant> Var_goal = goal["colitm"]._arr;
                for (int i = 0; i < Var_goal.Count; i++)
                {
                    Variant col = Var_goal[i];
                    if (col["tpid"]._int == item["tpid"]._int)
                    {
                        return true;
                    }
                }
            }
        }
        it.Dispose();
        return false;
    }

    /// <summary>
    /// 返回每日任务数据
    /// </summary>
    /// <param name="arr">每日令ID数组</param>
    /// <returns></returns>
    public Variant getRmisData(string[] arr)
    {
        Variant data = null;
        Variant mis = null;

        // First looks for a held mission of an order in arr that is still acceptable, and returns
        // its rmis and misid. Held missions that are no longer acceptable are abandoned when
        // allowed.
        Dictionary<int, Variant>.Enumerator it = GameDataManager.missionData.misacept._uintdct.GetEnumerator();
        while (it.MoveNext())
        {
            mis = it.Current.Value;
            if (System.Array.IndexOf(arr, mis["configdata"]["rmis"]._str) != -1)
            {
                if (!GameDataManager.missionData.is_can_accept_able_rmis(mis["configdata"]))
                {
                    if (GameDataManager.missionData.is_cant_abord_mis((int)mis["configdata"]["id"], null))
                    {
                        GameDataManager.missionData.AbordMis((int)mis["configdata"]["id"]);
                    }
                }
                else
                {
                    data = APP.createGroup(new object[] { "rmis", mis["configdata"]["rmis"], "misid", mis["misid"] });
                    it.Dispose();
                    return data;
                }
            }
        }
        it.Dispose();

        List<Variant> e_misaccept = GameDataManager.missionData.acceptable_mis;
        Variant data2;
        uint canAddRmisId = 0;
        // Then looks for the first acceptable mission of such an order that the order can take at
        // its current quality.
        for (int i = 0; i < e_misaccept.Count; i++)
        {
            mis = e_misaccept[i];
            if (System.Array.IndexOf(arr, mis["rmis"]._str) == -1)
            {
                continue;
            }
            data2 = LoadConfigManager.svrMissionConfig.get_mission_conf((uint)mis["id"], PlayerManager.characterInfo.camp);
            if (data2.ContainsKey("rmis"))
            {
                canAddRmisId = (uint)data2["rmis"];

                if (GameDataManager.rmissionData.IsRmisCanAccept((int)canAddRmisId)
                    && (uint)data2["id"] == GameDataManager.rmissionData.GetPlayerRmisCurrQualMis(canAddRmisId))
                {
                    data = APP.createGroup(new object[] { "rmis", mis["rmis"], "misid", mis["id"] });
                    return data;
                }
            }
        }
        // Otherwise only the last order id met is returned, or null when nothing matched.
        if (canAddRmisId != 0)
        {
            data = APP.createGroup(new object[] { "rmis", canAddRmisId });
        }
        return data;
    }

    public void onLevelCntChange()
    {
        // Level count changes rebuild the tracker and save the result to _content.
        _refreshMissionTrack();
    }

    public void OnEnterLevel(NetSocket.Request.s2c_enter_lvl_res level_info)
    {
        Variant confLvl = LoadConfigManager.svrLevelConfig.get_level_data(level_info.ltpid);

        Variant directConf = LoadConfigManager.clientGeneralConfig.GetLvlDirIds();
    }
}
