/*
 * Drives the in-level guide panel. OnEnterLevel reads the level config and the server's enter
 * reply, then picks one layout: the scored Simple view through OpenScriptCompt, the tower view
 * through OpenScriptTowerInfo, or a mode-specific sub-guide through OpenLevelDesc. It also records
 * the level's start and end times. Each frame, Update slides the left container and top banner
 * according to leftState and UpDownState, which the click handlers and delayed timers set. While
 * isCompt is set, Update also refreshes the countdown and, at most every two seconds, the star
 * tier. Kill counts live in _leftNum and _totalNum, and OnLeaveLevel clears this per-level state
 * and restores the main UI.
 */
using Cross;
using NetSocket.Request;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class CopyGuidePanel : PadBase
{

    [SerializeField]
    public GameObject TopContainer1;
    [SerializeField]
    public GameObject TopContainer2;

    //左侧容器，副本信息现实及控制
    [SerializeField]
    public GameObject LeftContainer1;

    [SerializeField]
    public GameObject ItemParent;

    [SerializeField]
    public GameObject Simple;

    [SerializeField]
    public GameObject SimpleLeft;

    [SerializeField]
    public GameObject Tower;

    [SerializeField]
    public TowerGuide _towerGuide;


    [SerializeField]
    public GameObject Point;

    [SerializeField]
    public PointGuide _pointGuide;

    [SerializeField]
    public GameObject Marry;

    [SerializeField]
    public MarryGuide _marryGuide;

    [SerializeField]
    public BattleGuide _battleGuide;

    [SerializeField]
    public GameObject Battle;

    [SerializeField]
    public TreasureGuide _treasureGuide;

    [SerializeField]
    public GameObject Treasure;

    [SerializeField]
    public ClanWarGuide _clanWarGuide;

    [SerializeField]
    public GameObject ClanWar;

    [SerializeField]
    public PracticeGuide _practiceGuide;

    [SerializeField]
    public GameObject Practice;

    [SerializeField]
    public FightGuide _fightGuide;

    [SerializeField]
    public GameObject Fight;

    [SerializeField]
    public GetTreasureGuide _getTreasureGuild;

    [SerializeField]
    public CrossBossGuide _crossBossGuild;

    [SerializeField]
    public GameObject Pvp;

    [SerializeField]
    public PvpGuide _getPvpGuild;

    [SerializeField]
    public UILabel timeRemain;

    [SerializeField]
    public UILabel killCount;

    [SerializeField]
    public UILabel info;

    [SerializeField]
    public UILabel score;

    [SerializeField]
    public UISprite btn_arrow;

    [SerializeField]
    public UIButton LeftBuyExp;

    [SerializeField]
    public GameObject Star1;

    [SerializeField]
    public GameObject Star2;

    [SerializeField]
    public GameObject Star3;

    [SerializeField]
    public GameObject OtherBottom;

    [SerializeField]
    public GameObject EXEBottom;

    [SerializeField]
    public GuiBagItem[] EXEShowItems;

    [SerializeField]
    public UIButton[] EXEShowBtns;

    [SerializeField]
    public UILabel[] EXEShowItemPrices;



    /// <summary>
    /// Three reward slots, created on the first setAward call and reused afterwards; setAward fills
    /// at most three of them.
    /// </summary>
    GuiBagItem[] bagitems;
    /// <summary>
    /// Left container slide state read by Update: 0 is idle, 1 moves toward x = 0 (shown), 2 moves
    /// toward x = -379 (hidden).
    /// </summary>
    int leftState = 0;
    /// <summary>
    /// Top banner state read by Update: 0 is idle, 1 lowers TopContainer2 from y = 90 to 0, 2
    /// raises it back to 90 and then swaps TopContainer1 back in.
    /// </summary>
    int UpDownState = 0;

    /// <summary>
    /// Level ids read from the comma-separated "exeLvlId" config, filled on the first OnEnterLevel
    /// while the list is empty; entering one of them switches the bottom bar to the purchase strip.
    /// </summary>
    List<int> _exeLvlId = new List<int>();

    bool _fristScriptCompt = true;

    float _endlvlTm = 0;

    /// <summary>
    /// Set by OpenScriptCompt; gates the countdown and award refresh in Update and the work in
    /// RefreshVkmData.
    /// </summary>
    bool isCompt = false;

    /// <summary>
    /// realtimeSinceStartup at the last setAward call. Starting at 0 means the first refresh
    /// happens once more than two seconds have passed since startup.
    /// </summary>
    private float gap;

    //用在客户端关节开始后到结束前状态改变情况改变处理
    Variant _pkStateDate = null;

    /// <summary>
    /// Index of the score tier that setAward last applied, or -1 for none. OnLeaveLevel resets it
    /// so the first match in a new level always calls SetStar.
    /// </summary>
    int CurrentAwardType = -1;

    List<Variant> _score_awds;

    /// <summary>
    /// Returns every mode view to hidden and the bottom bar to its default, so the next level
    /// starts from one layout chosen by the open methods.
    /// </summary>
    protected override void OnDisable()
    {
        Simple.SetActive(false);
        Tower.SetActive(false);
        Point.SetActive(false);
        Battle.SetActive(false);
        Treasure.SetActive(false);
        ClanWar.SetActive(false);
        Practice.SetActive(false);
        Fight.SetActive(false);
        Pvp.SetActive(false);
        OtherBottom.SetActive(true);
        EXEBottom.SetActive(false);
        _crossBossGuild.gameObject.SetActive(false);
        _getTreasureGuild.gameObject.SetActive(false);

    }

    /// <summary>
    /// Intro sequence after the scoring view opens. At 2 s the left container starts sliding in and
    /// the banner drops. At 5 s the banner rises and the left container slides back out. Each start
    /// only takes effect if its container is resting at the expected end position.
    /// </summary>
    public void OnPlayerIn()
    {
        APP.Instance.timer.doOnce(2000, OnStarLeftFadeOut, true);
        APP.Instance.timer.doOnce(2000, OnClickTopDown, true);
        APP.Instance.timer.doOnce(5000, OnClickTopUp, true);
        APP.Instance.timer.doOnce(5000, OnClickLeftFadeIn, true);
    }

    public void OnClickExit()
    {

        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

        // The quit callback runs only on confirm; the cancel action is null, so cancelling just
        // closes the dialog.
        UIToolTipManager.Instance.ShowDialogTip(
            SystemManager.database.GetLanguagePark("newpanel", "quitlvl"),
            delegate()
            {
                GameDataManager.levelData.OutLevel();
            },
            null,
            true,
            "確 定",
            "取 消");
    }

    public void OnClickBuyExp()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

        // The item id comes from the "exp_item" common config. With no matching item config the
        // click does nothing.
        uint tpid = (uint)LoadConfigManager.clientGeneralConfig.GetCommonConf("exp_item");
        Variant itemData = LoadConfigManager.svrItemConfig.get_item_conf(tpid);
        if (itemData == null)
        {
            return;
        }
        TempShop tpShop = new TempShop();
        tpShop.buyType = "shop";
        tpShop.tpid = tpid;
        tpShop.mktp = 1;
        tpShop.npcid = 0;
        tpShop.gift_cid = -1;
        tpShop.cnt = 1;
        tpShop.buydata = null;
        
        // Opens the purchase dialog for one unit from the shop, with no NPC and no gift target.
        UIToolTipManager.Instance.ShowShopSecondPad(true, tpShop);
    }

    public void OnClickLeftFade()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

        // Toggles on the last finished slide. before == 1 means the container ended shown, so
        // OnClickLeftFadeIn (which starts hiding) runs. Otherwise OnClickLeftFadeOut (which starts
        // showing) runs.
        if (before == 1)
            OnClickLeftFadeIn();
        else
            OnClickLeftFadeOut();
    }

    public void OnClickLeftFadeIn()
    {

        // Starts the slide toward -379 only when the container rests exactly at 0. Update snaps to
        // that exact value, so a click mid-slide is ignored.
        if (LeftContainer1.transform.localPosition.x == 0)
        {
            leftState = 2;
        }
        // The joystick comes back only when no other pad is in the active list, so it is not shown
        // over another open window.
        if (PadBase.activePadBaseListClone == null || PadBase.activePadBaseListClone.Count == 0)
        {
            if (WorldManager.Instance != null)
            {
                WorldManager.Instance.ShowJoyStick(true);
            }

        }
    }
    public void OnStarLeftFadeOut()
    {
        // Starts the slide toward 0 only from the exact resting position -379. Unlike
        // OnClickLeftFadeOut, it leaves the joystick alone, so the timed intro does not hide it.
        if (LeftContainer1.transform.localPosition.x == -379f)
        {
            leftState = 1;
        }
    }

    public void OnClickLeftFadeOut()
    {
        if (LeftContainer1.transform.localPosition.x == -379f)
        {
            leftState = 1;
        }
        // The joystick is hidden as soon as this is called, even if the container was not at rest
        // and no slide started.
        if (WorldManager.Instance != null)
            WorldManager.Instance.ShowJoyStick(false);
    }

    public bool IsLeftContainerShowed()
    {
        // While a slide runs, the answer is its target: state 1 counts as shown, state 2 as
        // hidden. When idle, shown means x >= 0.
        if (leftState == 0)
        {
            return LeftContainer1.transform.localPosition.x >= 0f;
        }
        else if (leftState == 1)
        {
            return true;
        }
        else if (leftState == 2)
        {
            return false;
        }
        return false;
    }

    public bool IsGetTreasureLeftShow()
    {
        // Returns false when the treasure sub-guide is not assigned; otherwise that guide decides.
        if (_getTreasureGuild == null)
            return false;
        return _getTreasureGuild.IsLeftContainerShowed();
    }


    public void OnClickTopDown()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

        // Swaps to the second banner and places it at y = 90. Update then lowers it 3 units per
        // frame, reaching 0 after 30 frames.
        TopContainer1.SetActive(false);
        TopContainer2.SetActive(true);
        TopContainer2.transform.localPosition = new Vector3(0, 90, 0);
        UpDownState = 1;
    }

    public void OnClickTopUp()
    {
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

        // Only sets the state. Update raises the banner and swaps the containers back once it
        // reaches y = 90.
        UpDownState = 2;
        
    }

    void Update()
    {
        // All animation and scoring refresh here run only while the Simple view is active; the
        // tower and other mode views are not animated by this method.
        if (Simple.activeSelf)
        {

            if (leftState == 1)
            {
                // 30 units per frame: from -379 it takes 13 frames (-379 + 390 = 11 >= 0) before
                // it snaps to exactly 0. The snap matters because the slide-start methods compare
                // positions for exact equality.
                LeftContainer1.transform.localPosition += new Vector3(30, 0, 0);
                Vector3 temp = LeftContainer1.transform.localPosition;
                if (temp.x >= 0)
                {
                    leftState = 0;
                    // Records the finished direction for OnClickLeftFade. The arrow faces 0
                    // degrees when shown and 180 when hidden.
                    before = 1;
                    btn_arrow.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    LeftContainer1.transform.localPosition = Vector3.zero;
                }
            }
            else if (leftState == 2)
            {
                LeftContainer1.transform.localPosition += new Vector3(-30, 0, 0);
                Vector3 temp = LeftContainer1.transform.localPosition;
                // From 0, 13 frames give -390 <= -379, then the position snaps to exactly -379.
                if (temp.x <= -379)
                {
                    leftState = 0;
                    before = 2;
                    btn_arrow.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 180f));
                    LeftContainer1.transform.localPosition = new Vector3(-379, 0, 0);
                }
            }

            if (UpDownState == 1)
            {
                TopContainer2.transform.localPosition += new Vector3(0, -3, 0);
                Vector3 temp = TopContainer2.transform.localPosition;
                if (temp.y <= 0)
                {
                    UpDownState = 0;
                    // Snapping to 0 keeps the banner from overshooting past the resting position.
                    TopContainer2.transform.localPosition = new Vector3(0, 0, 0);
                }
            }
            else if (UpDownState == 2)
            {
                TopContainer2.transform.localPosition += new Vector3(0, 3, 0);
                Vector3 temp = TopContainer2.transform.localPosition;
                // The position is not snapped here; OnClickTopDown resets it to 90 before the next
                // drop anyway.
                if (temp.y >= 90)
                {
                    UpDownState = 0;
                    TopContainer1.SetActive(true);
                    TopContainer2.SetActive(false);
                }
            }
            if (isCompt)
            {
                onComptProcess();
                // The countdown label updates every frame. The star tier recomputes only after
                // more than 2 real seconds, measured with realtimeSinceStartup so time scaling
                // does not affect it.
                if (Time.realtimeSinceStartup - gap > 2.0f)
                {
                    gap = Time.realtimeSinceStartup;

                    setAward();
                }
            }
        }
    }
    public int getRemaintime()
    {
        // cur_server_tm is in milliseconds, so dividing by 1000 gives seconds to compare with
        // _endTm. The difference is then divided into whole minutes with truncation, e.g. 179 s
        // left gives 2.
        long Currenttime = NetSocket.Connection.cur_server_tm / 1000;
        int gap = ((int)_endTm - (int)Currenttime) / 60;
        return gap;
    }
    //副本倒数
    private void onComptProcess()
    {
        long Currenttime = NetSocket.Connection.cur_server_tm / 1000;

        // After the end time passes, the label keeps the last value written.
        if (_endTm > Currenttime)
        {
            string desc = UIUtility.get_time((uint)_endTm - (uint)Currenttime, true, true);
            timeRemain.text = desc;
        }
    }

    //进入副本是的一次显示
    public void OnEnterLevel(Variant lvlConf, s2c_enter_lvl_res data)
    {
        // desc holds a language key for the centred pop tip. It starts as "enterlvl", and the
        // arena, clan and normal branches replace it.
        string desc = string.Empty;
        //有些副本进入以后需要清除VKM上的信息
        if (_exeLvlId == null || _exeLvlId.Count <= 0)
        {
            _exeLvlId = new List<int>();
            // Convert.ToInt32 throws on any entry that is not an integer.
            string[] exeLvl = LoadConfigManager.clientGeneralConfig.GetCommonConf("exeLvlId")._str.split(",");
            for (int i = 0; i < exeLvl.Length; i++)
            {
                _exeLvlId.Add(Convert.ToInt32(exeLvl[i]));
            }
        }

        // Levels with a PK-mode entry get their PK state switched one second after entry, not
        // immediately.
        Variant pkstatedata = LoadConfigManager.clientGeneralConfig.GetOpenPKModeConf(lvlConf["tpid"]._int);
        if (pkstatedata != null)
        {
            _delayChangePKState(pkstatedata);
        }
        Variant levelmis = LoadConfigManager.svrLevelConfig.get_levelmis_data(lvlConf["tpid"]);

        Variant buff = LoadConfigManager.clientGeneralConfig.lvl_need_buy_buff(lvlConf["tpid"]);

        int campid = (int)LoadConfigManager.clientGeneralConfig.GetCommonConf("campid");
        desc = "enterlvl";
        // Branch order decides the layout: a true show_course wins over the arena, clan and camp
        // checks.
        if (lvlConf.ContainsKey("show_course") && lvlConf["show_course"]._bool)
        {
        

            // Merges every side branch's kill targets into data.km, changing the reply object
            // itself so later readers see one combined list.
            if (data.km != null && data.sidekm != null)
            {
                for (int i = 0; i < data.sidekm.Count; i++)
                {
                    data.km.AddRange(data.sidekm[i].km);
                }
            }
            // Levels with mission data use the tower view. Start time is end_tm minus the config's
            // minutes, e.g. end_tm 10000 and tm 15 give 9100.
            if (levelmis != null)
            {
                GUIManager.CopyEndPanel.isdead = false;
                Variant towerclientdata = GUIManager.pad_CopyMap.GetTowerClientData(levelmis["prelvlmis"], levelmis);
                _towerGuide._startTm = data.end_tm - ((int)lvlConf["tm"] * 60);
                OpenScriptTowerInfo(data, towerclientdata);
            }
            else
            {
                // Without mission data, the current difficulty decides: any score_awd_km or
                // score_awd_tm entry selects the scoring view, otherwise the plain description
                // view.
                if (lvlConf.ContainsKey("diff_lvl") && lvlConf["diff_lvl"][(int)data.diff_lvl] != null)
                {
                    var diff_lvl = lvlConf["diff_lvl"][(int)data.diff_lvl];
                    if (diff_lvl.ContainsKey("score_awd_km") || diff_lvl.ContainsKey("score_awd_tm"))
                    {
                        OpenScriptCompt(data, buff != null);

                        //副本进入以后需要清除VKM上的信息
                        for (int i = 0; i < _exeLvlId.Count; i++)
                        {
                            if (lvlConf["tpid"]._int == _exeLvlId[i])
                            {
                                _setLeftInEXELVL();
                            }
                        }
                    }
                    else
                    {
                        OpenLevelDesc(data);
                    }
                }
            }
        }
        else if (lvlConf.ContainsKey("arenaid"))
        {
            PlayerManager.Instance.mission.OnEnterLevel(data);
            if (GameDataManager.levelData.IsInBattleSrvLvl())
            {

            }
            OpenLevelDesc(data);

            desc = "enterarena";
        }
        else if (lvlConf.ContainsKey("clan"))
        {
            // Missions are told about entry only when show_course is absent or converts to true.
            if (!lvlConf.ContainsKey("show_course") || lvlConf["show_course"])
                PlayerManager.Instance.mission.OnEnterLevel(data);
            desc = "enterclan";
        }
        else if ((int)lvlConf["tpid"] == campid)
        {
            _fightGuide.OnOpenCampWarInfo();
        }
        else
        {
            if (!lvlConf.ContainsKey("show_course") || lvlConf["show_course"])
            {
                OpenLevelDesc(data);
            }
            desc = "enternor";
        }

        if (desc != string.Empty)
        {
            desc = SystemManager.database.GetLanguagePark("scriptlevel", desc);
            UIToolTipManager.Instance.ShowPopTipMessage(desc, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
        }

        //leave levle 之后 结束时间才清0 平台活动副本是提前离开，现在把副本开始时间单独处理在离开副本处理
        if (data.end_tm > 0)
        {
            // OpenLevelDesc, called earlier in this same method, may already have set _curLvlData.
            // Treasure levels leave _endTm as set there. Level 2087 gets a fixed 300-second window
            // from now. Every other case takes the server's end_tm.
            if (this._curLvlData == null || !LoadConfigManager.svrGeneralConfig.ltpid_is_treasure(this._curLvlData.ltpid))
            {
                if (this._curLvlData != null && this._curLvlData.ltpid == 2087)
                {
                    _endTm = NetSocket.Connection.cur_server_tm / 1000 + 300;
                }
                else
                {
                    _endTm = data.end_tm;
                }
            }
        }
            
        
        // Recomputed on every entry, even when end_tm is 0. setAward measures elapsed time as now
        // minus this value.
        _startTm = data.end_tm - ((int)lvlConf["tm"] * 60);

        if (GUIManager.pad_CopyMap.gameObject.activeSelf)
        {
            GUIManager.pad_CopyMap.ShowPad(false);
        }

        //DetectActivate: Activate autofight script
        Variant autolvl = LoadConfigManager.clientGeneralConfig.GetAutogameLvl(lvlConf["tpid"]);
        // Only sets the flag; something outside this class acts on needAutoGame.
        if (autolvl != null)
        {
           
            SystemManager.instance.needAutoGame = true;
        }
    }

    private void _setLeftInEXELVL()
    {

        // Swaps the generic bottom bar for the two-item purchase strip. Each button's name carries
        // its item id, because OnClickBuyExeItem parses go.name to decide what to buy.
        OtherBottom.SetActive(false);
        EXEBottom.SetActive(true);

        EXEShowItems[0].SetValue(44652);
        EXEShowBtns[0].name = "44652   ";    //后面的空格不能少！！！
        EXEShowItemPrices[0].text = "638";
        EXEShowItems[1].SetValue(221);
        EXEShowBtns[1].name = "221";
        EXEShowItemPrices[1].text = "20";

        // Both buttons are re-enabled on each entry. The first one is then disabled and greyed
        // while BuffHasPanda reports true; OnClickBuyExeItem also disables it after that item is
        // bought.
        EXEShowBtns[0].enabled = EXEShowBtns[1].enabled = true;
        EXEShowBtns[0].GetComponent<UISprite>().SetGray(false);
        if (PlayerManager.characterInfo.BuffHasPanda())
        {
            EXEShowBtns[0].enabled = false;
            EXEShowBtns[0].GetComponent<UISprite>().SetGray(true);
        }

        UIToolTipManager.Instance.ShowRollTipMessage(SystemManager.database.GetLanguagePark("misjingyan", "1"), 2);
    }

    protected void _delayChangePKState(Variant data)
    {
        // Configs without pk_state are ignored. A new call replaces any pending data before the
        // earlier delayed send runs.
        if (data != null && data.ContainsKey("pk_state"))
        {
            _pkStateDate = data;
            //延迟一秒再发PKState切换
            DelayAction(1, SendPKStateLeaveLvl);
        }
    }
    //用在客户端关节开始后到结束前状态改变情况改变处理
    public void SendPKStateLeaveLvl()
    {
        // Sends only when the player's current state differs. The pending data is cleared only
        // after a send, so a matching state leaves it stored.
        if (_pkStateDate != null && PlayerManager.characterInfo.pk_state != _pkStateDate["pk_state"])
        {
            GameDataManager.generalData.SendPKState(_pkStateDate["pk_state"], 1);
            _pkStateDate = null;
        }
    }

    void startAuto()
    {

        GUIManager.MainGUIPanel.AutoGame();

    }

    /// <summary>
    /// Last finished left slide: 1 means it ended shown, 2 hidden. It starts at 2, matching the
    /// hidden start position.
    /// </summary>
    int before = 2;
    /// <summary>
    /// Team-level ids from the "zuduilevel" config, parsed on the first OpenScriptCompt and kept
    /// afterwards.
    /// </summary>
    string[] zuduilevel;
    public void OpenScriptCompt(NetSocket.Request.s2c_enter_lvl_res data, bool delay = false)
    {

        if (_fristScriptCompt)
        {

            _fristScriptCompt = false;

        }
        // Enables the per-frame countdown and star refresh in Update, and the work in
        // RefreshVkmData.
        isCompt = true;
                bool account = false;
                if (zuduilevel == null)
                {
                    zuduilevel = LoadConfigManager.clientGeneralConfig.GetCommonConf("zuduilevel")._str.split(",");
                }

                // int.Parse throws on a non-numeric entry. A match means team play: the main track
                // UI stays and SimpleLeft is hidden. Otherwise the main UI is hidden and
                // SimpleLeft is shown.
                for (int i = 0; i < zuduilevel.Length; i++)
                {

                    if ((long)data.ltpid == int.Parse(zuduilevel[i]))
                    {
                        account = true;
                        break;
                    }
                }

                if (account)
                {
                    GUIManager.MainGUIPanel.ShowMainTrackUI();
                    SimpleLeft.SetActive(false);
                }
                else
                {
                    GUIManager.MainGUIPanel.HideMainUI();
                    SimpleLeft.SetActive(true);
                }
                // The kill counter is seeded from the server's count, so re-entering mid-level
                // continues from the right number.
                _leftNum = data.cur_km_cnt;
                Simple.SetActive(true);
                ShowPad(true);
                UpdateKillCount();
                RefreshVkmData();


                OnPlayerIn();

    }

    /// <summary>
    /// Picks the current star tier from elapsed time. The difficulty's score_awd_tm list is sorted
    /// ascending by tm in place, which reorders the config array itself. The first tier whose tm is
    /// at least the elapsed seconds is the match. Example: thresholds 120, 240, 360 and 200 s
    /// elapsed match index 1, giving (2/3). Past every threshold nothing matches, the stars keep
    /// their last state and all reward slots are hidden.
    /// </summary>
    private void setAward()
    {

            Variant data = GameDataManager.levelData.get_curr_lvl_conf();
            if (data == null)
                return;


            uint diff = GameDataManager.levelData.current_diff;
            Variant curDiffData = data["diff_lvl"][diff];
            if (bagitems == null)
            {
                bagitems = GuiBagItemTools.instance.CreateGuiBagItems(ItemParent.transform, 3, 85f, false);
            }

            Variant curMatchItem = null;


            if (curDiffData.ContainsKey("score_awd_tm"))
            {
                _score_awds = curDiffData["score_awd_tm"]._arr;
                _score_awds.Sort(delegate(Variant small, Variant big)
                {
                    return small["tm"]._int - big["tm"]._int;
                });

                for (int i = 0; i < _score_awds.Count; i++)
                {
                    int item = _score_awds[i]["tm"];
                    // Whole seconds since _startTm, because the millisecond server time is
                    // integer-divided before the subtraction.
                    double cur = NetSocket.Connection.cur_server_tm / 1000 - _startTm;


                    if (curMatchItem == null && cur <= item)
                    {
                        // 如果同一个星级 就不发送设置了

                        if (i == CurrentAwardType)
                        {
                            // This early return also skips the label, tip and reward refresh
                            // below; they are rebuilt only when the tier changes.
                            return;
                        }
                        SetStar(i);

                        CurrentAwardType = i;

                        curMatchItem = _score_awds[i];
                    }

                    if (i == 0)
                    {
                        Star1.GetComponentInChildren<UILabel>().text = item + SystemManager.database.GetLanguagePark("newpanel", "completeLvl");

                    }

                    if (i == 1)
                    {
                        Star2.GetComponentInChildren<UILabel>().text = item + SystemManager.database.GetLanguagePark("newpanel", "completeLvl");

                    }

                    if (i == 2)
                    {
                        Star3.GetComponentInChildren<UILabel>().text = item + SystemManager.database.GetLanguagePark("newpanel", "completeLvl");

                        // When the difficulty has a finish check, the third star's text becomes
                        // the kill target: the name of the first monster in fin_check's km list.
                        if (curDiffData != null && curDiffData.ContainsKey("fin_check"))
                        {
                            UInt32 id = (uint)curDiffData["fin_check"]["km"]._arr[0]["mid"];
                            Variant monsterData = LoadConfigManager.svrMonsterConfig.get_monster_data(id);
                            Star3.GetComponentInChildren<UILabel>().text = SystemManager.database.GetLanguagePark("UI_Class_mission_track", "kill_mon_text") + SystemManager.database.GetLanguagePark("monName", monsterData["name"]);
                        }
                    }


                }
            }

            // The tip key is "tips_" plus the level tpid, and literal backslash-n sequences in the
            // text become real line breaks.
            string des = SystemManager.database.GetLanguagePark("levelstrategy", "tips_" + (string)data["tpid"]);
            info.text = des.Replace("\\n", "\n");




            // Hides all slots, then fills them in order (exp, gold, first listed item). The index
            // only advances for present rewards, so the shown slots stay packed to the left.
            for (int i = 0; i < bagitems.Length; i++)
            {
                bagitems[i].gameObject.SetActive(false);
            }

            if (curMatchItem != null)
            {
                int guibagindex = 0;
                if (curMatchItem.ContainsKey("exp"))
                {
                    bagitems[guibagindex].gameObject.SetActive(true);
                    bagitems[guibagindex].SetValue(454);
                    guibagindex++;
                }

                if (curMatchItem.ContainsKey("gld"))
                {
                    bagitems[guibagindex].gameObject.SetActive(true);
                    bagitems[guibagindex].SetValue(453);
                    guibagindex++;
                }
                if (curMatchItem.ContainsKey("itm"))
                {
                    
                    bagitems[guibagindex].gameObject.SetActive(true);
                    bagitems[guibagindex].SetValue(curMatchItem["itm"][0]["id"]);
                }

            }
        
    }


    private void SetStar(int star)
    {

        // Index 0 sets all three stars to the first sprite and shows (3/3). Index 1 switches Star1
        // to the second sprite and shows (2/3). Index 2 switches Star1 and Star2 and shows (1/3).
        // Indices 1 and 2 also drop the banner for 3 seconds; any other index changes nothing.
        if (star == 0)
        {

            this.Star1.GetComponent<UISprite>().spriteName = "副本提示星星常态";
            this.Star2.GetComponent<UISprite>().spriteName = "副本提示星星常态";
            this.Star3.GetComponent<UISprite>().spriteName = "副本提示星星常态";
            score.text = "(3/3)";
        }
        else if (star == 1)
        {
            this.Star1.GetComponent<UISprite>().spriteName = "副本提示星星灰态";
            this.Star2.GetComponent<UISprite>().spriteName = "副本提示星星常态";
            this.Star3.GetComponent<UISprite>().spriteName = "副本提示星星常态";
            OnClickTopDown();
            APP.Instance.timer.doOnce(3000, OnClickTopUp, true);
            score.text = "(2/3)";
        }
        else if (star == 2)
        {
            this.Star1.GetComponent<UISprite>().spriteName = "副本提示星星灰态";
            this.Star2.GetComponent<UISprite>().spriteName = "副本提示星星灰态";
            this.Star3.GetComponent<UISprite>().spriteName = "副本提示星星常态";
            OnClickTopDown();
            APP.Instance.timer.doOnce(3000, OnClickTopUp, true);
            score.text = "(1/3)";
        }
    }

    public void OpenLevelDesc(s2c_enter_lvl_res data)
    {

        _setLevelDesc(data);

    }

    protected void _setLevelDesc(s2c_enter_lvl_res data)
    {
        Variant clientConf = null;

        // When all UI is hidden for this level, no client or multi-level config is needed and
        // _curMode keeps its previous value, which OnLeaveLevel resets to 0.
        bool hidAllUI = LoadConfigManager.clientGeneralConfig.GetHidAllUI((int)data.ltpid);

        if (!hidAllUI)
        {
            clientConf = _getCurLvlConf(data);

            // A level without matching configs returns here, before times or views are touched, so
            // nothing is shown.
            if (clientConf == null)
                return;

            Variant multilvlconf = LoadConfigManager.clientGeneralConfig.GetMultiLvlConf((int)data.ltpid, (int)PlayerManager.characterInfo.camp);
            if (multilvlconf == null)
            {
                return;
            }

            this._curMode = (int)multilvlconf["mode"];

        }

        Variant lvlData = LoadConfigManager.svrLevelConfig.get_level_data(data.ltpid);
        //tm_out优先于end_tm
        if (this._endTm == 0 && data.jointm > 0 && lvlData.ContainsKey("tm_out"))
        {
            this._endTm = data.jointm + (int)lvlData["tm_out"];
        }
        else if (this._endTm == 0 && lvlData.ContainsKey("tm_out"))
        {
            _endTm = NetSocket.Connection.cur_server_tm / 1000 + (long)lvlData["tm_out"];
        }
        else if (data.end_tm > 0 && !lvlData.ContainsKey("tm_out"))
        {
            this._endTm = data.end_tm;
        }

        // -9999999 marks "no extra join time"; any other value, including 0 or negative, shifts
        // the end time.
        if (data.add_join_tm != -9999999)
        {
            this._endTm += data.add_join_tm;
        }
      
        _curLvlData = data;
        _curClientConf = clientConf;
        string ltpname = SystemManager.database.GetLanguagePark("levelName", data.ltpid.ToString());

        // Every mode view is hidden first, so exactly one of the branches below decides what
        // becomes visible.
        Simple.SetActive(false);
        Tower.SetActive(false);
        Point.SetActive(false);
        Battle.SetActive(false);
        Treasure.SetActive(false);
        Pvp.SetActive(false);

        GUIManager.ActivityHallPanel.ShowPad(false);
        Fight.SetActive(false);
        Practice.SetActive(false);
        ClanWar.SetActive(false);
        GUIManager.MainGUIPanel.HideMainUI();
        ShowPad(true);

        _crossBossGuild.gameObject.SetActive(false);
        // Modes 1 to 7 each hand off to one sub-guide, and mode 8 shows nothing extra. Otherwise a
        // hidden-UI level shows the PVP view with isNeedStart set, mode 13 shows PVP plus the
        // cross-server boss guide, and any other mode leaves every view hidden.
        if (_curMode == 1)
        {
            _getTreasureGuild._setModeD();
        }
        else if (_curMode == 2)
        {
            _battleGuide._setModeB();
        }
        else if (_curMode == 3)
        {
           
            _treasureGuide._setModeC();
        }
        else if (_curMode == 4)
        {
           
            _pointGuide._setModeD();
        }
        else if (_curMode == 5)
        {
            _clanWarGuide._setCltwarInfo();
        }
        else if (_curMode == 6)
        {
               
            _practiceGuide._setModeF();
        }
        else if (_curMode == 7)
        {
            _marryGuide._setModeD();
        }
        else if (_curMode == 8)
        {
        }
        else
        {
            if (hidAllUI)
            {
                _getPvpGuild.isNeedStart = true;
                Pvp.SetActive(true);
            }
            else if (_curMode == 13)
            {
                _getPvpGuild.isNeedStart = false;
                Pvp.SetActive(true);
                _crossBossGuild.gameObject.SetActive(true);
                _crossBossGuild._setModeD();
            }
        } 
    }

    protected Variant _getCurLvlConf(s2c_enter_lvl_res data)
    {
        // Uses the difficulty list of the camp entry matching the player's camp, or the top-level
        // "diff" list when there is no per-camp data. It returns the list's first entry, or null
        // when the list is empty or was never set.
        Variant multilvlconf = LoadConfigManager.clientGeneralConfig.GetMultiLvlConf((int)data.ltpid, (int)PlayerManager.characterInfo.camp);
        if (multilvlconf == null)
        {
            return null;
        }
        if (multilvlconf.ContainsKey("camp"))
        {
            for (int i = 0; i < multilvlconf["camp"]._arr.Count; i++)
            {
                Variant tepCamp = multilvlconf["camp"]._arr[i];

                if ((uint)tepCamp["id"] == PlayerManager.characterInfo.camp)
                {
                    this._curLvlLayers = tepCamp["diff"]._arr;
                    break;
                }
            }
        }
        else
        {
            this._curLvlLayers = multilvlconf["diff"]._arr;
        }

        //取得对应的conf
        UInt32 _nextMap = MapManager.Instance.currentId;

        Variant clientconfig = null;
        if (null != this._curLvlLayers)
        {
            for (int i = 0; i < this._curLvlLayers.Count; i++)
            {
                Variant var = this._curLvlLayers[i];
                clientconfig = var;
                break;
            }
        }

        return clientconfig;
    }

    public void loseCallback(string type, NetSocket.Request.s2c_lvl_fin data)
    {
        // "onNextLvl" sets a flag that OnLeaveLevel consumes to reopen the map pad and enter the
        // next level; "closeLose" does nothing.
        switch (type)
        {
            case "closeLose":
                break;
            case "onNextLvl":
                _isClkNext = true;
                break;
        }
    }

    public void OnLevelRoundChange(round_change data)
    {

    }

    public double _endTm = 0;
    double _startTm = 0;

    public void OnLeaveLevel(Variant lvlConf, bool isFin)
    {
        // Clears every per-level value so the next OnEnterLevel starts fresh. This matters for
        // _endTm and _curMode, which later code reads before overwriting.
        CurrentAwardType = -1;

        _endTm = 0;
        _startTm = 0;
        this._curMode = 0;
        this._curClientConf = null;
        this._curLvlData = null;
        this._curLvlLayers = null;
        this._totalNum = 0;
        this._leftNum = 0;
        this._towerGuide.istower = false;
        ShowPad(false);
        GUIManager.CopyEndPanel.ShowPad(false);
        GUIManager.MainGUIPanel.ShowMainUI();
        PlayerManager.Instance.mission.setMissions(0);
        // Any non-zero PK state is reset to 0 on leaving, whatever the level had switched it to.
        if (PlayerManager.characterInfo.pk_state != 0)
        {
            GameDataManager.generalData.SendPKState(0, 1);
        }

        if (isFin)
        {
            Variant prize = GameDataManager.levelData.GetPrize();
        }


        // Only when the next level was requested through loseCallback does leaving go straight
        // into another entry. The flag is cleared first so that entry does not repeat.
        if (_isClkNext)
        {
            _isClkNext = false;
            GUIManager.MainGUIPanel.ShowPad(true);
            GUIManager.pad_CopyMap.EnterLVL();
            return;
        }
    }

    public void RefreshVkmData()
    {
        if (!isCompt)
            return;
        
        s2c_enter_lvl_res data = GameDataManager.levelData.get_curr_lvl_info();
        List<Variant> vkmlist = null;
        // For each kill target in the level's special VKM config whose monster config exists,
        // registers the monster id with levelData so its kills are tracked.
        Variant vkmData = LoadConfigManager.clientGeneralConfig.getSpVkmLvlObj(data);
        if (vkmData != null)
        {
            vkmlist = vkmData["fin_check"][0]["km"]._arr;
        }
        int total = 0, currget = 0, mid;
        Variant monsterdata;
        if (vkmlist != null && vkmlist.Count > 0)
        {
            for (int i = 0; i < vkmlist.Count; ++i)
            {
                total += vkmlist[i]["cnt"];
                mid = vkmlist[i]["mid"];
                monsterdata = LoadConfigManager.svrMonsterConfig.get_monster_data((uint)mid);
                if (monsterdata == null)
                    continue;
                GameDataManager.levelData.addVkmKillMonData((uint)mid);
                currget += get_vkm_kill_num(mid);
            }
        }
    }

    private int get_vkm_kill_num(int mid)
    {
        return GameDataManager.levelData.get_vkm_kill_num((uint)mid);
    }

    public UInt32 _getCurMap()
    {
        return MapManager.Instance.currentId;
    }

    public Variant _getDropItem()
    {
        if (_curClientConf == null)
            return null;
        Variant curClientItem = null;
        if (!_curClientConf.ContainsKey("drop"))
            return null;
        // With several drop entries, the first whose attchk passes _checkAwdAtt wins, and null
        // comes back if none pass. With exactly one entry it is used without a check. The result
        // is that entry's "itm" value.
        if (_curClientConf["drop"]._arr.Count > 1)
        {
            for (int i = 0; i < _curClientConf["drop"]._arr.Count; ++i)
            {
                if (_curClientConf["drop"]._arr[i].ContainsKey("attchk") && GameDataManager.levelData._checkAwdAtt(_curClientConf["drop"]._arr[i]["attchk"]))
                {
                    curClientItem = _curClientConf["drop"]._arr[i];
                    break;
                }
            }
        }
        else
        {
            curClientItem = _curClientConf["drop"]._arr[0];
        }
        if (curClientItem == null)
            return null;
        return curClientItem["itm"];
    }

    public void LevelKill()
    {
        // _leftNum counts kills made, not monsters remaining; the label reads kills / total.
        this._leftNum++;
        this.UpdateKillCount();
    }

    private void _setModeF()
    {

    }

    private void UpdateKillCount()
    {
        // The total is computed once per level and cached while non-zero; OnLeaveLevel resets it.
        // A level whose total comes out 0 is recounted on every call.
        if (this._totalNum == 0 && GameDataManager.levelData._cur_level != null)
        {
            UInt32 count = 0;
            Variant clientConf = GameDataManager.levelData.get_curr_lvl_conf();
            if (clientConf == null)
            {
                return;
            }
            UInt32 d = GameDataManager.levelData.current_diff;
            Variant diffData = clientConf["diff_lvl"][d];
            this._totalNum = this.getTotalMonNum(diffData);
      
            if (GameDataManager.levelData._cur_level.km != null)
            {
                for (int i = 0; i < GameDataManager.levelData._cur_level.km.Count; ++i)
                {
                    count += GameDataManager.levelData._cur_level.km[i].cntleft;
                }
            }
        }

        // Writes to whichever of the Simple, Tower or Point views is active, in that priority. The
        // Point format has no spaces around the slash.
        if (Simple.activeSelf)
        {
            killCount.text = _leftNum + " / " + _totalNum;
        }
        else if (Tower.activeSelf)
        {
            _towerGuide.SetKillCnt(_leftNum + " / " + _totalNum);
        }
        else if (Point.activeSelf)
        {
            _pointGuide.SetKillCnt(_leftNum + "/" + _totalNum);
        }

    }

    private UInt32 getTotalMonNum(Variant data)
    {
        UInt32 total = 0;
        // Counts monsters on the first map only: for each trigger with addmon, the size of its
        // first group's "m" list, plus the static "m" list. Example: triggers adding 3 and 4 plus
        // 5 static monsters give 12.
        Variant mapdata = data["map"][0];
        if (mapdata.ContainsKey("trigger"))
        {
            List<Variant> triggerList = mapdata["trigger"]._arr;
            for (int i = 0; i < triggerList.Count; ++i)
            {
                Variant triggerdata = triggerList[i];
                if (triggerdata.ContainsKey("addmon"))
                {
                    List<Variant> adddata = triggerdata["addmon"]._arr[0]["m"]._arr;
                    total += (uint)adddata.Count;
                }
            }
        }
        if (mapdata.ContainsKey("m"))
        {
            List<Variant> monList = mapdata["m"]._arr;
            total += (uint)monList.Count;
        }
        return total;
    }
    /// <summary>
    /// Mission-data length, refreshed on each tower open.
    /// </summary>
    int _lvlmisLen = 0;

    bool _firstTower = true;
    int _towerEndTm;
    public void OpenScriptTowerInfo(NetSocket.Request.s2c_enter_lvl_res data, Variant info = null)
    {
        _lvlmisLen = LoadConfigManager.svrLevelConfig.get_levelmis_datalen();
        this._leftNum = data.cur_km_cnt;

        if(data != null)
        {
           // The tower end time is kept truncated to int.
           _towerEndTm =  (int)data.end_tm;
        }


        if(_firstTower)
        {
            _firstTower = false;
        }

        // Shows only the Tower view, refreshes the kill label for it, then hands the reply and
        // tower data to the tower guide.
        Simple.SetActive(false);
        Tower.SetActive(true);

        GUIManager.MainGUIPanel.HideMainUI();
        Point.SetActive(false);
        Battle.SetActive(false);
        Treasure.SetActive(false);
        Fight.SetActive(false);
        Pvp.SetActive(false);
        Practice.SetActive(false);
        ClanWar.SetActive(false);
        _crossBossGuild.gameObject.SetActive(false);
        ShowPad(true);
        UpdateKillCount();

        _towerGuide._scriptTowerOpen(data, info);
    }
    public void autokillmon(UInt32 mapid, UInt32 x, UInt32 y)
    {
         
        // Stops the current AI. It then passes doAct an auto-game act for the given point,
        // followed by a cross-map move to the same point on mapid.
        PlayController.Instance.components.aiMgr.stop();

        AIActCrossMapMove actmove = new AIActCrossMapMove(APP.createGroup("mpid", mapid, "x", x, "y", y));

        Variant para = new Variant();
        para["nodes"] = new Variant();
        para["nodes"].pushBack(APP.createGroup("x", x, "y", y));
        AIActAutoGame act = new AIActAutoGame(para);
        PlayController.Instance.components.aiMgr.doAct(act);
        PlayController.Instance.components.aiMgr.doAct(actmove);
    }

    public void OnClickBuyExeItem(GameObject go)
    {
        TempShop temp = new TempShop();
        temp.buyType = "shop";
        // The item id is parsed from the clicked button's name, which _setLeftInEXELVL sets; a
        // name that is not numeric makes Convert.ToUInt32 throw.
        temp.tpid = Convert.ToUInt32(go.name);
        temp.npcid = 0;
        temp.mktp = 1;
        temp.buydata = null; 
        temp.gift_cid = -1;
        temp.cnt = 1;
        // Runs only after a successful purchase. Buying item 44652 disables and greys the first
        // button, the same state used while BuffHasPanda reports true.
        temp.buyCallback = delegate()
        {
            if (temp.tpid == 44652)
            {
                EXEShowBtns[0].enabled = false;
                EXEShowBtns[0].GetComponent<UISprite>().SetGray(true);
            }
            //购买以后删除VKM的信息
            GUIManager.ExperiencePanel._selectDeleteItem(44655);
            GUIManager.ExperiencePanel._selectDeleteItem(44652);
        };
        UIToolTipManager.Instance.ShowShopSecondPad(true, temp);
    }


    /// <summary>
    /// Total monsters for the level; 0 means not yet counted.
    /// </summary>
    uint _totalNum = 0;
    /// <summary>
    /// Kills so far, seeded from the server's count on entry and incremented by LevelKill.
    /// </summary>
    uint _leftNum = 0;
    Variant _towerInfo;
    /// <summary>
    /// Selects the sub-guide in _setLevelDesc, read from the multi-level config's "mode";
    /// OnLeaveLevel resets it to 0.
    /// </summary>
    public int _curMode;
    public Variant _curClientConf;
    public NetSocket.Request.s2c_enter_lvl_res _curLvlData;
    protected List<Variant> _curLvlLayers;

    /// <summary>
    /// Set by loseCallback on "onNextLvl" and cleared by OnLeaveLevel when it starts the next
    /// entry.
    /// </summary>
    bool _isClkNext;
}
