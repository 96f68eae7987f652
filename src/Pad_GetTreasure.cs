/*
 * Drives a tabbed treasure-hunting panel with five pages: world drops (trusteeship), multi-level
 * instances, world bosses, upgrade instances and a camp-specific "sinister zone" instance. A
 * left-side toggle callback stores the page index in _pageIdx, shows the matching content roots
 * and calls onOpenWorldBoss, which dispatches to the per-page builder through reflushPageData.
 * Each builder reads client and server config plus player state such as camp, level, enter counts
 * and boss respawn times, then fills the pooled child widgets and reward slots. Shared state such
 * as _curLvlData, _curlvl, _curCostTp, itemId and itemCnt is set by the info builders and later
 * read by the enter, buy and red-point methods, so those builders must run first. Update counts
 * down upgrade-boss revive timers each frame and keeps the boss preview model drawn above the
 * panel's UI.
 */
using System;
using System.Collections.Generic;
using Cross;
using Mogo.Util;
using UnityEngine;
using UnityEngine.UI;
using CameraManager = Mogo.Game.CameraManager;
using Mogo.Game;

public class Pad_GetTreasure : PadBase
{
    private const int NUM = 8;
    private const int _onePageMax = 8;
    private const int DELAY = 500;
     [Header("背景图片")]
    public UITexture MainBg;

    [Header("敌国入侵提示文本")]
    public UILabel SinisterZoneTips;
    public UISprite packUp;
    [Header("自动故事")]
    public GameObject WorldTrusteeship;          //世界托管面板
    [Header("多级临时副本")]
    public GameObject NeutralMap;               //多级临时副本封装类
    [Header("世界boss")]
    public GameObject WorldBossMap;               //世界boss面板
    [Header("升级副本")]
    public GameObject UpLvBossMap;              //升级副本
    [Header("托管副本")]
    public UIToggle Trusteeship;                //世界托管
    public GameObject NeutralRed;              //中立托管小红点
    [Header("中立副本")]
    public UIToggle Neutral;                    //多级副本
    [Header("世界boss")]
    public UIToggle WorldBoss;                  //世界Boss
    [Header("升级副本")]
    public UIToggle UpLvBoss;                  //升级副本
    [Header("邪帅出现")]
    public UIToggle SinisterZone;               //邪帅出现
    [Header("动态控制位置")]
    public UIGrid ToggleGrid;
    #region 世界托管变量

    [Header("世界托管左侧广告图")]
    public UITexture TrusteeshipAd;
    [Header("世界托管的子项所有")]
    public WorldTrusteeshipCtr[] WorldTrusteeshipChild;

    #endregion

    #region 中立副本变量

    //试练副本文本信息
    [Header("多级副本的子项")]
    public NeutralMapCtr[] NeutralMapChild;
    [Header("多级副本奖励表")]
    public GuiBagItem[] NeatralMapAwards;
    [Header("中立副本奖励滚动条")]
    public UIScrollView NeatralMapScrollView;
    [Header("多级副本描述")]
    public UILabel LastText;
    [Header("多级副本描述2")]
    public UILabel ItemText;


    /// <summary>
    /// Index of the neutral child whose details are shown; set to -1 on tab switch so the next
    /// InitNeutralMapDown call is not skipped by its same-index guard.
    /// </summary>
    private int CurrentNeutralIndex = 0;                    //当前试练副本的数值类别
    public UnityEngine.Transform BossParent;
    /// <summary>
    /// Cost type from the current difficulty's "cost_ch" entry, passed to enter_scritp;
    /// _setMultiLvlInfo resets it to 0 before reading.
    /// </summary>
    private int _curCostTp = 0;
    /// <summary>
    /// Per-camp multi-level config, loaded lazily on first use and then reused for the rest of the
    /// panel's life.
    /// </summary>
    protected List<Variant> _multiLvlConf;
    /// <summary>
    /// Server level data for the instance whose details are shown; EnterNeutralMap, clkVipBuy and
    /// _setMultiLvlInfo1 read whatever the last info builder stored here.
    /// </summary>
    protected Variant _curLvlData;
    protected int _curlvl;
    /// <summary>
    /// Item and count required to enter the current difficulty; buyitem opens the shop only while
    /// itemId is above 0.
    /// </summary>
    private int itemId;
    private int itemCnt;
    private uint oldltpid;
    /// <summary>
    /// Drop list for the current level and difficulty, written by _setSingleLvlAwd and read when
    /// filling reward slots.
    /// </summary>
    public Variant NeutralMapDownData;
    public BossArea[] BossInfo;
    public BossArea[] UpLvBossInfo;
    /// <summary>
    /// Bosses across all difficulty maps of the current instance, with duplicates removed, rebuilt
    /// on each info call.
    /// </summary>
    public List<Variant> monsterArr;

    #endregion

    #region 世界boss的变量

    [Header("世界的子项")]
    public WorldBossChild[] WorldBossChilds;

    [Header("世界boss模型转换节点")]
    public Transform bossModelTrs;
    /// <summary>
    /// Monster id of the selected world boss; GotoWorldBoss and GotoWorldBossNow teleport or walk
    /// to it.
    /// </summary>
    private int CurrentBossMid = 0;
    private int CurrentSelectBoss= 0;

    [Header("Boss奖励表")]
    public GuiBagItem[] worldBossAwards;
    [Header("击厾者名称")]
    public UILabel KillerName;
    [Header("转动Boss奖励滚动条")]
    public UIScrollView BossAwardScrollView;
    [Header("地图转场遮罩")]
    public UITexture GetTreasureTexture;

    [Header("触发拖动条表现")]
    public TitleShow _titleShow;
    [Header("商城临时购物按钮")]
    public GameObject BuyitemBtn;
    [Header("多级副本显示评级按钮")]
    public GameObject ShowcntBtn;
    [Header("模型旋转")]
    public GameObject Modeldrag;

    private bool _hasPro;
    private bool _needPro;
    private bool _hasListener;
    protected Variant _bossDropArr;
    private bool _toOpen;
    private long _startTm;
    private uint _midOpen;
    private bool _tipPro;

    //升级副本
    [Header("升级副本BOSS边框")]
    public UITexture UpLvBossBbTexture;
    [Header("多级副本的子项")]
    public UpLvMapCtr[] UpLvMapChild;
    [Header("多级副本奖励表")]
    public GuiBagItem[] UpLvMapAwards;
    [Header("中立副本奖励滚动条")]
    public UIScrollView UpLvMapScrollView;
    [Header("多级副本描述")]
    public UILabel UpLvLastText;
    [Header("多级副本描述2")]
    public UILabel UpLvItemText;
    [Header("升级副本显示评级按钮")]
    public GameObject UpLvShowcntBtn;
    [Header("商城临时购物按钮")]
    public GameObject UpLvBuyitemBtn;
    public GameObject Effect;
    public GameObject UpLvEffect;
    #endregion

    /// <summary>
    /// Tab to select when the panel is enabled, 1 to 5 in toggle order (trusteeship, neutral, world
    /// boss, upgrade, sinister zone); reset to 2 on disable.
    /// </summary>
    public int OpenType = 2;
    /// <summary>
    /// Index of the neutral child to auto-click when the page opens; -1 means fall back to
    /// SmallType.
    /// </summary>
    public int urlType = -1;
    /// <summary>
    /// 当前选择的小类
    /// </summary>
    public int SmallType = 0;
    /// <summary>
    /// Current page, 0 to 4, set by LeftOptionValueChanged and read by reflushPageData,
    /// _setMultiLvlInfo, _setLevelNeed, EnterNeutralMap and clkVipBuy to choose page-specific
    /// behaviour.
    /// </summary>
    public uint _pageIdx;
    /// <summary>
    /// Item template id that setShowData looks for in boss drop lists to preselect a boss; 0 means
    /// select the first boss.
    /// </summary>
    private int _composeTpid;
    private int CurrentUpLvIndex;
    /// <summary>
    /// Level template ids for the upgrade page, one array per camp, filled in Awake from
    /// comma-separated common config values.
    /// </summary>
    private string[] Ltpidcamp1 = new string[0];
    private string[] Ltpidcamp2 = new string[0];
    /// <summary>
    /// Camp array chosen in _SetUpLvlevelTitle; _setUpLvLvlInfo parses the entry at
    /// CurrentUpLvIndex from it.
    /// </summary>
    private string[] templtpid = new string[0];
    /// <summary>
    /// Localized "alive" text, loaded once on the first world-boss refresh and written into each
    /// live boss entry's "left" field.
    /// </summary>
    private string _live = string.Empty;
    /// <summary>
    /// World-boss entries still waiting to respawn, rebuilt by setShowData and appended to by
    /// tofreshSingle.
    /// </summary>
    private List<Variant> _leftData = new List<Variant>();
    private int _curPage = 1;
    private int _maxPage = 1;

    /// <summary>
    /// Shows each of the five toggles only when the player's level reaches the OpenLevel of system
    /// page (9, i + 1); for example level 30 against OpenLevel 35 hides that toggle.
    /// </summary>
    private void CheckToggleShow()
    {
        OpenSystemPageData pageData = SystemManager.database.getOpenSystemPageDataById(9, 1);
        UIToggle[] toggles = new UIToggle[] { Trusteeship, Neutral, WorldBoss, UpLvBoss, SinisterZone };
        for (int i = 0; i < toggles.Length; i++)
        {
            pageData = SystemManager.database.getOpenSystemPageDataById(9, i + 1);
            bool isOpen = !((long)PlayerManager.characterInfo.level < pageData.OpenLevel);
            toggles[i].gameObject.SetActive(isOpen);
        }
        // Enabled after visibility is settled so the grid works with the final set of active
        // toggles.
        ToggleGrid.enabled = true;
    }

    /// <summary>
    /// Asks the server for line information once on start; GotoWorldBoss later depends on the line
    /// count via MapPanel.getLinCount.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        requestLineData();
    }
	private void requestLineData()
	{
		NetSocket.Request.c2s_get_line_info req = new NetSocket.Request.c2s_get_line_info();
		NetworkManager.ClientHandle.Send(req);
	}

    /// <summary>
    /// Loads the two camp ltpid lists and the sinister-zone id, then wires drag handlers for the
    /// three boss model areas and the tip button.
    /// </summary>
    protected override void Awake()
    {
        String valueStr = (String)LoadConfigManager.clientGeneralConfig.GetCommonConf("zhengpaiSTFB");
        Ltpidcamp1 = valueStr.split(",");
        String valueStr2 = (String)LoadConfigManager.clientGeneralConfig.GetCommonConf("xiepaiSTFB");
        Ltpidcamp2 = valueStr2.split(",");

       
        // Id passed to GetSinisterZoneInfo with the player's camp the first time the sinister page
        // opens.
        SinisterId = LoadConfigManager.clientGeneralConfig.GetCommonConf("jinzhongSTFB")._int;

        UIEventListener.Get(Modeldrag).onDrag += DragModel;

        // Each upgrade boss model area gets its own handler and cached rotator, so dragging one
        // model does not rotate the other.
        UIEventListener.Get(UpLvBossInfo[0].modepanel.gameObject).onDrag += DragModel1;
        UIEventListener.Get(UpLvBossInfo[1].modepanel.gameObject).onDrag += DragModel2;

        UIEventListener.Get(packUp.gameObject).onClick = checkPackOrSpread;
    }	
	
	
	
    /// <summary>
    /// Toggles the tip button between its two sprite names, clearing the sinister-zone tip text in
    /// one state and loading it from the language table in the other; any other sprite name leaves
    /// both unchanged.
    /// </summary>
    protected void checkPackOrSpread(GameObject go)
    {
        if (packUp.spriteName == "感叹号")
        {
            packUp.spriteName = "问号";
            SinisterZoneTips.text = string.Empty;
        }
        else if (packUp.spriteName == "问号")
        {
            packUp.spriteName = "感叹号";
            SinisterZoneTips.text = SystemManager.database.GetLanguagePark("leveldesc", "level_tips_933");
        }

    }

    public void CenterFinish()
    {
    }

    /// <summary>
    /// Refreshes toggle visibility before selecting the tab, so the tab chosen by OpenType is one
    /// the player is allowed to see; the background texture arrives through a callback and is only
    /// applied when it loaded.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        CheckToggleShow();
        OpenContent(OpenType);
        LuaHelper.LoadTexture("uibg2",(Texture2D tex)=>
        {
            if(tex != null)
            {
                MainBg.mainTexture = tex;
            }
        });
    }
    /// <summary>
    /// Sets each toggle's state from the type, so exactly one of the five is on for values 1 to 5
    /// and none for any other value.
    /// </summary>
    private void OpenContent(int type)
    {
        Trusteeship.Set(type == 1);
        Neutral.Set(type == 2);
        WorldBoss.Set(type == 3);
        UpLvBoss.Set(type == 4);
        SinisterZone.Set(type == 5);
    }

    /// <summary>
    /// Restores the default page and selection state so the next opening starts on the neutral tab
    /// with no preselected child, then releases the background texture.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        OpenType = 2;
        SmallType = 0;
        urlType = -1;
        LuaHelper.UnloadObject("uibg2", false);
    }

    public void Close()
    {
        ShowPad(false);
    }

    /// <summary>
    /// 左侧选项按钮点击
    /// </summary>
    public void LeftOptionValueChanged()
    {
        if (UIToggle.current.value && UIToggle.current.group == 310)
        {
            if (UIToggle.current.name == "Trusteeship")
            {
                _pageIdx = 0;
                UpLvBossMap.SetActive(false);
                WorldTrusteeship.SetActive(true);
                NeutralMap.SetActive(false);
                WorldBossMap.SetActive(false);
                SinisterContent.SetActive(false);
                onOpenWorldBoss();
            }
            else if (UIToggle.current.name == "NeutralMap")
            {
                // Forces a refresh when the first neutral child is auto-clicked, because
                // InitNeutralMapDown returns early when the index is unchanged.
                CurrentNeutralIndex = -1;
                _pageIdx = 1;
                UpLvBossMap.SetActive(false);
                WorldTrusteeship.SetActive(false);
                NeutralMap.SetActive(true);
                // The neutral and sinister pages share the NeutralMap root; the neutral page shows
                // its scroll list while the sinister page hides it and shows SinisterContent
                // instead.
                ScrollViewNeutral.SetActive(true);
                WorldBossMap.SetActive(false);
                SinisterContent.SetActive(false);
                onOpenWorldBoss();
            }
            else if (UIToggle.current.name == "WorldBoss")
            {
                _pageIdx = 2;
                UpLvBossMap.SetActive(false);
                WorldTrusteeship.SetActive(false);
                NeutralMap.SetActive(false);
                WorldBossMap.SetActive(true);
                SinisterContent.SetActive(false);
                onOpenWorldBoss();
            }
            else if (UIToggle.current.name == "UpLvBoss")
            {
                CurrentUpLvIndex = -1;
                _pageIdx = 3;
                WorldTrusteeship.SetActive(false);
                NeutralMap.SetActive(false);
                WorldBossMap.SetActive(false);
                UpLvBossMap.SetActive(true);
                SinisterContent.SetActive(false);
                onOpenWorldBoss();
            }
            else if (UIToggle.current.name == "SinisterZone")
            {
                // Page 4 also reuses NeutralMap's labels, reward slots and buttons, filled by
                // InitSinisterZoneDown.
                _pageIdx = 4;
                WorldTrusteeship.SetActive(false);
                NeutralMap.SetActive(true);
                WorldBossMap.SetActive(false);
                UpLvBossMap.SetActive(false);
                SinisterContent.SetActive(true);
                ScrollViewNeutral.SetActive(false);
                onOpenWorldBoss();
            }
            // Runs only for a toggle that became selected in this group; the else branch also
            // covers toggles from other groups.
            UIToggle.current.GetComponent<UISprite>().enabled = false;
        }
        else
        {
            UIToggle.current.GetComponent<UISprite>().enabled = true;
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    /// <summary>
    /// Hides every trusteeship child, then activates and fills one child per config row with its
    /// template id, map id, map name, coordinates and level.
    /// </summary>
    private void InitTrusteeshipContent(Variant msg)
    {
        for (int i = 0; i < WorldTrusteeshipChild.Length; i++)
        {
            WorldTrusteeshipChild[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < msg._arr.Count; i++)
        {
            WorldTrusteeshipChild[i].InitTrusteeship(i, msg._arr[i]["tpid"], msg._arr[i]["mapid"], msg._arr[i]["mapname"], msg._arr[i]["x"], msg._arr[i]["y"], msg._arr[i]["lvl"]);
        }
    }

    /// <summary>
    /// 初始化右侧多级副本
    /// </summary>
    /// <param name="index"></param>
    /// <param name="text"></param>
    public void InitNeutralMapDown(int index, String text, uint tpid = 0)
    {
        // Clicking the already selected child does nothing; tab switches set the index to -1 so
        // the first click still refreshes.
        if (CurrentNeutralIndex == index)
            return;
        CurrentNeutralIndex = index;
        LastText.text = _setMultiLvlInfo();
        // _setMultiLvlInfo leaves NeutralMapDownData unchanged when it returns early, so this
        // check can still see data from an earlier call.
        if (NeutralMapDownData == null)
            return;

        // Activates one reward slot per drop entry and hides the rest; for example 3 drops and 6
        // slots shows slots 0 to 2.
        int _attsCount = NeutralMapDownData.Length;
        for (int i = 0; i < NeatralMapAwards.Length; i++)
        {
            if (i < _attsCount)
            {
                NeatralMapAwards[i].gameObject.SetActive(true);
                NeatralMapAwards[i].SetValue(NeutralMapDownData._arr[i]["id"]._int);
            }
            else
            {
                NeatralMapAwards[i].gameObject.SetActive(false);
            }
        }
        NeatralMapScrollView.SetDragAmount(0, 0f, false);
        if (LastText.text == string.Empty)
        {
            LastText.text = text;
            ShowcntBtn.SetActive(false);
        }
        else
        {
            ShowcntBtn.SetActive(true);
        }
        // Stores the template id in the label's name so other code can read it back from the
        // widget.
        LastText.name = tpid.ToString();
    }

    /// <summary>
    /// 点击进入多级副本
    /// </summary>
    public void EnterNeutralMap()
    {
        if (_pageIdx == 4)
        {
            Variant playerEnterCnt = GameDataManager.playerEnterData.get_lvl_cnt_str((UInt32)SinisterData["ltpid"]);
            if (playerEnterCnt != null)
            {
                cachePb = null;
                callback = null;
                // The sinister entry passes SinisterMapID as its last argument; the normal entry
                // passes 0.
                GameDataManager.levelData.enter_scritp(SinisterData["ltpid"], 0, _curlvl, false, _curCostTp, false,-1,SinisterMapID);
            }
        }
        else if (_curLvlData != null)
        {
            Variant playerEnterCnt = GameDataManager.playerEnterData.get_lvl_cnt_str((UInt32)_curLvlData["tpid"]);
            if (playerEnterCnt != null)
            {
                cachePb = null;
                callback = null;
                GameDataManager.levelData.enter_scritp(_curLvlData["tpid"], 0, _curlvl, false, _curCostTp, false, -1, 0);
            }
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    /// <summary>
    /// Re-clicks the world-boss child named by SmallType when the panel was opened straight onto
    /// the world-boss tab with a non-zero small type.
    /// </summary>
    public void selectBoss()
    {
        if (OpenType == 3)
        {
            if (SmallType != 0)
            {
                WorldBossChilds[SmallType].ClickMessage();
            }
        }
    }
    /// <summary>
    /// Called by a world-boss child when chosen; stores its index and monster id for the travel
    /// buttons and shows that boss's killer, drops and model.
    /// </summary>
    public void InitWorldBoss(int index, Variant msg)
    {
        CurrentSelectBoss = index;
        CurrentBossMid = msg["mid"];
        _setCurBossInfo(msg);
    }

    /// <summary>
    /// Scrolls the boss list so the given entry is in view: with 8 bosses, index 2 gives (2 + 1) /
    /// 8 = 0.375 of the vertical drag range.
    /// </summary>
    private void _setBossBar(int index)
    {
        UIScrollView _scroll = BossParent.GetComponent<UIScrollView>();
        float _percent = (float)(index + 1) / (float)(bossLength);
        _scroll.SetDragAmount(0f, _percent, false);
    }

    /// <summary>
    /// Every frame while active, keeps the boss model's render queue above the panel and counts
    /// down each upgrade boss whose revive timer is running.
    /// </summary>
    void Update()
    {
		if(this.gameObject.activeSelf)
		{
			SetUpRenderQueue();
            for (int i = 0; i < UpLvBossInfo.Length; i++)
            {
                if (UpLvBossInfo[i].isBackTime)
                {
                    // Server time is in milliseconds and NextTime in seconds; for example NextTime
                    // 1000 at 940 seconds leaves 60 seconds, shown in red.
                    long curTime = NetSocket.Connection.cur_server_tm / 1000;
                    int timeNot = (int)(UpLvBossInfo[i].NextTime - curTime);
                    if (timeNot > 0)
                        UpLvBossInfo[i].ReliveTime.text = "[ff0000]" + UIUtility.get_time((uint)timeNot) + "[-]";
                    else
                    {
                        // Once the countdown reaches zero the kill marker is hidden, counting
                        // stops and the label switches to the localized alive text.
                        UpLvBossInfo[i].Kill.SetActive(false);
                        UpLvBossInfo[i].isBackTime = false;
                        UpLvBossInfo[i].ReliveTime.text = SystemManager.database.GetLanguagePark("worldBosssLvl", "alive");
                    }
                }
            }
		}
    }

    /// <summary>
    /// Finds the draw call of the panel named "Pad_GetTreasure" (the last match in the active list)
    /// and places every renderer under the boss model one queue above it, so the 3D model draws
    /// after, and so over, the panel's UI.
    /// </summary>
    void SetUpRenderQueue()
    {
        UIDrawCall drawCall = null;
        if (bossModelTrs != null)
        {
            for (int i = 0; i < UIDrawCall.activeList.size; i++)
            {
                if (UIDrawCall.activeList[i].panel.name == "Pad_GetTreasure")
                {
                    drawCall = UIDrawCall.activeList[i];
                }
            }
        }
        if (drawCall != null)
        {
            int _finalQuee = drawCall.finalRenderQueue + 1;
            setFinalQueu(bossModelTrs, _finalQuee);
        }

    }

    /// <summary>
    /// Writes the queue to the material of every skinned mesh, mesh, legacy particle and
    /// particle-system renderer under trans, including inactive-excluded children as
    /// GetComponentsInChildren returns only active ones by default.
    /// </summary>
    void setFinalQueu(Transform trans, int _finalQuee)
    {
        foreach (var renderer in trans.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            renderer.material.renderQueue = _finalQuee;
        }
        foreach (var render in trans.GetComponentsInChildren<MeshRenderer>())
        {
            render.material.renderQueue = _finalQuee;
        }
        foreach (var parRender in trans.GetComponentsInChildren<ParticleRenderer>())
        {
            parRender.material.renderQueue = _finalQuee;
        }
        foreach (var parSys in trans.GetComponentsInChildren<ParticleSystem>())
        {
            parSys.GetComponent<Renderer>().material.renderQueue = _finalQuee;
        }
    }

    public void GotoWorldBoss()
    {
        if (GUIManager.MapPanel.getLinCount() > 1)
        {
			NetSocket.Request.c2s_change_line req = new NetSocket.Request.c2s_change_line();
			req.idx = 0;
			NetworkManager.ClientHandle.Send(req);
			
            GameDataManager.playerFunData.SetChangeLineAction(() => { GotoTrans(CurrentBossMid, false); });
        }
        else
            GotoTrans(CurrentBossMid, false);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    /// <summary>
    /// Same as GotoWorldBoss but teleports to the boss map first (isFly true) before the auto-fight
    /// begins.
    /// </summary>
    public void GotoWorldBossNow()
    {
        if (GUIManager.MapPanel.getLinCount() > 1)
        {
			NetSocket.Request.c2s_change_line req = new NetSocket.Request.c2s_change_line();
			req.idx = 0;
			NetworkManager.ClientHandle.Send(req);
			
            GameDataManager.playerFunData.SetChangeLineAction(() => { GotoTrans(CurrentBossMid, true); });
        }
        else 
        {
            GotoTrans(CurrentBossMid, true);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    /// <summary>
    /// Each time the panel is shown it requests boss killer information; onOpenWorldBoss waits for
    /// that data before building any page.
    /// </summary>
    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            GameDataManager.worldboss.GetBossKilledInfo();
        }
    }
    /// <summary>
    /// Builds the current page only while the panel is visible and after the boss killer list has
    /// arrived.
    /// </summary>
    public void onOpenWorldBoss()
    {
        if (!IsShow() || GameDataManager.playerFunData.GetAllBossKiller() == null)
            return;
        reflushPageData();
    }

    /// <summary>
    /// Dispatches on _pageIdx; every page except the world-boss page clears the compose item id
    /// first so no boss or item is preselected from an earlier request.
    /// </summary>
    private void reflushPageData()
    {
        if (_pageIdx == 0)
        {
            setComPoseItemId(0);
            _setWorldDropInfo();
        }

        if(_pageIdx == 1)
        {
            setComPoseItemId(0);
            _SetMultilevelTitle();
        }
        else if (_pageIdx == 2)
        {
            reflushPageData2();
            selectBoss();
        }
        else if(_pageIdx == 3)
        {
            setComPoseItemId(0);
            _SetUpLvlevelTitle();
        }
        else if (_pageIdx == 4)
        {
            setComPoseItemId(0);
            SetSinisterZone();
        }
    }

    #region photoshop 打点进入关联物品id

    /// <summary>
    /// Sets the item id that setShowData uses to preselect the boss dropping it.
    /// </summary>
    public void setComPoseItemId(int tpid)
    {
        _composeTpid = tpid;
    }

    public int getComposeItemId()
    {
        return _composeTpid;
    }
    protected Cross.Variant _worldDropConf;

    /// <summary>
    /// Loads the camp's world-drop config once, adds localized item and map names to each row, and
    /// reuses the cached rows on later calls.
    /// </summary>
    protected void _setWorldDropInfo()
    {
        if (_worldDropConf == null)
        {
            _worldDropConf = LoadConfigManager.clientGeneralConfig.GetWorldDropConf((int)PlayerManager.characterInfo.camp);
            for (int i = 0; i < _worldDropConf._arr.Count; i++)
            {
                Variant data = _worldDropConf._arr[i];
                data["name"] = (Variant)SystemManager.database.GetLanguagePark("itemname", data["tpid"]._str);
                data["mapname"] = (Variant)SystemManager.database.GetLanguagePark("mapName", data["mapid"]._str);
            }
        }
        if (_worldDropConf != null)
        {
            InitTrusteeshipContent(_worldDropConf);
        }
    }

    /// <summary>
    /// Picks the ltpid list for camp 1 or 2 (any other camp keeps the previous list), fills one
    /// upgrade child per id and resets the rest with null, then auto-clicks a child.
    /// </summary>
    protected void _SetUpLvlevelTitle()
    {
        if(PlayerManager.characterInfo.camp == 1)
        {
            templtpid = Ltpidcamp1;
        }
        else if(PlayerManager.characterInfo.camp == 2)
        {
            templtpid = Ltpidcamp2;
        }

        for (int i = 0; i < UpLvMapChild.Length; i++)
        {
            if (i < templtpid.Length)
            {
                // Config for the i-th listed level template of the player's camp; the child builds
                // its own row from it.
                Variant _multiLvlConf = LoadConfigManager.clientGeneralConfig.GetMultiLvlConf(Int32.Parse(templtpid[i]), (int)PlayerManager.characterInfo.camp);
                UpLvMapChild[i].gameObject.SetActive(true);
                UpLvMapChild[i].InitNeutralMap(_multiLvlConf, i);
            }else
            {
                UpLvMapChild[i].InitNeutralMap(null, i);
            }
        }
        UpLvMapScrollView.SetDragAmount(0, 0, false);
        // SmallType 1 to 3 on the upgrade tab selects that child; any other value selects child 0.
        if (OpenType == 4 &&  SmallType != 0 && SmallType < 4)
        {
            UpLvMapChild[SmallType].FirstClick();
        }
        else
            UpLvMapChild[0].FirstClick();

    }

    /// <summary>
    /// 初始化右侧多级副本
    /// </summary>
    /// <param name="index"></param>
    /// <param name="text"></param>
    public void InitUpLvMapDown(int index, String text, uint tpid = 0)
    {
        if (CurrentUpLvIndex == index)
            return;
        CurrentUpLvIndex = index;
        UpLvLastText.text = _setUpLvLvlInfo();
        if (NeutralMapDownData == null)
            return;
        int _attsCount = NeutralMapDownData.Length;
        for (int i = 0; i < UpLvMapAwards.Length; i++)
        {
            if (i < _attsCount)
            {
                UpLvMapAwards[i].gameObject.SetActive(true);
                UpLvMapAwards[i].SetValue(NeutralMapDownData._arr[i]["id"]._int);
            }
            else
            {
                UpLvMapAwards[i].gameObject.SetActive(false);
            }
        }
        UpLvMapScrollView.SetDragAmount(0, 0f, false);
        if (UpLvLastText.text == string.Empty)
        {
            UpLvLastText.text = text;
            UpLvShowcntBtn.SetActive(false);
        }
        else
        {
            UpLvShowcntBtn.SetActive(true);
        }
        UpLvLastText.name = tpid.ToString();
    }

    /// <summary>
    /// Builds the upgrade details for templtpid[CurrentUpLvIndex]: reads the player's current
    /// difficulty, returns the remaining-count text, sets the entry item and buy button, fills both
    /// boss cards with revive state and models, and stores the drop list.
    /// </summary>
    public string _setUpLvLvlInfo()
    {
        uint _ltpid = uint.Parse(templtpid[CurrentUpLvIndex]);
        Variant _multiLvlConf = LoadConfigManager.clientGeneralConfig.GetMultiLvlConf((int)_ltpid, (int)PlayerManager.characterInfo.camp);
        _curLvlData = LoadConfigManager.svrLevelConfig.get_level_data(_ltpid);
        if (_curLvlData == null)
        {
            return string.Empty;
        }
        Variant _playDiff = GameDataManager.playerEnterData.GetDiff(_curLvlData);
        // The player's difficulty level, used both to index diff_lvl and to filter the boss lookup
        // below.
        _curlvl = _playDiff["lv"];
        Variant _level = _curLvlData["diff_lvl"][_curlvl];
        string result = string.Empty;
        if (_level.ContainsKey("cost_ch"))
        {
            UpLvBuyitemBtn.SetActive(true);
            // Only the first cost choice and its first cost entry are read; the share type drives
            // the count text and the optional expenditm entry drives the item requirement.
            _curCostTp = _level["cost_ch"]._arr[0]["tp"]._int;
            result = _setLevelNeed(_level["cost_ch"]._arr[0]["cost"][0]["share"]._arr[0]["tp"]._int);
            if (_level["cost_ch"]._arr[0]["cost"][0].ContainsKey("expenditm") && _level["cost_ch"]._arr[0]["cost"][0]["expenditm"] != null && _level["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0].ContainsKey("tpid"))
            {
                itemId = _level["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["tpid"]._int;
                itemCnt = _level["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["cnt"]._int;
                UpLvItemText.gameObject.SetActive(true);
                UpLvItemText.text = _setCondition(_level["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["tpid"]._int, _level["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["cnt"]._int);
                UpLvBuyitemBtn.SetActive(true);
            }
            else
            {
                UpLvItemText.gameObject.SetActive(false);
                UpLvBuyitemBtn.SetActive(false);
            }
        }
        else
        {
            UpLvBuyitemBtn.SetActive(false);
        }


        UInt32 mapId;
        int ltpId = _multiLvlConf["ltpid"];
        monsterArr = new List<Variant>();
        {
            List<Variant> arr;
            // Collects bosses from each difficulty's map, skipping any already in the list, so a
            // boss appearing on several maps is shown once.
            for (int j = 0; j < _multiLvlConf["diff"]._arr.Count; j++)
            {
                UInt32 lvlId = _multiLvlConf["diff"]._arr[j]["lvl"];
                mapId = _multiLvlConf["diff"]._arr[j]["mapid"];

                arr = LoadConfigManager.clientGeneralConfig.getWorldBossConfByLtpid(mapId, (UInt32)ltpId,
                    (UInt32)_curlvl, PlayerManager.characterInfo);

                for (int k = 0; k < arr.Count; k++)
                {
                    if (!monsterArr.Contains(arr[k]))
                    {
                        monsterArr.Add(arr[k]);
                    }
                }
            }
        }

        // Only as many cards as UpLvBossInfo has are filled; extra bosses are not shown and unused
        // cards are left as they were.
        for (int i = 0; i < UpLvBossInfo.Length; i++)
        {
            if (i < monsterArr.Count)
            {
                Variant bossData = monsterArr[i];
                if (bossData == null) continue;
                UInt32 _time = 0;
                string str = string.Empty;

                boss_spawn boss = GetBossReviveTime(bossData["mid"]);
                if (boss != null)
                {
                    _time = boss.respawntm;
                }
                long cur_time = NetSocket.Connection.cur_server_tm / 1000;
				int timeNot = 0;
				// A respawn time of 0 means no pending respawn, so timeNot stays 0 and the boss
				// counts as alive.
				if(_time>0)
                	timeNot = (int)((uint)_time - cur_time);

                // A positive remainder starts the countdown that Update continues; for example
                // respawn 1200 at 1100 seconds shows 100 seconds and the kill marker.
                if (timeNot > 0)
                {
                    str = UIUtility.get_time((uint)timeNot);
                    UpLvBossInfo[i].isBackTime = true;
                    UpLvBossInfo[i].Kill.SetActive(true);
                    UpLvBossInfo[i].NextTime = _time;
                }
                else if (boss == null || timeNot <= 0)
                {
                    UpLvBossInfo[i].isBackTime = false;
                    UpLvBossInfo[i].NextTime = 0;
                    UpLvBossInfo[i].Kill.SetActive(false);
                    str = SystemManager.database.GetLanguagePark("worldBosssLvl", "alive");
                }
                UpLvBossInfo[i].ReliveTime.text = str;
                UpLvBossInfo[i].BossNameSprite.LoadTextureNow(bossData["mid"]);

                Variant _bossConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfById(bossData["mid"], PlayerManager.characterInfo);
                // Spawns the boss model from its config image and scale into the card's model
                // panel, where DragModel1 and DragModel2 attach their rotators.
                UpLvBossInfo[i].modepanel.SpawnNuiModel(UpLvBossInfo[i].modepanel.transform, _bossConf["image"], _bossConf["scale"], 0f);
                long dt = NetSocket.Connection.cur_server_tm / 1000 - (long)cur_time;
            }
        }

        _setSingleLvlAwd(_curLvlData, _curlvl);
        return result;
    }
    #endregion

    /// <summary>
    /// Fills one neutral child per config row, then auto-clicks the child named by urlType, falling
    /// back to SmallType when urlType is -1.
    /// </summary>
    protected void _SetMultilevelTitle()
    {
        if (_multiLvlConf == null)
            _multiLvlConf = LoadConfigManager.clientGeneralConfig.GetMultilvlInfo((int)PlayerManager.characterInfo.camp);
        for (int i = 0; i < NeutralMapChild.Length; i++)
        {
            Variant _multiLvlData = _multiLvlConf[i];
            NeutralMapChild[i].gameObject.SetActive(true);
            NeutralMapChild[i].InitNeutralMap(_multiLvlData, i);
        }
        NeatralMapScrollView.SetDragAmount(0, 0, false);
        if (urlType != -1)
        {
            NeutralMapChild[urlType].FirstClick();
        }
        else
            NeutralMapChild[SmallType].FirstClick();
    }

    /// <summary>
    /// 设置当前多级副本的题目
    /// </summary>
    /// <param name="data"></param>
    public string _setMultiLvlInfo()
    {
        Variant _multiLvlData = null;
        // Page 4 takes its row from SinisterData instead of the multi-level config.
        if (_pageIdx == 4)
        {
            _multiLvlData = SinisterData;
        }
        else
        {
            if (_multiLvlConf == null)
                _multiLvlConf = LoadConfigManager.clientGeneralConfig.GetMultilvlInfo((int)PlayerManager.characterInfo.camp);
            if (_multiLvlConf == null) return string.Empty;
            _multiLvlData = _multiLvlConf[CurrentNeutralIndex];
        }
        if (_multiLvlData == null)
            return string.Empty;
        _curLvlData = LoadConfigManager.svrLevelConfig.get_level_data(_multiLvlData["ltpid"]);
        if (_curLvlData == null)
        {
            return string.Empty;
        }

        Variant _playDiff = GameDataManager.playerEnterData.GetDiff(_curLvlData);
        _curlvl = _playDiff["lv"];

        Variant _diff = _curLvlData["diff_lvl"][_curlvl];


        string result = string.Empty;
        // Cleared so a difficulty with no cost choice does not keep the previous level's cost
        // type.
        _curCostTp = 0;
        if (_diff.ContainsKey("cost_ch"))
        {
            BuyitemBtn.SetActive(true);
            _curCostTp = _diff["cost_ch"]._arr[0]["tp"]._int;
            result = _setLevelNeed(_diff["cost_ch"]._arr[0]["cost"][0]["share"]._arr[0]["tp"]._int);
            if (_diff["cost_ch"]._arr[0]["cost"][0].ContainsKey("expenditm") && _diff["cost_ch"]._arr[0]["cost"][0]["expenditm"] != null && _diff["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0].ContainsKey("tpid"))
            {
                itemId = _diff["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["tpid"]._int;
                itemCnt = _diff["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["cnt"]._int;
                ItemText.gameObject.SetActive(true);
                ItemText.text = _setCondition(_diff["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["tpid"]._int, _diff["cost_ch"]._arr[0]["cost"][0]["expenditm"]._arr[0]["cnt"]._int);
                BuyitemBtn.SetActive(true);
            }
            else
            {
                ItemText.gameObject.SetActive(false);
                BuyitemBtn.SetActive(false);
            }
        }
        else
        {
            BuyitemBtn.SetActive(false);
        }

        UInt32 mapId;
        int ltpId = _multiLvlData["ltpid"];
        monsterArr = new List<Variant>();
        {
            List<Variant> arr;
            for (int i = 0; i < _multiLvlData["diff"]._arr.Count; i++)
            {
                UInt32 lvlId = _multiLvlData["diff"]._arr[i]["lvl"];
                mapId = _multiLvlData["diff"]._arr[i]["mapid"];

                arr = LoadConfigManager.clientGeneralConfig.getWorldBossConfByLtpid(mapId, (UInt32)ltpId,
                    (UInt32)_curlvl, PlayerManager.characterInfo);

                for (int j = 0; j < arr.Count; j++)
                {
                    if (!monsterArr.Contains(arr[j]))
                    {
                        monsterArr.Add(arr[j]);
                    }
                }
            }
        }

        // Cards beyond the boss count are hidden; each shown card gets area, name, revive text and
        // drop text from the language table keyed by the boss id.
        for (int i = 0; i < BossInfo.Length; i++)
        {
            if (i < monsterArr.Count)
            {
                BossInfo[i].obj.SetActive(true);
                Variant bossData = monsterArr[i];
                if (bossData == null) continue;
                UInt32 _time = 0;
                string str = string.Empty;

                boss_spawn boss = GetBossReviveTime(bossData["mid"]);
                if (boss != null)
                {
                    _time = boss.respawntm;
                }
                long cur_time = NetSocket.Connection.cur_server_tm / 1000;
				int timeNot = 0;
				if(_time>0)
                	timeNot = (int)((uint)_time - cur_time);
                if (timeNot > 0)
                {
                    str = UIUtility.get_time((uint)timeNot);
                }
                else if (boss == null || timeNot <= 0)
                {
                    str = SystemManager.database.GetLanguagePark("worldBosssLvl", "alive");
                }

                BossInfo[i].area.text = SystemManager.database.GetLanguagePark("areaName", bossData["mid"]);
                BossInfo[i].BossName.text = SystemManager.database.GetLanguagePark("monName", bossData["mid"]);
                BossInfo[i].ReliveTime.text = str;
                BossInfo[i].DropItem.text = SystemManager.database.GetLanguagePark("gift", bossData["mid"]);
                // The button's name holds the boss id; OnClickAttenBeatBoss parses it back.
                BossInfo[i].AttionBtn.name = bossData["mid"];
                BossInfo[i].HasAttion.name = SystemManager.database.GetLanguagePark("monName", bossData["mid"]);

                long dt = NetSocket.Connection.cur_server_tm / 1000;
                BossInfo[i].HasAttion.SetActive(false);
                BossInfo[i].AttionBtn.SetActive(false);
				// Reminder buttons only appear while the boss is dead; the PlayerPrefs key
				// beatBoss_<cid>_<mid> holds the respawn time saved when the player subscribed.
				if(timeNot > 0)
                	if (PlayerPrefs.HasKey("beatBoss_" + PlayerManager.characterInfo.cid + "_" + bossData["mid"]))
                    {
                        // A saved time still ahead of now shows the subscribed state; a passed one
                        // shows the subscribe button again.
                        int diff = Convert.ToInt32(PlayerPrefs.GetInt("beatBoss_" + PlayerManager.characterInfo.cid + "_" + bossData["mid"]) - Convert.ToInt32(dt));
                        if (diff > 0)
                        {
                            BossInfo[i].HasAttion.SetActive(true);
                        }
                        else
                        {
                            BossInfo[i].AttionBtn.SetActive(true);
                        }
                        // A saved time that differs from the current respawn time belongs to an
                        // earlier death, so the key is removed and the subscribe button returns.
                        if (PlayerPrefs.GetInt("beatBoss_" + PlayerManager.characterInfo.cid + "_" + bossData["mid"]) != _time)
                        {
                            PlayerPrefs.DeleteKey("beatBoss_" + PlayerManager.characterInfo.cid + "_" + bossData["mid"]);
                            BossInfo[i].HasAttion.SetActive(false);
                            BossInfo[i].AttionBtn.SetActive(true);
                        }
                    }
                    else
                    {
                        BossInfo[i].AttionBtn.SetActive(true);
                    }
            }
            else
            {
                BossInfo[i].obj.SetActive(false);
            }
        }

        _setSingleLvlAwd(_curLvlData, _curlvl);
        return result;
    }

    /// <summary>
    /// Subscribes to a boss's revive: saves its respawn time under the per-character key, queues a
    /// push message due in the remaining seconds, then swaps the subscribe button for the
    /// subscribed marker.
    /// </summary>
    public void OnClickAttenBeatBoss(GameObject go, GameObject hasBtn)
    {

        boss_spawn boss = GetBossReviveTime(uint.Parse(go.name));
        UInt32 _time = 0;
        if (boss != null)
        {
            _time = boss.respawntm;
        }
        long cur_time = NetSocket.Connection.cur_server_tm / 1000;
        // With no spawn record the respawn time is 0, so the saved value is 0 and the delay is
        // negative.
        int timeNot = (int)((uint)_time - cur_time);
        PlayerPrefs.SetInt("beatBoss_" + PlayerManager.characterInfo.cid + "_" + go.name, (int)_time);
        if (BossPushMesMgr.Instance != null)
        {
            BossPushMesMgr.Instance.InsertBossRelivePushMsgInfo(hasBtn.name, SystemManager.database.GetLanguagePark("lan_panel", "gettrea1"), timeNot);
        }
        go.SetActive(false);
        hasBtn.SetActive(true);
    }

    public boss_spawn GetBossReviveTime(UInt32 mid)
    {
        return GameDataManager.worldboss.GetBossData(mid);
    }

    /// <summary>
    /// 母组
    /// </summary>
    /// <param name="ltpid"></param>
    /// <returns></returns>
    protected string _setLevelNeed(int ltpid)
    {
        string _st = String.Empty;
        Variant _config = LoadConfigManager.svrGeneralConfig.GetLevelShare((uint)(ltpid));
        msg_lvlshare _db = GameDataManager.levelData.GetLvlShareByTp((uint)ltpid);
        string template = SystemManager.database.GetLanguagePark("script_act", "last_cnt_1");
        if (_db != null)
        {
            // Counts of zero or below are shown in red; for example cntleft 0 gives a red "0" and
            // turns the red dot off.
            String _str = _db.cntleft > 0 ? _db.cntleft.ToString() : "[ff0000]" + _db.cntleft;
            _st += DebugTrace.Printf(template, new string[] { _str });
            if (_pageIdx == 1)
            {
                NeutralRed.SetActive(_db.cntleft != 0);
            }
            checkRed = _db.cntleft != 0;
        }
        else
        {
            // Without a server share record the daily limit from config is shown, and the red dot
            // is on.
            String _str = _config["dailyrep"]._int > 0 ? _config["dailyrep"]._str : "[ff0000]" + _config["dailyrep"]._str;
            _st += DebugTrace.Printf(template, new string[] { _str });
            if (_pageIdx == 1)
            {
                NeutralRed.SetActive(true);
            }
            checkRed = true;
        }

        return _st;
    }

    /// <summary>
    /// Builds the item requirement text, green when the bag holds at least cnt of the item and red
    /// otherwise; for example needing 3 while holding 2 gives red "name*3".
    /// </summary>
    private string _setCondition(int tpid, int cnt)
    {
        string _str = SystemManager.database.GetLanguagePark("script_act", "needitm");
        string color = "[ff0000]";
        if (PlayerManager.bagPacks.GetItemCount(tpid) >= cnt)
            color = "[00ff00]";
        string result = _str + color + SystemManager.database.GetLanguagePark("itemname", tpid.ToString()) +
            "*" + cnt;
        return result;
    }

    /// <summary>
    /// Stores the drop list for level template data["tpid"] at difficulty lv for the reward slots.
    /// </summary>
    private void _setSingleLvlAwd(Variant data, int lv)
    {
        Variant _drop = GameDataManager.levelData.GetItems(data["tpid"], lv);
        NeutralMapDownData = _drop;
    }

    /// <summary>
    /// Refreshes the world-boss list from the server spawn data, keeping only bosses on world maps.
    /// </summary>
    private void reflushPageData2()
    {
        _needPro = false;
        if (_isfirstOpen)
        {
            _isfirstOpen = false;
            _live = SystemManager.database.GetLanguagePark("script_act", "live");
        }

        List<boss_spawn> _failyArr = getWorldBossArr(GameDataManager.worldboss.GetAllBossInfo());
        if (_failyArr != null && _failyArr.Count > 0)
        {
            GetAllBossData(_failyArr,true);
        }

    }

    /// <summary>
    /// 获取正常的boss列表
    /// </summary>
    /// <param name="bossArr"></param>
    /// <returns></returns>
    protected List<boss_spawn> getWorldBossArr(List<boss_spawn> bossArr)
    {
        List<boss_spawn> tempArr = new List<boss_spawn>();
        for (int i = 0; i < bossArr.Count; i++)
        {
            boss_spawn data = bossArr[i];
            int idx = isWorldBoss(data);
            if (idx == -1)
            {
                continue;
            }
            data.idx = (UInt32)idx;
            tempArr.Add(data);
        }
        tempArr.Sort((boss_spawn small, boss_spawn big) =>
        {
            return small.idx.CompareTo(big.idx);
        });
        return tempArr;
    }

    protected int isWorldBoss(boss_spawn mon)
    {
        Variant bossConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfById((int)mon.mid, PlayerManager.characterInfo);
        int idx = isWorldMap(bossConf["mapid"]);
        return idx;
    }

    /// <summary>
    /// Returns the position of mapid in the world-map list, or -1 when absent.
    /// </summary>
    protected int isWorldMap(UInt32 mapid)
    {
        List<Variant> arr = LoadConfigManager.clientGeneralConfig.getAllWorldmap();
        for (int i = 0; i < arr.Count; i++)
        {
            if (arr[i]["mapid"]._uint == mapid)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Copies the new respawn time into the matching cached entry and, while the boss is still
    /// dead, adds it to _leftData and marks it dead.
    /// </summary>
    private void tofreshSingle(boss_spawn mon)
    {
        Variant data;
        for (int i = 0; i < _worldBossData.Count; i++)
        {
            data = _worldBossData[i];
            if (data["mid"]._uint == mon.mid)
            {
                data["respawntm"] = (Variant)mon.respawntm;
                long cur_time = NetSocket.Connection.cur_server_tm / 1000;
                int timeNot = data["respawntm"]._int - Convert.ToInt32(cur_time);
                if(timeNot >0)
                {
                    _needPro = true;
                    _leftData.Add(data);
                    
                    onBossliveChange(data["mid"], false);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Adds entries only when the cached count differs from the server list, skipping bosses
    /// already cached (whose respawn times IsHadAdd updates) and other camps' bosses, then sorts
    /// and redraws.
    /// </summary>
    private void GetAllBossData(List<boss_spawn> bossArr, bool needFresh=false)
    {
        bool result = _worldBossData.Count != bossArr.Count;
        if (result)
        {

            for (int i = 0; i < bossArr.Count; i++)
            {
                boss_spawn node = bossArr[i];
                if (!IsHadAdd(node))
                {
                    Variant mon_conf = LoadConfigManager.svrMonsterConfig.get_monster_data(node.mid);
                    if (mon_conf == null)
                    {
                        // A missing monster, boss or map config ends the whole call, so no sort,
                        // refresh or redraw happens for that update.
                        return;
                    }
                    Variant _bossConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfById((int)node.mid, PlayerManager.characterInfo);
                    if (_bossConf == null)
                    {
                        return;
                    }

                    //只显示自己对应阵营的
                    if (_bossConf.ContainsKey("camp") && _bossConf["camp"]._uint != PlayerManager.characterInfo.camp)
                    {
                        continue;
                    }

                    UInt32 mapid = _bossConf["mapid"];
                    mapsInfo mp_info = LoadConfigManager.svrMapConfig.getMapConfigByMapid(mapid);
                    if (mp_info == null)
                    {
                        return;
                    }
                    string mp_nm = mp_info.name;
                    string script = SystemManager.database.GetLanguagePark("script_act", "desc2");
                    script = DebugTrace.Printf(script, new string[] { _bossConf["level"]._str, mp_nm });
                    string _line = SystemManager.database.GetLanguagePark("script_act", "1line");
                    // Each entry carries respawn time, id, level, map name with line suffix,
                    // localized name, images, description and teleport position for the boss child
                    // widgets.
                    Variant grp = APP.createGroup("respawntm", node.respawntm
                                                  , "mid", node.mid
                                                  , "lvl", _bossConf["level"]._str
                                                  , "map", mp_nm + _line
                                                  , "name", SystemManager.database.GetLanguagePark("monName", _bossConf["mid"]._str)
                                                  , "img", _bossConf["boss_img"]._str
                                                  , "bg", "tilemap_" + node.mid
                                                  , "script", script
                                                  , "pos", _bossConf["transpos"]._str);
                    if (!_bossConf["color"]._str.IsNullOrEmpty())
                    {
                        grp["color"] = _bossConf["color"];
                    }
                    _worldBossData.Add(grp);
                }
            }
            // Orders by boss level, then by monster id; two level-50 bosses with ids 3 and 7 sort
            // as 3 then 7.
            _worldBossData.Sort(delegate(Variant small, Variant big)
            {
                if (small["lvl"]._uint < big["lvl"]._uint)
                {
                    return -1;
                }
                else if (small["lvl"]._uint > big["lvl"]._uint)
                {
                    return 1;
                }
                else
                {
                    return small["mid"]._uint.CompareTo(big["mid"]._uint);
                }
            });
        }
        if (needFresh)
        {
            boss_spawn node;
            for (int i = 0; i < bossArr.Count; i++)
            {
                node = bossArr[i];
                tofreshSingle(node);
            }
        }
        if (IsShow())
            setShowData(_worldBossData);
    }

    /// <summary>
    /// Reports whether the boss is already cached and, if so, updates its respawn time in place.
    /// </summary>
    private bool IsHadAdd(boss_spawn data)
    {
        for (int i = 0; i < _worldBossData.Count; i++)
        {
            Variant item = _worldBossData[i];
            if (item["mid"]._uint == data.mid)
            {
                item["respawntm"] = (Variant)data.respawntm;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Computes display fields for each entry (remaining time or alive text, die, dark when dead or
    /// above the player's level, select) and fills one child per entry, hiding spare children.
    /// </summary>
    private void setShowData(List<Variant> arr)
    {
        _leftData = new List<Variant>();
        _needPro = false;
        UInt32 _level = PlayerManager.characterInfo.level;
        if (arr != null && arr.Count > 0)
        {
            List<Variant> destArr = new List<Variant>();
            for (int i = 0; i < arr.Count; i++)
            {
                Variant data = arr[i];
                long cur_time = NetSocket.Connection.cur_server_tm / 1000;
                // Respawn time minus current server seconds; zero or less means the boss is up.
                int timeNot = data["respawntm"]._int - Convert.ToInt32(cur_time);
                if (timeNot <= 0)
                {
                    data["left"] = (Variant)_live;
                }
                else
                {
                    _needPro = true;
                    data["left"] = (Variant)TimerManager.get_time_ydms((UInt32)timeNot, false);
                    _leftData.Add(data);
                }

                data["die"] = (Variant)(timeNot > 0);
                data["dark"] = (Variant)(timeNot > 0 || data["lvl"]._uint > _level);
                data["select"] = (Variant)false;
                destArr.Add(data);
            }
            #region 打点相关
            //根据依赖物品立即显示物品
            bool isOtherWise = true;
            if (destArr.Count > 0)
            {
                // With a compose item id set, the first boss whose drop items include it is
                // selected; without one, the first boss is.
                int _tempTpid = getComposeItemId();
                if (_tempTpid > 0)
                {
                    for (int j = 0; j < destArr.Count; j++)
                    {
                        if (!isOtherWise) break;
                        Variant _dataConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfById(destArr[j]["mid"], PlayerManager.characterInfo);
                        for (int i = 0; i < _dataConf["items"]._arr.Count; i++)
                        {
                            Variant _itemData = _dataConf["items"]._arr[i];
                            if (_itemData["tpid"]._int == _tempTpid)
                            {
                                destArr[j]["select"] = (Variant)true;
                                isOtherWise = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    destArr[0]["select"] = (Variant)true;
                }

            }
            #endregion
            for (int i = 0; i < WorldBossChilds.Length; i++)
            {
                if (i < destArr.Count)
                {
                    WorldBossChilds[i].InitBossChild(destArr[i], i);
                }
                else
                {
                    WorldBossChilds[i].gameObject.SetActive(false);
                }
                bossLength = destArr.Count;
            }
        }
    }

    /// <summary>
    /// Number of bosses shown, set by setShowData and used by _setBossBar to turn an index into a
    /// scroll fraction.
    /// </summary>
    int bossLength;

    /// <summary>
    /// Shows the killer line, drop items and 3D model for the chosen boss; returns early without
    /// changes when data is null or the boss config is missing.
    /// </summary>
    protected void _setCurBossInfo(Variant data)
    {
        if (data == null)
        {
            return;
        }

        Variant info = new Variant();
        if (data.ContainsKey("name"))
        {
            info["nm"] = data["name"];
        }
        if (data.ContainsKey("img"))
        {
            info["img"] = data["img"];
        }
        msg_k_boss kill = GameDataManager.playerFunData.GetBossKiller(data["mid"]);
        if (kill != null)
        {
            info["killer"] = "[e9c793]" + SystemManager.database.GetLanguagePark("ui_text", "WorldBoss_tile_3") + "[e9c793]" + kill.name;
        }
        else
        {
            info["killer"] = string.Empty;
        }
        KillerName.text = info["killer"];


        Variant _bossConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfById(data["mid"], PlayerManager.characterInfo);
        if (_bossConf == null)
        {
            return;
        }
        _bossDropArr = _bossConf["items"];
        _setCurBossDrop();

        // Old models are destroyed before loading, so GetChild(0) in the load callback and in
        // DragModel refers to the new one.
        NGUITools.DestroyChildren(bossModelTrs);
        // Model scale defaults to 120 unless the config has a "scare" value.
        int scare = 120;
        if (_bossConf.ContainsKey("scare"))
            scare = _bossConf["scare"];
        GameManager.assetBundleNew.CreateUIModelAB(_bossConf["image"], bossModelTrs,false, true, scare, () =>
            {
                Animator anim = bossModelTrs.transform.GetChild(0).GetComponent<Animator>();
                if (anim != null)
                {				
                    // Plays Action 1 on load, then a timer with delay 200 sets it to -1; the anim
                    // null check covers the model being destroyed before the timer fires.
                    anim.SetInteger("Action", 1);
                    TimerHeap.AddTimer(200, 0, () =>
                        {
                            if (anim != null)
                            {
                            	anim.SetInteger("Action", -1);
                            }
                        });
                }
            });
    }

    /// <summary>
    /// Rotators are added lazily on first drag; after a model is destroyed Unity's null comparison
    /// makes the cached reference compare equal to null, so a new one is added to the next model.
    /// </summary>
    private UIDragRotation _dragRotate = null;
    private UIDragRotation _dragRotate1 = null;
    private UIDragRotation _dragRotate2 = null;    
    private void DragModel(GameObject go, Vector2 delta)
    {
        if(_dragRotate ==null)
           _dragRotate = bossModelTrs.GetChild(0).gameObject.AddComponent<UIDragRotation>();
        if (_dragRotate != null)
            _dragRotate.OnDragObject(delta);
    }
    private void DragModel1(GameObject go, Vector2 delta)
    {
        if (_dragRotate1 == null)
            _dragRotate1 = UpLvBossInfo[0].modepanel.transform.GetChild(0).gameObject.AddComponent<UIDragRotation>();
        if (_dragRotate1 != null)
            _dragRotate1.OnDragObject(delta);
    }

    private void DragModel2(GameObject go, Vector2 delta)
    {
        if (_dragRotate2 == null)
            _dragRotate2 = UpLvBossInfo[1].modepanel.transform.GetChild(0).gameObject.AddComponent<UIDragRotation>();
        if (_dragRotate2 != null)
            _dragRotate2.OnDragObject(delta);
    }

    void onclick(GameObject go)
    {
        Debug.LogError("click");
    }

    /// <summary>
    /// Shows one reward slot per drop item of the selected boss, hides the rest, and scrolls the
    /// list back to its start.
    /// </summary>
    protected void _setCurBossDrop()
    {
        int _attsCount = _bossDropArr._arr.Count;
        for (int i = 0; i < worldBossAwards.Length; i++)
        {
            if (i < _attsCount)
            {
                worldBossAwards[i].gameObject.SetActive(true);
                worldBossAwards[i].SetValue(_bossDropArr._arr[i]["tpid"]);
            }
            else
            {
                worldBossAwards[i].gameObject.SetActive(false);
            }


        }
        BossAwardScrollView.SetDragAmount(0, 0, false);
    }	
	
    /// <summary>
    /// Reads the boss's teleport position "map_x_y" and its own x and y; when flying, teleports to
    /// that map and runs AutoKill from the arrival callback, otherwise starts AutoKill at once, and
    /// then closes the panel.
    /// </summary>
    public void GotoTrans(int mid, bool isFly)
    {
        Variant _pos = LoadConfigManager.clientGeneralConfig.getWorldBossConfById(mid, PlayerManager.characterInfo);
        _lastmid = 0;
        if (_pos == null)
        {
            return;
        }
        string[] _poss = ExtensionMethods.split(_pos["transpos"], "_");
        uint trans_map_id = uint.Parse(_poss[0]);
        uint cmpt_x = uint.Parse(_poss[1]);
        uint cmpt_y = uint.Parse(_poss[2]);
        uint mon_x = _pos["x"];
        uint mon_y = _pos["y"];
        if (isFly)
        {
            Variant extras = new Variant();
            extras.setToDct();
            extras["fun"] = new Variant(() => { AutoKill(trans_map_id, mon_x, mon_y); });
            AImgr.goto_map(trans_map_id, cmpt_x, cmpt_y, true, extras);
        }
        else
            AutoKill(trans_map_id, mon_x, mon_y);
        Close();
    }

    /// <summary>
    /// Stops the current AI, then queues an auto-fight act on the boss position followed by a
    /// cross-map move to it.
    /// </summary>
    private void AutoKill(UInt32 mapint, UInt32 x, UInt32 y)
    {
        PlayController.Instance.components.aiMgr.stop();
        var actmv = new AIActCrossMapMove(APP.createGroup("mpid", mapint, "x", x, "y", y));
        Cross.Variant node = new Cross.Variant();
        node.setToDct();
        node["nodes"] = new Cross.Variant();
        node["nodes"].pushBack(APP.createGroup("x", x, "y", y));
        var auto = new AIActAutoGame(node);
        PlayController.Instance.components.aiMgr.doAct(auto);
        PlayController.Instance.components.aiMgr.doAct(actmv);
    }

    /// <summary>
    /// Sets the entry's die flag to the opposite of flag; with flag false, an entry that is not
    /// dark becomes dark, and a dark one flips only when its level exceeds the player's.
    /// </summary>
    private void onBossliveChange(int mid, bool flag)
    {
        for (int i = 0; i < _worldBossData.Count; i++)
        {
            Variant item = _worldBossData[i];
            if (item["mid"]._int == mid)
            {
                item["die"] = (Variant)(!flag);
                UInt32 _level = PlayerManager.characterInfo.level;
                if (item.ContainsKey("dark"))
                {
                    if (item["dark"]._bool != !flag || item["lvl"]._uint > _level)
                    {
                        item["dark"] = (Variant)(!item["dark"]._bool);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// After a level-up, a dark entry becomes lit once it is neither dead nor above the player's
    /// level; for example boss level 60, player 60 and not dead flips dark to false.
    /// </summary>
    public void onLevelUp()
    {
        if (!IsShow())
        {
            return;
        }
        UInt32 _level = PlayerManager.characterInfo.level;
        for (int i = 0; i < _worldBossData.Count; i++)
        {
            Variant data = _worldBossData[i];
            if (data["dark"]._bool)
            {
                if (data["dark"]._bool != (data["die"]._bool || data["lvl"]._uint > _level))
                {
                    data["dark"] = (Variant)(!data["dark"]._bool);
                }
            }
        }
    }
    private int _lastmid;
    /// <summary>
    /// 使用ai寻路走到boss身边
    /// </summary>
    public void _gotoMap(UInt32 mapid, UInt32 x, UInt32 y)
    {
        PlayController.Instance.components.aiMgr.stop();
        var actmv = new AIActCrossMapMove(APP.createGroup("mpid", mapid, "x", x, "y", y));
        PlayController.Instance.components.aiMgr.doAct(actmv);
    }
    public void _transMap(UInt32 mapid, UInt32 x, UInt32 y)
    {
        AImgr.goto_map(mapid, x, y, true,null);
    }

    private bool _isfirstOpen = true;
    private List<Variant> _worldBossData = new List<Variant>();

    /// <summary>
    /// Buys an extra entry: refuses while free entries remain or when no purchases are left,
    /// otherwise opens the script-enter flow for the current level, passing SinisterMapID on page
    /// 4.
    /// </summary>
    public void clkVipBuy()
    {
        string _st = string.Empty;
        Variant _check = GameDataManager.playerEnterData.GetLevelCntInfo(_curLvlData["tpid"], 1);
        if (_check["free_cnt"]._int32 > 0)
        {
            _st = SystemManager.database.GetLanguagePark("scriptenter", "nobuy");
            UIToolTipManager.Instance.ShowPopTipMessage(_st, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return;
        }
        if (_check["buy_cnt"]._int32 <= 0)
        {
            _st = SystemManager.database.GetLanguagePark("scriptenter", "nobuycnt");
            UIToolTipManager.Instance.ShowPopTipMessage(_st, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return;
        }
        if (_pageIdx == 4)
        {
            GUIManager.ScriptEnter.ToEnterScript(_curLvlData["tpid"], 0, 1, true, false,-1,SinisterMapID);
        }
        else
        {
            GUIManager.ScriptEnter.ToEnterScript(_curLvlData["tpid"], 0, 1, true, false, -1, 0);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    /// <summary>
    /// Opens the shop dialog for the required entry item and count; after a purchase SetItemColor
    /// recolours both requirement labels.
    /// </summary>
    public void buyitem()
    {
        if (itemId > 0)
        {
            TempShop data = new TempShop();
            data.buyType = "shop";
            data.tpid = (uint)itemId;
            data.npcid = 0;
            data.mktp = 1;
            data.gift_cid = -1;
            data.cnt = (uint)itemCnt;
            data.buydata = null;
            data.buyCallback = SetItemColor;
            UIToolTipManager.Instance.ShowShopSecondPad(true,data);
        }
    }
    private void SetItemColor()
    {
        ItemText.text = _setCondition(itemId, itemCnt);
        UpLvItemText.text = _setCondition(itemId, itemCnt);
    }
    #region 邪帅出现

    public UITexture SinisterAd;
    public GameObject SinisterContent;
    public GameObject ScrollViewNeutral;
    private Variant SinisterData;
    private int SinisterId;
    /// <summary>
    /// Map id for the sinister instance, chosen once from a comma-separated common config list by
    /// camp: camp 2 uses the second entry.
    /// </summary>
    uint SinisterMapID = 0;
    /// <summary>
    /// Set by _setLevelNeed to whether any entries remain; CheckRedPoint returns it.
    /// </summary>
    private bool checkRed;

    /// <summary>
    /// Loads the sinister config for the player's camp and its map id once, then fills the shared
    /// detail area.
    /// </summary>
    public void SetSinisterZone()
    {
        if (SinisterData == null)
        {
            SinisterData = LoadConfigManager.clientGeneralConfig.GetSinisterZoneInfo(SinisterId, (int)PlayerManager.characterInfo.camp);
        }
        if (SinisterData == null)
            return;

        if (SinisterMapID == 0)
        {
            List<uint> mapIdList = new List<uint>();

            Variant jinzhongfig = LoadConfigManager.clientGeneralConfig.GetCommonConf("jinzhongfig");
            if (jinzhongfig != null)
            {
                foreach (var item in jinzhongfig._str.split(","))
                {
                    uint i = Convert.ToUInt32(item);
		            mapIdList.Add(i);
                }
                // Camp numbers start at 1, so camp 1 maps to index 0.
                SinisterMapID = mapIdList[(int)PlayerManager.characterInfo.camp - 1];
            }
        }

        InitSinisterZoneDown(string.Empty);
    }

    /// <summary>
    /// Sinister counterpart of InitNeutralMapDown: no same-index guard, and rewards come from the
    /// level's drops at difficulty 1 rather than the player's difficulty.
    /// </summary>
    public void InitSinisterZoneDown(String text, uint tpid = 0)
    {
        LastText.text = _setMultiLvlInfo();
        Variant _drop = GameDataManager.levelData.GetItems(SinisterData["ltpid"], 1);
        if (_drop == null)
            return;
        Variant _attsList = _drop;
        int _attsCount = _drop.Length;
        for (int i = 0; i < NeatralMapAwards.Length; i++)
        {
            if (i < _attsCount)
            {
                NeatralMapAwards[i].gameObject.SetActive(true);
                NeatralMapAwards[i].SetValue(_drop._arr[i]["id"]._int);
            }
            else
            {
                NeatralMapAwards[i].gameObject.SetActive(false);
            }
        }
        NeatralMapScrollView.SetDragAmount(0, 0f, false);
        if (LastText.text == string.Empty)
        {
            LastText.text = text;
            ShowcntBtn.SetActive(false);
        }
        else
        {
            ShowcntBtn.SetActive(true);
        }

        LastText.name = tpid.ToString();
    }
    #endregion
    /// <summary>
    /// Recomputes the remaining-count state without touching the UI text, then reports whether the
    /// red point should show.
    /// </summary>
    public override bool CheckRedPoint()
    {
        _setMultiLvlInfo1();
        return checkRed;
    }

    /// <summary>
    /// 设置当前多级副本的题目
    /// </summary>
    /// <param name="data"></param>
    public void _setMultiLvlInfo1()
    {
        Variant _multiLvlData = null;
        if (_multiLvlConf == null)
            _multiLvlConf = LoadConfigManager.clientGeneralConfig.GetMultilvlInfo((int)PlayerManager.characterInfo.camp);
        if (_multiLvlConf == null) return ;
        _multiLvlData = _multiLvlConf[CurrentNeutralIndex];
        if (_pageIdx == 4)
        {
            _multiLvlData = SinisterData;
            if(_multiLvlData == null)    return;
            _curLvlData = LoadConfigManager.svrLevelConfig.get_level_data(_multiLvlData["ltpid"]);
        }
        if (_curLvlData == null)
        {
            return;
        }

        Variant _playDiff = GameDataManager.playerEnterData.GetDiff(_curLvlData);
        _curlvl = _playDiff["lv"];

        Variant _diff = _curLvlData["diff_lvl"][_curlvl];

        if (_diff.ContainsKey("cost_ch"))
        {
             _setLevelNeed(_diff["cost_ch"]._arr[0]["cost"][0]["share"]._arr[0]["tp"]._int);		
        }
    }
}
