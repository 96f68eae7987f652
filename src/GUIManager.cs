/*
 * Keeps one GUIManager alive across scene loads and publishes it through a static reference set in
 * Awake, so any code can reach the game's UI pads without searching the scene. Pads are wired as
 * Inspector fields and read through static properties that return null while no manager exists.
 * OpenWindow maps an open_window_type value to a pad's ShowPad call, GetPanelByEnum maps the same
 * enum to a pad's GameObject, and GetPanelObj does the same for a fixed set of string names. The
 * three tables are kept by hand, so a type can be handled in one and absent from another, and a
 * few types resolve to different pads in each. Helpers also find preloaded atlases for sprite
 * icons, toggle overhead names, and decide whether a named game system is unlocked from player
 * level, mission progress and server age.
 */
using UnityEngine;
using System;

/// <summary>
/// ui全局管理类，持有各个界面的引用，并按界面类型或界面名打开、关闭和获取界面
/// </summary>
public class GUIManager : MonoBehaviour
{

    #region  public windows
    public TitleShow titleShow;
    /// <summary>
    /// 全局射线，用来获取游戏3d空间下的ui界面点击事件
    /// </summary>
    public Camera uicamera;
    /// <summary>
    /// Public fields like this one are serialized by Unity just like the [SerializeField] private
    /// ones below, so they are normally assigned in the Inspector; this file never assigns them,
    /// and one left unassigned stays null.
    /// </summary>
    public Pad_SevenDays _sevenDays;

    /// <summary>
    /// Distinct from the private _NewServerActivePanel field of the same type. OpenWindow shows
    /// this one for both NewServerActivePanel and FirstRechargePanel, while GetPanelByEnum and
    /// GetPanelObj return _NewServerActivePanel's object, so the two can point at different pads if
    /// wired differently.
    /// </summary>
    public Pad_NewServerActive _NewServerActive;

    public Pad_Tutorial _TutorialPad;

    public Pad_cutscene _cutscenepad;

    public Pad_BlackTalk _BlackTalkPad;

    public Pad_Transfer _TranferPad;
    #endregion

    #region gui panels
    /// <summary>
    /// The private pads in this region are filled only through the Inspector; no code here assigns
    /// them, and each is read through a static property of matching name further down.
    /// </summary>
    [SerializeField]
    Pad_GetTreasure _GetTreasure;
    [SerializeField]
    PadBase _Demo1Panel;
    /// <summary>
    /// 登陆后的界面
    /// </summary>
    [SerializeField]
    Pad_MainGUI _MainGUIPanel;

    /// <summary>
    /// 特效管理
    /// </summary>
    [SerializeField]
    EffectManager _effectManager;

    /// <summary>
    /// 聊天界面
    /// </summary>
    [SerializeField]
    ChatRoom _chattingroomPanel;
    /// <summary>
    /// 背包界面
    /// </summary>
    [SerializeField]
    BagPad _BagPanel;
    /// <summary>
    /// 技能界面
    /// </summary>
    [SerializeField]
    PlayerSkills _SkillPanel;
    /// <summary>
    /// 装备打造界面
    /// </summary>
    [SerializeField]
    ForgePanel _ForgePanel;
    /// <summary>
    /// 交易所界面
    /// </summary>
    [SerializeField]
    PlayerShopPanel _PlayerShopPanel;
    /// <summary>
    /// 合成界面
    /// </summary>
    [SerializeField]
    ComposePanel _ComposePanel;

    /// <summary>
    /// 改名界面
    /// </summary>
    [SerializeField]
    Pad_changeName _ChangeNamePanel;
    /// <summary>
    /// 系统界面
    /// </summary>
    [SerializeField]
    pad_system _SystemPanel;

    /// <summary>
    /// 武勋界面
    /// </summary>
    [SerializeField]
    pad_Wuxun _WuxunPanel;
    /// <summary>
    /// npc信息
    /// </summary>
    [SerializeField]
    pad_npc _npcPanel;
    /// <summary>
    /// 大地图
    /// </summary>
    [SerializeField]
    mapPanel _mapPanel;
    /// <summary>
    /// 活动大厅
    /// </summary>
    [SerializeField]
    ActivityHall _ActivityHallPanel;
    /// <summary>
    /// 脚本进入中的东东
    /// </summary>
    [SerializeField]
    GUIScriptEnter _scriptEnter;

    /// <summary>
    /// 坐骑坐骑坐骑...
    /// </summary>
    [SerializeField]
    Pad_Cloak _padCloak;
    /// <summary>
    /// 新手礼包
    /// </summary>
    [SerializeField]
    Pad_GiftBag _padGiftBad;
    /// <summary>
    /// 商城界面
    /// </summary>
    [SerializeField]
    OnlineShop _padShop;

    /// <summary>
    /// 头顶显示
    /// </summary>
    [SerializeField]
    HeadsDisplay m_headsDisplay;

    /// <summary>
    /// 防沉迷界面
    /// </summary>
    [SerializeField]
    pad_fcm _FcmPanel;

    /// <summary>
    /// 帮会界面
    /// </summary>
    [SerializeField]
    ClanPanel _ClanPanel;

    /// <summary>
    /// 个人介绍界面
    /// </summary>
    [SerializeField]
    RoleInfoScript _RoleInfoPanel;
    /// <summary>
    /// 地图传送界面
    /// </summary>
    [SerializeField]
    Pad_CopyMap _pad_CopyMap;

    /// <summary>
    /// 组队界面
    /// </summary>
    [SerializeField]
    TeamScript _TeamPanel;

    /// <summary>
    /// 组队确认界面
    /// </summary>
    [SerializeField]
    Pad_TeamConfirm _TeamConfirm;

    /// <summary>
    ///  任务界面
    /// </summary>
    [SerializeField]
    TaskPanel _TaskPanel;
    /// <summary>
    /// 邮件界面
    /// </summary>
    [SerializeField]
    mailPanel _mailPanel;
    /// <summary>
    /// 好友界面
    /// </summary>
    [SerializeField]
    FriendPanel _friendPanel;
    /// <summary>
    /// 排行界面
    /// </summary>
    [SerializeField]
    pad_rank _padRank;

    /// <summary>
    /// 巡守界面
    /// </summary>
    [SerializeField]
    XunshouScript _padXunshou;

    /// <summary>
    /// 开服活动界面
    /// </summary>
    [SerializeField]
    LotteryPanel _LotteryPanel;
    /// <summary>
    /// 交易界面
    /// </summary>
    [SerializeField]
    Pad_Trade _TradPanel;

    /// <summary>
    /// 新服活动界面
    /// </summary>
    [SerializeField]
    Pad_NewServerActive _NewServerActivePanel;
    /// <summary>
    /// VIP界面
    /// </summary>
    [SerializeField]
    Pad_Vip _VipPanel;
    /// <summary>
    /// 首充大礼
    /// </summary>
    [SerializeField]
    FirstRecharge _FirstRechargePanel;
    /// <summary>
    /// 副本提示界面
    /// </summary>
    [SerializeField]
    CopyGuidePanel _CopyGuidePanel;
    /// <summary>
    /// 副本结束界面
    /// </summary>
    [SerializeField]
    CopyEndPanel _CopyEndPanel;
    /// <summary>
    /// 幻化界面
    /// </summary>
    [SerializeField]
    CloakConvert _CloakConvertPanel;
    /// <summary>
    /// 阵营选择界面
    /// </summary>
    [SerializeField]
    Pad_ChoseCamp _ChoseCampPanel;
    /// <summary>
    /// 体验场
    /// </summary>
    [SerializeField]
    UIExperienceTip _ExperiencePanel;
    /// <summary>
    /// boss查看界面
    /// </summary>
    [SerializeField]
    Pad_BossInfo _bossinfo;
    /// <summary>
    /// 九天问道界面
    /// </summary>
    [SerializeField]
    Pad_TaijiPan _taijiPan;

    /// <summary>
    /// 跨服活动界面
    /// </summary>
    [SerializeField]
    Pad_CrossServiceHall _crossServiceHall;

    /// <summary>
    /// 获得物品成功界面
    /// </summary>
    [SerializeField]
    GetItmSuccess _getItmSuccessPanel;
    /// <summary>
    /// 变强界面
    /// </summary>
    [SerializeField]
    Pad_GetStronger _Pad_GetStronger;

   /// <summary>
   /// Reached only through the QAPad accessor; it has no case in OpenWindow, GetPanelByEnum or
   /// GetPanelObj.
   /// </summary>
   [SerializeField]
   Pad_QA _qapad;

    /// <summary>
    /// Reached through PadPlayCraps and the PlayCrapsPanel cases of OpenWindow and GetPanelByEnum.
    /// </summary>
    [SerializeField]
    PlayCrapsPanel _padPlayCraps;

    [SerializeField]
    PadSceneName _padscenename;

    /// <summary>
    /// The four pads from here to the end of the region are reached only through their static
    /// accessors, apart from _marryPanel, which also has MarryPanel cases in OpenWindow and
    /// GetPanelByEnum.
    /// </summary>
    [SerializeField]
    Pad_Sheild _padSheild;
    [SerializeField]
    Pad_Marry _marryPanel;
    [SerializeField]
    Pad_FestivalActive _festivalPanel;
    [SerializeField]
    Pad_CbAcitve _CbActPanel;

    #endregion

    #region private methods
    /// <summary>
    /// 管理类的实例
    /// </summary>
    private static GUIManager s_instacne = null;

    /// <summary>
    /// 判断是否打开了新服活动界面
    /// </summary>
    public static bool OPENO_ACTIVITY = true;
    /// <summary>
    /// Set only in Awake and cleared in OnDestroy, so it is null before the manager's Awake has run
    /// and after it is destroyed. Scripts reading it in their own Awake depend on Unity's script
    /// execution order.
    /// </summary>
    public static GUIManager Instance
    {
        get { return s_instacne; }
    }

    /// <summary>
    /// Any GUIManager being destroyed sets the shared reference to null, after which every static
    /// accessor returns null and OpenWindow's calls through them would throw.
    /// </summary>
    void OnDestroy()
    {
        s_instacne = null;
    }

    void Awake()
    {
        // Keeps the manager and the pads parented under it alive when a new scene loads, so
        // references held in the static accessors stay valid across scenes.
        DontDestroyOnLoad(this.gameObject);
        // Stores the first GUIManager component on this GameObject, which is this one when only
        // one is attached. A second manager waking later overwrites the reference.
        s_instacne = this.GetComponent<GUIManager>();

    }
    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="wt">要显示界面的名字</param>
    /// <param name="show">true 打开 false  关闭</param>
    public void ShowWindow(open_window_type wt, bool show)
    {
        // The bool from OpenWindow is dropped here, so a type that OpenWindow does not handle
        // passes without any sign to the caller.
        OpenWindow(wt, show);
    }
    #endregion

    #region windows
    /// <summary>
    /// 七天活动的界面
    /// </summary>
    public static Pad_SevenDays SevenDays
    {
        // Each static accessor below follows the same rule: with no live manager it returns null
        // instead of throwing, and with a live manager it returns the field as wired, which is
        // also null if left unassigned in the Inspector. Callers must check the result before use.
        get { if (Instance != null) return Instance._sevenDays; else return null; }
    }

    public static Pad_NewServerActive NewServerActive
    {
        get { if (Instance != null) return Instance._NewServerActive; else return null; }
    }

    public static Pad_Tutorial TutorialPad
    {
        get { if (Instance != null) return Instance._TutorialPad; else return null; }
    }

    public static Pad_cutscene CutscenePad
    {
        get { if (Instance != null) return Instance._cutscenepad; else return null; }
    }

    public static Pad_BlackTalk BlackTalkPad
    {
        get { if (Instance != null) return Instance._BlackTalkPad; else return null; }
    }

    public static Pad_Transfer TranferPad
    {
        get { if (Instance != null) return Instance._TranferPad; else return null; }
    }

    /// <summary>
    /// 副本元宝煅造界面
    /// </summary>
    public static Pad_GetTreasure GetTreasure
    {
        get { if (Instance != null)return Instance._GetTreasure; else return null; }
    }

    public static PadBase Demo1Panel
    {
        get { if (Instance != null)return Instance._Demo1Panel; else return null; }
    }

    /// <summary>
    /// 登陆后的界面
    /// </summary>
    public static Pad_MainGUI MainGUIPanel
    {
        get { if (Instance != null)return Instance._MainGUIPanel; else return null; }
        // The setter writes straight into the current instance without the getter's check, so it
        // needs a manager to exist when called.
        set { Instance._MainGUIPanel = value; }
    }

    /// <summary>
    /// 特效管理
    /// </summary>
    public static EffectManager effectManager
    {
        get { if (Instance != null)return Instance._effectManager; else return null; }
    }

    /// <summary>
    /// 聊天界面
    /// </summary>
    public static ChatRoom chattingroomPanel
    {
        get { if (Instance != null)return Instance._chattingroomPanel; else return null; }
    }

    /// <summary>
    /// 背包界面
    /// </summary>
    public static BagPad BagPanel
    {
        get { if (Instance != null) return Instance._BagPanel; else return null; }
    }

    public static PlayerSkills SkillPanel
    {
        get { if (Instance != null) return Instance._SkillPanel; else return null; }
    }
    public static ForgePanel ForgePanel
    {
        get { if (Instance != null) return Instance._ForgePanel; else return null; }
    }
    public static PlayerShopPanel PlayerShopPanel
    {
        get { if (Instance != null) return Instance._PlayerShopPanel; else return null; }
    }
    public static ComposePanel ComposePanel
    {
        get { if (Instance != null) return Instance._ComposePanel; else return null; }
    }

    public static Pad_changeName ChangeNamePanel
    {
        get { if (Instance != null) return Instance._ChangeNamePanel; else return null; }
    }
    public static pad_system SystemPanel
    {
        get { if (Instance != null) return Instance._SystemPanel; else return null; }
    }


    /// <summary>
    /// 武勋界面
    /// </summary>
    public static pad_Wuxun WuxunPanel
    {
        get { if (Instance != null) return Instance._WuxunPanel; else return null; }
    }
    /// <summary>
    /// npc界面
    /// </summary>
    public static pad_npc NpcPanel
    {
        get { if (Instance != null) return Instance._npcPanel; else return null; }
    }
    /// <summary>
    /// 大地图
    /// </summary>
    public static mapPanel MapPanel
    {
        get { if (Instance != null) return Instance._mapPanel; else return null; }
    }
    /// <summary>
    /// 活动大厅
    /// </summary>
    public static ActivityHall ActivityHallPanel
    {
        get { if (Instance != null) return Instance._ActivityHallPanel; else return null; }
    }

    public static GUIScriptEnter ScriptEnter
    {
        get { if (Instance != null) return Instance._scriptEnter; else return null; }
    }
    /// <summary>
    /// 坐骑界面
    /// </summary>
    public static Pad_Cloak PadCloak
    {
        get { if (Instance != null) return Instance._padCloak; else return null; }
    }

    /// <summary>
    /// 新手礼包
    /// </summary>
    public static Pad_GiftBag PadGiftBad
    {
        get { if (Instance != null) return Instance._padGiftBad; else return null; }
    }

    /// <summary>
    /// 商城界面
    /// </summary>
    public static OnlineShop PadShop
    {
        get { if (Instance != null) return Instance._padShop; else return null; }
    }
    /// <summary>
    /// 头顶显示
    /// </summary>
    public static HeadsDisplay headsDisplay
    {
        get
        {
            // Reads Instance once into a local and tests that; the result is the same as the
            // one-line pattern used by the other accessors.
            GUIManager p = Instance;
            if (p != null)
                return p.m_headsDisplay;

            else
                return null;
        }
    }
    //--显示和隐藏角色头顶上的名字..
    public void HideShowHeadName(bool isShow)
    {
        // Both branches act on the same GameObject, the one holding headsDisplay's panel, so the
        // whole method comes down to SetActive(isShow). It needs a live manager and an assigned
        // m_headsDisplay, since headsDisplay is used without a null check.
        if (isShow == true)
        {
            headsDisplay.panel.gameObject.SetActive(true);
        }
        else
        {
            headsDisplay.panel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 防沉迷界面
    /// </summary>
    public static pad_fcm FcmPanel
    {
        get { if (Instance != null) return Instance._FcmPanel; else return null; }
    }

    /// <summary>
    /// 帮会界面
    /// </summary>
    public static ClanPanel ClanPanel
    {
        // Same null-safe pattern as the other accessors, reading Instance into a local first.
        get { GUIManager p = Instance; if (p != null) return p._ClanPanel; else return null; }
    }

    /// <summary>
    /// 个人介绍界面
    /// </summary>
    public static RoleInfoScript RoleInfoPanel
    {
        get { GUIManager p = Instance; if (p != null) return p._RoleInfoPanel; else return null; }
    }

    /// <summary>
    /// 地图传送界面
    /// </summary>
    public static Pad_CopyMap pad_CopyMap
    {
        get { GUIManager p = Instance; if (p != null)return p._pad_CopyMap; else return null; }
    }

    /// <summary>
    /// 组队面板界面
    /// </summary>
    public static TeamScript Teampanel
    {
        get { GUIManager p = Instance; if (p != null) return p._TeamPanel; else return null; }
    }
    /// <summary>
    /// 组队确认界面
    /// </summary>
    public static Pad_TeamConfirm TeamConfirm
    {
        get { GUIManager p = Instance; if (p != null) return p._TeamConfirm; else return null; }
    }

    /// <summary>
    /// 任务界面
    /// </summary>
    public static TaskPanel TaskPanel
    {
        get { GUIManager p = Instance; if (p != null)return p._TaskPanel; else return null; }
    }
    /// <summary>
    /// 邮件界面
    /// </summary>
    public static mailPanel MailPanel
    {
        get { if (Instance != null) return Instance._mailPanel; else return null; }
    }
    /// <summary>
    /// 好友界面
    /// </summary>
    public static FriendPanel FriendPanel
    {
        get { if (Instance != null) return Instance._friendPanel; else return null; }
    }

    /// <summary>
    /// 排行界面
    /// </summary>
    public static pad_rank PadRank
    {
        get { if (Instance != null)return Instance._padRank; else return null; }
    }

    /// <summary>
    /// 巡守界面
    /// </summary>
    public static XunshouScript padXunshou
    {
        get { if (Instance != null)return Instance._padXunshou; else return null; }
    }

    /// <summary>
    /// 开服活动界面
    /// </summary>
    public static LotteryPanel LotteryPanel
    {
        get { if (Instance != null)return Instance._LotteryPanel; else return null; }
    }
    /// <summary>
    /// 交易界面
    /// </summary>
    public static Pad_Trade TradPanel
    {
        get { if (Instance != null)return Instance._TradPanel; else return null; }
    }


    /// <summary>
    /// 新服活动界面
    /// </summary>
    public static Pad_NewServerActive NewServerActivePanel
    {
        get { if (Instance != null)return Instance._NewServerActivePanel; else return null; }
    }
    /// <summary>
    /// VIP界面
    /// </summary>
    public static Pad_Vip VipPanel
    {
        get { if (Instance != null)return Instance._VipPanel; else return null; }
    }
    /// <summary>
    /// 首充大礼
    /// </summary>
    public static FirstRecharge FirstRechargePanel
    {
        get { if (Instance != null)return Instance._FirstRechargePanel; else return null; }
    }
    /// <summary>
    /// 副本指南说明界面
    /// </summary>
    public static CopyGuidePanel CopyGuidePanel
    {
        get { if (Instance != null) return Instance._CopyGuidePanel; else return null; }
    }
    /// <summary>
    /// 副本结果面板
    /// </summary>
    public static CopyEndPanel CopyEndPanel
    {
        get { if (Instance != null) return Instance._CopyEndPanel; else return null; }
    }

    /// <summary>
    /// 幻化界面
    /// </summary>
    public static CloakConvert CloakConvertPanel
    {
        get { if (Instance != null) return Instance._CloakConvertPanel; else return null; }
    }
    /// <summary>
    /// 阵营选择界面
    /// </summary>
    public static Pad_ChoseCamp ChoseCampPanel
    {
        get { if (Instance != null) return Instance._ChoseCampPanel; else return null; }
    }

    /// <summary>
    /// 体验场
    /// </summary>
    public static UIExperienceTip ExperiencePanel
    {
        get { if (Instance != null) return Instance._ExperiencePanel; else return null; }
    }

    /// <summary>
    /// boss查看界面
    /// </summary>
    public static Pad_BossInfo Bossinfo
    {
        get { if (Instance != null) return Instance._bossinfo; else return null; }
    }
    /// <summary>
    /// 九天问道界面
    /// </summary>
    public static Pad_TaijiPan taijiPan
    {
        get { if (Instance != null)return Instance._taijiPan; else return null; }
    }

    /// <summary>
    /// 跨服活动大厅界面
    /// </summary>
    public static Pad_CrossServiceHall crossServiceHall
    {
        get { if (Instance != null)return Instance._crossServiceHall; else return null; }
    }

    /// <summary>
    /// 获得物品成功界面
    /// </summary>
    public static GetItmSuccess GetItmSuccessPanel
    {
        get { if (Instance != null) return Instance._getItmSuccessPanel; else return null; }
    }

    /// <summary>
    /// 变强界面
    /// </summary>
    public static Pad_GetStronger pad_GetStronger
    {
        get { if (Instance != null) return Instance._Pad_GetStronger; else return null; }
    }

    /// <summary>
    /// 问答界面
    /// </summary>
    public static Pad_QA QAPad
    {
        get { if (Instance != null) return Instance._qapad; else return null; }
    }

    public static PlayCrapsPanel PadPlayCraps
    {
        get { if (Instance != null) return Instance._padPlayCraps; else return null; }
    }
    /// <summary>
    /// 场景名面板
    /// </summary>
    public static PadSceneName PadSceneName
    {
        get { if (Instance != null) return Instance._padscenename; else return null; }
    }

    /// <summary>
    /// 结界界面
    /// </summary>
    public static Pad_Sheild padSheild
    {
        // Written without else, but it returns the same value as the if/else form: the field when
        // a manager exists, otherwise null.
        get { if (Instance != null) return Instance._padSheild; return null; }
    }

    /// <summary>
    /// 结婚面板
    /// </summary>
    public static Pad_Marry MarryPanel
    {
        get { if (Instance != null) return Instance._marryPanel; return null; }
    }
    public static Pad_FestivalActive FestivalPanel
    {
        get { if (Instance != null) return Instance._festivalPanel; return null; }
    }

    public static Pad_CbAcitve CbActPanel
    {
        get { if (Instance != null) return Instance._CbActPanel; return null; }
    }
    #endregion

    #region 界面或视图的函数
    /// <summary>
    /// 界面获取接口，通过类型调用
    /// </summary>
    /// <param name="wt"></param>
    /// <param name="isShow"></param>
    public static bool OpenWindow(open_window_type wt, bool isShow)
    {
        // Each case calls ShowPad on the pad from the matching static accessor without a null
        // check, so the manager must exist and that pad must be wired, or the call throws
        // NullReferenceException. Handled types return true; anything reaching default returns
        // false. Demo1Panel, for example, has a case in GetPanelByEnum but none here, so
        // OpenWindow(open_window_type.Demo1Panel, true) returns false and opens nothing.
        switch (wt)
        {
            case open_window_type.MainGUIPanel://登陆
                MainGUIPanel.ShowPad(isShow);
                break;
            case open_window_type.chattingroomPanel://聊天
                chattingroomPanel.ShowPad(isShow);
                break;
            case open_window_type.BagPanel://主背包
                // The bag pad takes an extra second argument of 1 in its ShowPad call, unlike most
                // pads here; MarryPanel below is called the same way.
                BagPanel.ShowPad(isShow, 1);
                break;
            case open_window_type.ForgePanel://装备打造
                ForgePanel.ShowPad(isShow);
                break;
            case open_window_type.NPCPanel://npc
                NpcPanel.ShowPad(isShow);
                break;
            case open_window_type.ActivityHallPanel://福利大厅
                ActivityHallPanel.ShowPad(isShow);
                break;
            case open_window_type.ComposePanel://合成打造
                ComposePanel.ShowPad(isShow);
                break;
            case open_window_type.ShopPanel://商城
                PadShop.ShowPad(isShow);
                break;
            case open_window_type.PlayerShopPanel://交易所
                PlayerShopPanel.ShowPad(isShow);
                break;
            case open_window_type.SystemPanel://系统设置
                SystemPanel.ShowPad(isShow);
                break;
            case open_window_type.ClanPanel://帮会
                ClanPanel.ShowPad(isShow);
                break;
            case open_window_type.RoleInfoPanel://个人资料
                RoleInfoPanel.ShowPad(isShow);
                break;
            case open_window_type.Teampanel://组队设置
                Teampanel.ShowPad(isShow);
                break;
            // Shares the forge pad with the ForgePanel case, so both types open the same pad with
            // the same call.
            case open_window_type.ForgePanelInlay://打孔界面
                ForgePanel.ShowPad(isShow);
                break;

            case open_window_type.XunshouPanel://巡守
                padXunshou.ShowPad(isShow);
                break;
            case open_window_type.LotteryPanel://开服活动{幸运转盘}
                LotteryPanel.ShowPad(isShow);
                break;
            case open_window_type.FirstRechargePanel://首充大礼
                // This type does not open _FirstRechargePanel. It calls SetCurrentType(3, 1, 0) on
                // the NewServerActive pad and then shows that pad; the order puts that state on
                // the pad before ShowPad runs. GetPanelByEnum, by contrast, returns
                // _FirstRechargePanel's object for this type.
                NewServerActive.SetCurrentType(3, 1, 0);
                NewServerActive.ShowPad(isShow);
                break;
            case open_window_type.CopyEnd://副本结束
                CopyEndPanel.ShowPad(isShow);
                break;
            case open_window_type.CopyGuide://副本指引

                CopyGuidePanel.ShowPad(isShow);
                break;

            case open_window_type.FriendPanel://好友界面
                FriendPanel.ShowPad(isShow);
                break;
            case open_window_type.MailPanel://邮件界面
                MailPanel.ShowPad(isShow);
                break;
            case open_window_type.TaskPanel://任务
                TaskPanel.ShowPad(isShow);
                break;
            case open_window_type.MapPanel://地图
                MapPanel.ShowPad(isShow);
                break;
            case open_window_type.CloakPanel://坐骑界面
                PadCloak.ShowPad(isShow);
                break;
            case open_window_type.TransferPanel://传送界面
                // The accessor's name has no second s (TranferPad); it returns the public
                // _TranferPad field.
                TranferPad.ShowPad(isShow);
                break;
            // Remote player info reuses the RoleInfoPanel pad, so this case makes the same call as
            // the RoleInfoPanel case.
            case open_window_type.RemoteInfoPanel://远程玩家信息
                RoleInfoPanel.ShowPad(isShow);
                break;
            case open_window_type.CopyMapPanel://摄像机切换地图界面
                pad_CopyMap.ShowPad(isShow);
                break;
            case open_window_type.RankPanel://排行榜
                PadRank.ShowPad(isShow);
                break;
            case open_window_type.Treasure://副本元宝煅造
                GetTreasure.ShowPad(isShow);
                break;
            case open_window_type.GiftPanel://新手礼包
                PadGiftBad.ShowPad(isShow);
                break;
            case open_window_type.NewServerActivePanel://新服活动
                // Shows the public _NewServerActive pad through the NewServerActive accessor, not
                // _NewServerActivePanel, which GetPanelByEnum and GetPanelObj use for the same
                // window.
                NewServerActive.ShowPad(isShow);
                break;
            case open_window_type.VipPanel://vip界面
                break;
            case open_window_type.TutorialPanel:
                TutorialPad.ShowPad(isShow);
                break;
            case open_window_type.CloakConvertPanel:
                CloakConvertPanel.ShowPad(isShow);
                break;
            case open_window_type.ExperiencePanel:
                ExperiencePanel.ShowPad(isShow);
                break;
            case open_window_type.GetItemSuessPanel:
                GetItmSuccessPanel.ShowPad(isShow);
                break;
            case open_window_type.PlayCrapsPanel:
                PadPlayCraps.ShowPad(isShow);
                break;
            case open_window_type.MarryPanel:
                MarryPanel.ShowPad(isShow, 1);
                break;
            default:
                {
                    return false;
                }
        }
        // Reached by every case that ends in break, so the result tells the caller whether the
        // type was recognized, not whether a pad actually appeared.
        return true;
    }

    /// <summary>
    /// 通过界面枚举找到对应的界面，并获得界面对像
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public GameObject GetPanelByEnum(open_window_type type)
    {
        // Same switch shape as OpenWindow but returns the pad's GameObject. It dereferences each
        // accessor without a null check, so a missing manager or unassigned pad throws
        // NullReferenceException. Any type without a case, such as VipPanel, falls to default and
        // gives null.
        switch (type)
        {

            case open_window_type.Demo1Panel:
                return Demo1Panel.gameObject;
            case open_window_type.MainGUIPanel://登陆
                return MainGUIPanel.gameObject;
            case open_window_type.chattingroomPanel://聊天
                return chattingroomPanel.gameObject;
            case open_window_type.BagPanel://主背包
                return BagPanel.gameObject;
            case open_window_type.ForgePanel://装备打造
                return ForgePanel.gameObject;
            case open_window_type.NPCPanel://npc
                return NpcPanel.gameObject;
            case open_window_type.ActivityHallPanel://福利大厅
                return ActivityHallPanel.gameObject;
            case open_window_type.ComposePanel://合成打造
                return ComposePanel.gameObject;
            case open_window_type.ShopPanel://商城
                return PadShop.gameObject;
            case open_window_type.PlayerShopPanel://交易所
                return PlayerShopPanel.gameObject;
            case open_window_type.SystemPanel://系统设置
                return SystemPanel.gameObject;
            case open_window_type.ClanPanel://帮会
                return ClanPanel.gameObject;
            case open_window_type.RoleInfoPanel://个人资料
                return RoleInfoPanel.gameObject;
            case open_window_type.Teampanel://组队设置
                return Teampanel.gameObject;
            case open_window_type.ForgePanelInlay://打孔界面
                return ForgePanel.gameObject;

            case open_window_type.XunshouPanel://巡守
                return padXunshou.gameObject;
            case open_window_type.LotteryPanel://开服活动{幸运转盘}
                return LotteryPanel.gameObject;

            case open_window_type.FirstRechargePanel://首充大礼
                // Returns _FirstRechargePanel's object, while OpenWindow opens the NewServerActive
                // pad for this same type.
                return FirstRechargePanel.gameObject;

            case open_window_type.CopyEnd://副本结束
                return CopyEndPanel.gameObject;
            case open_window_type.CopyGuide://副本指引
                return CopyGuidePanel.gameObject;
            case open_window_type.FriendPanel://好友界面
                return FriendPanel.gameObject;
            case open_window_type.MailPanel://邮件界面
                return MailPanel.gameObject;
            case open_window_type.TaskPanel://任务
                return TaskPanel.gameObject;
            case open_window_type.MapPanel://地图
                return MapPanel.gameObject;
            case open_window_type.CloakPanel://坐骑界面
                return PadCloak.gameObject;
            case open_window_type.TransferPanel://传送界面
                return TranferPad.gameObject;
            case open_window_type.RemoteInfoPanel://远程玩家信息
                // Like OpenWindow, maps remote player info to the same RoleInfoPanel object as the
                // RoleInfoPanel case.
                return RoleInfoPanel.gameObject;
            case open_window_type.CopyMapPanel://摄像机切换地图界面
                return pad_CopyMap.gameObject;
            case open_window_type.RankPanel://排行榜
                return PadRank.gameObject;
            case open_window_type.Treasure://副本元宝煅造
                return GetTreasure.gameObject;
            case open_window_type.GiftPanel://新手礼包
                return PadGiftBad.gameObject;
            case open_window_type.NewServerActivePanel://新服活动
                // Returns _NewServerActivePanel, the private field, which can differ from the
                // public _NewServerActive pad that OpenWindow shows for this type.
                return NewServerActivePanel.gameObject;
            case open_window_type.TutorialPanel:
                return TutorialPad.gameObject;
            case open_window_type.CloakConvertPanel:
                return CloakConvertPanel.gameObject;
            case open_window_type.ExperiencePanel:
                return ExperiencePanel.gameObject;
            case open_window_type.GetItemSuessPanel:
                return GetItmSuccessPanel.gameObject;
            case open_window_type.PlayCrapsPanel:
                return PadPlayCraps.gameObject;
            case open_window_type.MarryPanel:
                return MarryPanel.gameObject;
            default:
                {
                    return null;
                }
        }
    }
    #endregion
    /// <summary>
    /// ContextMenu adds "OpenPadDemo1" to this component's context menu in the Unity Inspector, so
    /// the demo pad's InitScript can be run by hand; it needs a live manager and an assigned
    /// _Demo1Panel.
    /// </summary>
    [ContextMenu("OpenPadDemo1")]
    public void OpenPadDemo1()
    {
        Demo1Panel.InitScript();
    }

    /// <summary>
    /// 通过界面名获得界面对像
    /// </summary>
    /// <param name="panelName"></param>
    /// <returns></returns>
    public GameObject GetPanelObj(string panelName)
    {
        // The switch on string matches exact, case-sensitive names: GetPanelObj("Pad_Bag") returns
        // BagPanel's GameObject, while "pad_bag" or any unlisted name reaches the final return
        // null. The keys do not mirror field names, e.g. "Pad_Skill" gives _SkillPanel and
        // "Pad_GiftPad" gives _padGiftBad.
        switch (panelName)
        {
            case "Pad_MainUI":
                // Unlike GetPanelByEnum, each case tests the pad first, and Unity's overloaded ==
                // also treats a destroyed pad as null, so a missing manager, an unassigned pad or
                // a destroyed one all yield null rather than an exception.
                return MainGUIPanel == null ? null : MainGUIPanel.gameObject;
            case "Pad_Skill":
                return SkillPanel == null ? null : SkillPanel.gameObject;
            case "Pad_GiftPad":
                return PadGiftBad == null ? null : PadGiftBad.gameObject;
            case "Pad_Forge":
                return ForgePanel == null ? null : ForgePanel.gameObject;
            case "Pad_CopyMap":
                return pad_CopyMap == null ? null : pad_CopyMap.gameObject;
            case "Pad_Wuxun":
                return WuxunPanel == null ? null : WuxunPanel.gameObject;
            case "Pad_Cloak":
                return PadCloak == null ? null : PadCloak.gameObject;
            case "Pad_ChoseCamp":
                return ChoseCampPanel == null ? null : ChoseCampPanel.gameObject;
            case "Pad_Transfer":
                return TranferPad == null ? null : TranferPad.gameObject;
            case "Pad_Clan":
                return ClanPanel == null ? null : ClanPanel.gameObject;
            case "Pad_ActivityHall":
                return ActivityHallPanel == null ? null : ActivityHallPanel.gameObject;
            case "Pad_Compose":
                return ComposePanel == null ? null : ComposePanel.gameObject;
            case "Pad_PlayerShop":
                return PlayerShopPanel == null ? null : PlayerShopPanel.gameObject;
            case "Pad_Bag":
                return BagPanel == null ? null : BagPanel.gameObject;
            case "Pad_NewServerActive":
                // Returns the private _NewServerActivePanel, matching GetPanelByEnum, not the
                // public _NewServerActive pad that OpenWindow shows.
                return NewServerActivePanel == null ? null : NewServerActivePanel.gameObject;
            case "Pad_Task":
                return TaskPanel == null ? null : TaskPanel.gameObject;
            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// 得到预下载的atlas
    /// </summary>
    public UIAtlas GetPreloadedAtlas(string name)
    {
        // With no PreLoadUIManager instance there is nothing to search, so null is returned before
        // the array is touched.
        if (PreLoadUIManager.Instance == null)
        {
            return null;
        }
        // Linear scan over the preloaded atlas entries; the first entry that both matches the name
        // and has a non-null atlas is returned, so an entry with a matching name but null atlas is
        // skipped and a later duplicate can still be found.
        for (int i = 0; i < PreLoadUIManager.Instance.predownloadatlas.Length; i++)
        {
            // Only the requested name is lowercased, not the entry's Name, and Equals is
            // case-sensitive: asking for "AllIcon_Atlas" compares against "allicon_atlas", so it
            // matches an entry stored as "allicon_atlas" but not one stored as "AllIcon_Atlas". A
            // null name throws NullReferenceException here.
            if (PreLoadUIManager.Instance.predownloadatlas[i].Name.Equals(name.ToLower()) &&
                PreLoadUIManager.Instance.predownloadatlas[i].atlas != null)
            {
                return PreLoadUIManager.Instance.predownloadatlas[i].atlas;
            }
        }
        // Reached when no entry matched, including when the array is empty; the warning carries
        // the name as passed, before lowercasing.
        Debug.LogWarning("not this preloaded atlas" + name);
        return null;
    }


    /// <summary>
    /// 添加ui图集方法 spriteName 要注意 格式
    /// </summary>
    /// <param name="spriteName"></param>
    /// <param name="uiSpriteIcon"></param>
    public void _LoadTexture(string spriteName, UISprite uiSpriteIcon)
    {
        try
        {
            // The atlas name is lowercased by GetPreloadedAtlas, so this finds an entry named
            // "allicon_atlas". When no such entry exists the sprite's atlas is set to null and
            // GetPreloadedAtlas logs a warning; that is not an exception, so the catch below does
            // not run for it.
            uiSpriteIcon.atlas = GetPreloadedAtlas("AllIcon_Atlas");
        }
        catch (System.Exception)
        {
            // Only an exception raised while fetching or assigning the atlas lands here, and it is
            // logged with the sprite name passed in, not with the atlas name.
            Debug.LogError("split  error !!!!!!!!!!!!!!!!!!    spriteName " + spriteName);
        }
        // Sits outside the try, so it runs after a caught failure as well, and the sprite name is
        // then set against whatever atlas the sprite already had.
        uiSpriteIcon.spriteName = spriteName;
    }

    /// <summary>
    ///  检测系统开启--主界面图标用
    /// </summary>
    /// <param name="sysname"></param>
    /// <returns></returns>
    public bool CheckSystemOpened(string sysname)
    {
        long opentime = GameDataManager.lguiNewKfActivityData.getServerTime();

        // The player's current mission ID and level are read once before the loop and compared
        // with each matching entry's thresholds.
        int curMissionID = PlayerManager.characterInfo.cur_mission_id;
        uint playerLevel = PlayerManager.characterInfo.level;
        int systemCounts = SystemManager.database.OpenSystemDatas.Length;
        // Scans the OpenSystemDatas table and stops at the first entry whose OpenName equals
        // sysname exactly; if the loop ends without a match the method returns false, so an
        // unknown system name reads as not open.
        for (int i = 1; i < systemCounts; i++)
        {
            OpenSystemData systemData = SystemManager.database.OpenSystemDatas[i];
            if (systemData.OpenName == sysname)
            {
                // The level test is inclusive: with OpenLevel 20, a player at level 20 passes and
                // one at level 19 fails.
                bool bMatchLevel = playerLevel >= systemData.OpenLevel;
                bool bMatchMission = false;
                // An OpenTaskID of 0 means no mission requirement; otherwise mission IDs are
                // compared as numbers, so any current ID at or above OpenTaskID passes.
                if (systemData.OpenTaskID == 0 || curMissionID >= systemData.OpenTaskID)
                {
                    bMatchMission = true;
                }
                // A ServerDay of 0 means no server-age requirement; otherwise GetServerDays() must
                // reach it, so ServerDay 3 fails on day 2 and passes from day 3 on.
                bool bMatchOpenTime = systemData.ServerDay == 0 || SystemManager.database.GetServerDays() >= systemData.ServerDay;
                // All three tests must hold. With OpenLevel 20, OpenTaskID 0 and ServerDay 3, a
                // level 25 player on server day 2 passes level and mission but fails server age,
                // so the result is false.
                bool bOpen = bMatchLevel && bMatchMission && bMatchOpenTime;
                return bOpen;
            }
        }
        return false;
    }
}
