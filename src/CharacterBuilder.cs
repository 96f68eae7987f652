/*
 * Runs the character select and character creation screen. Start shows the choose panel when the
 * account already has characters and the builder panel otherwise, then loads the backdrop scene
 * and plays the matching character animation. Character data comes from
 * SystemManager.instance.mCharList, which ShowCharList sorts by last use and writes into up to
 * three slots, while carr, sex and currPage hold the current builder choice and page. Models,
 * camera boxes and effects are fetched by reflection from the scene's CharBuildSceneBinds, using
 * field names built from career and sex numbers. Delete and create send a request when connected;
 * otherwise they store themselves in EnterDo and reconnect first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using AssetBundles;
using Mogo.Util;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using LitJson;
using Ionic.Zlib;

public class CharacterBuilder : MonoBehaviour
{
    /// <summary>
    /// UI背景合图
    /// </summary>
    private string charbuilderatlasname = "charbuilder_mx1_atlas";

    public string maplevel = "FreedomStar";
    /// <summary>
    /// Scene loaded by DoBack when the player leaves this screen for login.
    /// </summary>
    public string loginlevel = "LoginStep";

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so the static accessor returns null once this screen
    /// is gone.
    /// </summary>
    private static CharacterBuilder _instance;
    public static CharacterBuilder instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // Resetting selectIndex to 0 makes the first, most recently used slot the default
        // selection before ShowCharList runs.
        _instance = this.GetComponent<CharacterBuilder>();
        SystemManager.instance.selectIndex = 0;
    
    }

    private void LoadCharBuildAtlas()
    {
        
        // The loaded atlas becomes the replacement of the head sprite's atlas, so every sprite
        // that uses that atlas draws from the downloaded one.
        StartCoroutine(LuaPanelManager.Instance.LoadAtlas<UIAtlas>(charbuilderatlasname, (obj) =>
        {
            if (obj == null)
            {
                Debug.LogError("xiazai shibai===" + name.ToLower());
            }
            LoggerHelper.Info("   download CharBuilder_Atlas over ");
            // This line runs even when obj is null, after the error is logged, so the replacement
            // can be cleared.
            mChar_c_1_head.atlas.replacement = obj;
        }));
    }
    public GameObject mCharBuilderPanel;
    public GameObject mCharChoosePanel;
    public GameObject waitTips;
    public GameObject mChar_1;
    public GameObject mChar_2;
    public GameObject mChar_3;

    public UILabel[] mChar_c_blk;
    public UISprite ShareJob;//显示的人物职业
    public UILabel descLab1;//职业描述文本

    /// <summary>
    /// Only the entry whose GameObject name equals the career number is shown; see
    /// setCurCarrAndDesc.
    /// </summary>
    public GameObject[] Carrdesc;// 6个人物描述


    public GameObject mChar_c_1;
    public UILabel mChar_c_1_job;
    public UILabel mChar_c_1_level;
    public UISprite mChar_c_1_head;
    public UILabel mChar_c_1_name;
    public UISprite mChar_c_1_camp;

    public GameObject mChar_c_2;
    public UILabel mChar_c_2_job;
    public UILabel mChar_c_2_level;
    public UISprite mChar_c_2_head;
    public UILabel mChar_c_2_name;
    public UISprite mChar_c_2_camp;

    public GameObject mChar_c_3;
    public UILabel mChar_c_3_job;
    public UILabel mChar_c_3_level;
    public UISprite mChar_c_3_head;
    public UILabel mChar_c_3_name;
    public UISprite mChar_c_3_camp;

    public UILabel mCharName;


    /// <summary>
    /// Toggle性别parent
    /// </summary>
    public GameObject sexToggleParent;
    /// <summary>
    /// Toggle选择职业parent
    /// </summary>
    public GameObject carrToggleParent;
    /// <summary>
    /// Toggle阵营parent
    /// </summary>
    public GameObject campToggleParent;
    /// <summary>
    /// 角色名
    /// </summary>
    public UIInput playerName;

    public Camera UiCamera;

    public UIPanel mask;

    public UIPanel createBox;

    /// <summary>
    /// Cancels the delayed FPS check that DoloadScene schedules; fpsTimer is 0 when nothing is
    /// pending, either because it was never set or because it has already fired.
    /// </summary>
    private void OnDestroy()
    {
        _instance = null;
        if (GameManager.Instance != null)
            GameManager.Instance.StopFpsCheck();
        if (fpsTimer!=0)
        {
            TimerHeap.DelTimer(fpsTimer);
            fpsTimer = 0;
        }
    }
    #region Tips
    public UIPanel tipsPanel;

    public UILabel tipsText;

    /// <summary>
    /// Set to 2 by SetTips each time a tip is shown.
    /// </summary>
    private float tipsTime;

    public UIPanel delTip;

    public void OnClickDel()
    {
        delTip.gameObject.SetActive(true);
    }

 

    /// <summary>
    /// When the connection is down, the method stores itself in EnterDo and flags a reconnect, so
    /// the delete can run again after DoEnter. The confirmation box closes on both paths.
    /// </summary>
    public void OnClickSureDel()
    {
        if (!NetworkManager.ClientHandle.IsConnected)
        {
            NetworkManager.ClientHandle.needReConnect = true;
            NetworkManager.ClientHandle.reChose = true;
            NetworkManager.ClientHandle.EnterDo = OnClickSureDel;
            StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[SystemManager.sid]));
        }
        else
        {
            c2s_delete_char req = new c2s_delete_char();
            // Deletes the character at selectIndex in mCharList. This matches the on-screen slot
            // only because ShowCharList sorts the list before the slots are filled.
            req.cid = (uint)SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].cid;
            NetworkManager.ClientHandle.Send(req);
        }
        delTip.gameObject.SetActive(false);
    }

    public void OnClickCancelDel()
    {
        delTip.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置Tip
    /// </summary>
    /// <param name="str"></param>
    public void SetTips(string str)
    {
        tipsPanel.gameObject.SetActive(true);
        tipsText.text = str;
        tipsTime = 2;
    }
    private float tipsRemain = 0;
    /// <summary>
    /// Shows the waiting overlay and records the duration in tipsRemain; Start passes 3.
    /// </summary>
    public void SetWaitTips(int time=3)
    {
        tipsRemain = time;
        waitTips.SetActive(true);

    }
    #endregion
     /// <summary>
     /// Cleared by InvokeEnterDo just before the stored reconnect action runs.
     /// </summary>
     public  bool DoCheckConfig = false;

     /// <summary>
     /// Time.realtimeSinceStartup when StartCheckStayTime ran; CheckStayTime compares against it.
     /// </summary>
     private float starttime;
 
     private bool needcheckstaytime = false;
     //最大停留时间10分钟
     public float maxstaytime = 600.0f;
    
     private float cacheTime=0;

    /// <summary>
    /// Handle returned by TimerHeap.AddTimer in DoloadScene; 0 means no timer is pending.
    /// </summary>
    private uint fpsTimer;

    /// <summary>
    /// Order matters here: the panel and currPage are chosen first, because DoloadScene reads
    /// currPage after the scene loads to decide which character to animate.
    /// </summary>
    void Start()
    {
        SetWaitTips(3);
       
        if(NetworkManager.ClientHandle.IsConnected)
        {
            // The stay-time clock starts only when already connected on entry.
            StartCheckStayTime();
        }
        
        
        if (SystemManager.instance.mCharList.Count > 0)
        {
            NGUITools.SetActive(mCharChoosePanel, true);
            NGUITools.SetActive(mCharBuilderPanel, false);
            currPage = 1;
        }
        else
        {
            NGUITools.SetActive(mCharBuilderPanel, true);
            NGUITools.SetActive(mCharChoosePanel, false);
            currPage = 0;
            // On the builder page a random name is filled in right away, based on the default sex.
            playerName.value = getPlayerName();
        }
        GameManager.audioManager.BlMusicStop = false;
        GameManager.audioManager.BlSoundStop = false;
        // Audio is reset to unmuted, with music at 50 and sounds at 100, every time this screen
        // starts.
        GameManager.audioManager.MusicVolume = 50.0f;
        GameManager.audioManager.SoundVolume = 100.0f;
        createBox.gameObject.SetActive(false);
        // With an empty list this switches to the builder page and rolls a random career and sex
        // through DoRandomCarr.
        ShowCharList(false);

        LoggerHelper.Info("  start down load CharBuilder_Atlas" + Time.realtimeSinceStartup);
        StartCoroutine(DoloadScene("land0"));
        if (GameManager.Instance!=null)
        {
            GameManager.Instance.CacheShadow();
        }
        if (PreLoadUIManager.Instance!=null)
        {
            PreLoadUIManager.Instance.StartPreloadUI();
        }
    }

    /// <summary>
    /// Advances the shared loading bar from step 7 to 8 of 8 around the scene load, then animates
    /// either the first listed character (choose page) or the current carr and sex (builder page).
    /// </summary>
    private IEnumerator DoloadScene(string sceneName)
    {
        SystemManager.Loading.UpadteStep(7, 8);
        yield return StartCoroutine(LoadScene(sceneName));
        GameManager.audioManager.LoadMapMusics(0);
        SystemManager.Loading.UpadteStep(8, 8);
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_8");
        if ( currPage == 1)
        {
            StartCoroutine(PlayCharacterAni(SystemManager.instance.mCharList[0].carr,
                SystemManager.instance.mCharList[0].sex));
        }
        else
        {
          
            StartCoroutine(PlayCharacterAni((int) carr, (int) sex));         
        }
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_End");
        // Schedules the FPS check. If the check reports a low frame rate, SetParticleUnshow turns
        // effects off. fpsTimer is reset inside the callback so OnDestroy does not try to delete a
        // timer that already fired.
        fpsTimer = TimerHeap.AddTimer(2500, 0, () =>
        {
            GameManager.Instance.InitialFpsCheck(SetParticleUnshow,10.0f,5,10,true);
            fpsTimer = 0;
        });

    }

    /// <summary>
    /// Waits one frame, returns early on an empty name, and then polls until Caching.ready and the
    /// asset bundle scene request both finish, before touching the camera and the terrain manager.
    /// </summary>
    private IEnumerator LoadScene(string sceneName)
    {
        yield return null;
        if (string.IsNullOrEmpty(sceneName))
        {
            Debug.Log(sceneName + " obj is empty");
            yield break;
        }

        LoggerHelper.Info("begin load land" + sceneName +Time.realtimeSinceStartup);
        while (!Caching.ready)
        {
            yield return null;
        }
        ABLoadInfo ab = GameManager.assetBundleNew.CreatScene(sceneName, false,true, false, true);

        while (!ab.IsDone)
        {
            yield return null;
        }
        #region bugfix
        // Turning the UI camera off and back on right after the scene arrives re-initialises it
        // against the newly loaded scene.
        UiCamera.enabled = false;
        UiCamera.enabled = true;
        #endregion

        if (GameManager.terrainWorldManager != null)
        {
            GameManager.terrainWorldManager.UnloadScene(sceneName);
            GameManager.terrainWorldManager.UnloadScene(sceneName);
        }
        LoggerHelper.Info("end load land" + sceneName + Time.realtimeSinceStartup);
    }





    public void OnClickRandomName()
    {
        playerName.value = getPlayerName();
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_RandName");

    }
    /// <summary>
    /// Builds a name as surname plus given name, taking the given name from the boy list when sex
    /// is 0 and from the girl list otherwise. It reads the current sex field, so callers that
    /// change sex should do so before calling.
    /// </summary>
    private string getPlayerName()
    {

        int rindex = 0;
        // UnityEngine.Random.Range with int arguments excludes the upper bound, so this picks an
        // index in 0 to Count-2.
        rindex = UnityEngine.Random.Range(0, SystemManager.database.Surname_surname_list.Count - 1);
        string surName = SystemManager.database.Surname_surname_list[rindex];
        string firName = string.Empty;
        if (sex == 0)
        {
            rindex = UnityEngine.Random.Range(0, SystemManager.database.Surname_boyname_List.Count - 1);
            firName = SystemManager.database.Surname_boyname_List[rindex];
        }
        else
        {
            rindex = UnityEngine.Random.Range(0, SystemManager.database.Surname_girlname_List.Count - 1);
            firName = SystemManager.database.Surname_girlname_List[rindex];
        }
        return surName + firName;
    }


    /// <summary>
    /// Returns an empty string for 0. Otherwise it returns the value in parentheses with a suffix,
    /// for example 2 gives "(2" followed by the suffix and ")". ShowCharList appends this after the
    /// level text.
    /// </summary>
    private string getCarrLvl(uint carrlvl)
    {
        string txtCarrlvl = string.Empty;
        if (carrlvl > 0)
        {
            txtCarrlvl = "(" + carrlvl +"轉)";
        }
        return txtCarrlvl;
    }

    /// <summary>
    /// 随机职业跟性别
    /// </summary>
    private void DoRandomCarr()
    {

        // Integer Range excludes the upper bound, so carr is one of 1 to 4, matching the four
        // career rows that DisableAllChar walks.
        this.carr = (uint) UnityEngine.Random.Range(1, 5);
       
        // A roll of 1 to 499 picks sex 1 and 500 to 999 picks sex 0, close to an even split.
        int rindex = UnityEngine.Random.Range(1, 1000);
        if (rindex < 500)
        {
            sex = 1;
        }
        else
        {
            sex = 0;
        }

        bool refresh = false;

        UIToggle[] jobs = carrToggleParent.GetComponentsInChildren<UIToggle>();
        UIToggle[] sexes = sexToggleParent.GetComponentsInChildren<UIToggle>();

        // Turns on only the toggle named "btn_job" plus carr, for example btn_job3, and turns the
        // others off.
        for (int i = 0; i < jobs.Length; i++)
        {
            if (jobs[i].name == "btn_job" + this.carr)
            {
                jobs[i].value =true;
                jobs[i].Set(true);
            }
            else
            {
                jobs[i].value = false;
            }
        }
        
        for (int i = 0; i < sexes.Length; i++)
        {
            if (sexes[i].name == "btn_sex" + this.sex)
            {
                // If the chosen sex toggle was already on, setting it again brings no state
                // change, so the animation is refreshed below through InitialToggle instead.
                if (sexes[i].value) refresh = true;
                sexes[i].value = true;
                sexes[i].Set(true);
            }
            else
            {
                sexes[i].value = false;
            }
        }

        setCurCarrAndDesc(this.carr);
        if (refresh) InitialToggle((int)carr, (int)sex);


    }

    /// <summary>
    /// 显示角色列表
    /// </summary>
    public void ShowCharList(bool isdel=false)
    {
        LoggerHelper.Info("ShowCharList" + SystemManager.instance.mCharList.Count);
        mChar_1.SetActive(false);
        mChar_2.SetActive(false);
        mChar_3.SetActive(false);

        mChar_c_1.SetActive(false);
        mChar_c_2.SetActive(false);
        mChar_c_3.SetActive(false);

        //按时间排序
        SystemManager.instance.mCharList.Sort(delegate(CharInfo small, CharInfo big) { return big.last.CompareTo(small.last); });

        for (int i = 0; i < SystemManager.instance.mCharList.Count;i++)
        {
            DebugTrace.Log("----------------bk"+SystemManager.instance.mCharList[i].blktm);
            DebugTrace.Log("----------------cu"+NetSocket.Connection.cur_server_tm);
            // blktm is compared in seconds against the server time divided by 1000. For example,
            // blktm 1700 against a server time of 1,600,000 gives 1700 > 1600, so the label shows.
            // A blktm of 0 always hides it.
            if (SystemManager.instance.mCharList[i].blktm>0&&SystemManager.instance.mCharList[i].blktm > NetSocket.Connection.cur_server_tm/1000)
            {
                // The label array may be shorter than the list or unset; those slots are skipped.
                if (mChar_c_blk!=null&&mChar_c_blk.Length>i)
                {
                    mChar_c_blk[i].gameObject.SetActive(true);
                }

            }
            else
            {
                if (mChar_c_blk != null && mChar_c_blk.Length > i)
                {
                    mChar_c_blk[i].gameObject.SetActive(false);
                }
            }
        }

        if (SystemManager.instance.mCharList.Count == 0)
        {
            NGUITools.SetActive(mCharChoosePanel, false);
            NGUITools.SetActive(mCharBuilderPanel, true);
            currPage = 0;
            DoRandomCarr();
        }
        else if (SystemManager.instance.mCharList.Count == 1)
        {
            // With one character, mChar_2 and mChar_3 are shown alongside the filled slot 1; with
            // two, only mChar_3 is.
            mChar_2.SetActive(true);
            mChar_3.SetActive(true);

            mChar_c_1.SetActive(true);
            // When slot 1 is already on, turning it on again changes nothing, so the animation is
            // started here directly; otherwise only the toggle is switched on.
            if (mChar_c_1.GetComponent<UIToggle>().value)
            {
               StartCoroutine(PlayCharacterAni(SystemManager.instance.mCharList[0].carr, SystemManager.instance.mCharList[0].sex));
                mCharName.text = SystemManager.instance.mCharList[0].name;
            }
            else
            {
                mChar_c_1.GetComponent<UIToggle>().Set(true);
                mCharName.text = SystemManager.instance.mCharList[0].name;
            }
            mChar_c_2.GetComponent<UIToggle>().Set(false);
            mChar_c_3.GetComponent<UIToggle>().Set(false);

            mChar_c_1_job.text = SystemManager.database.GetLanguagePark("carr", "carr_" + SystemManager.instance.mCharList[0].carr);
            mChar_c_1_level.text = SystemManager.instance.mCharList[0].lvl + "級" + getCarrLvl(SystemManager.instance.mCharList[0].clvl);
            mChar_c_1_name.text = SystemManager.instance.mCharList[0].name;
            mChar_c_1_head.spriteName = "head_" + SystemManager.instance.mCharList[0].carr;
            // Camp 0 uses a fixed sprite name, and any other camp uses "camp" plus its number, for
            // example camp2.
            if (SystemManager.instance.mCharList[0].camp == 0)
            {
                mChar_c_1_camp.spriteName = "左边底";
            }
            else
            {
                mChar_c_1_camp.spriteName = "camp" + SystemManager.instance.mCharList[0].camp;
            }
        }
        else if (SystemManager.instance.mCharList.Count == 2)
        {
            mChar_3.SetActive(true);

            mChar_c_1.SetActive(true);

            if (mChar_c_1.GetComponent<UIToggle>().value)
            {
                StartCoroutine(PlayCharacterAni(SystemManager.instance.mCharList[0].carr, SystemManager.instance.mCharList[0].sex));
                mCharName.text = SystemManager.instance.mCharList[0].name;
            }
            else
            {
                mChar_c_1.GetComponent<UIToggle>().Set(true);
                mCharName.text = SystemManager.instance.mCharList[0].name;
            }
            mChar_c_2.GetComponent<UIToggle>().Set(false);
            mChar_c_3.GetComponent<UIToggle>().Set(false);

            mChar_c_1_job.text = SystemManager.database.GetLanguagePark("carr", "carr_" + SystemManager.instance.mCharList[0].carr);
            mChar_c_1_level.text = SystemManager.instance.mCharList[0].lvl + "級" + getCarrLvl(SystemManager.instance.mCharList[0].clvl);
            mChar_c_1_name.text = SystemManager.instance.mCharList[0].name;
            mChar_c_1_head.spriteName = "head_" + SystemManager.instance.mCharList[0].carr;
            if (SystemManager.instance.mCharList[0].camp == 0)
            {
                mChar_c_1_camp.spriteName = "左边底";
            }
            else
            {
                mChar_c_1_camp.spriteName = "camp" + SystemManager.instance.mCharList[0].camp;
            }

            mChar_c_2.SetActive(true);
            mChar_c_2_job.text = SystemManager.database.GetLanguagePark("carr", "carr_" + SystemManager.instance.mCharList[1].carr);
            mChar_c_2_level.text = SystemManager.instance.mCharList[1].lvl + "級" + getCarrLvl(SystemManager.instance.mCharList[1].clvl);
            mChar_c_2_name.text = SystemManager.instance.mCharList[1].name;
            mChar_c_2_head.spriteName = "head_" + SystemManager.instance.mCharList[1].carr;
            if (SystemManager.instance.mCharList[1].camp == 0)
            {
                mChar_c_2_camp.spriteName = "左边底";
            }
            else
            {
                mChar_c_2_camp.spriteName = "camp" + SystemManager.instance.mCharList[1].camp;
            }
        }
            else if (SystemManager.instance.mCharList.Count >= 3)
        {
            //大于3个角色按理说是非法的
            if (SystemManager.instance.mCharList.Count>3)
                LoggerHelper.Info("mCharList .count is not correct " + SystemManager.instance.mCharList.Count);

            mChar_c_1.SetActive(true);
            if (mChar_c_1.GetComponent<UIToggle>().value)
            {
                StartCoroutine(PlayCharacterAni(SystemManager.instance.mCharList[0].carr, SystemManager.instance.mCharList[0].sex));
                mCharName.text = SystemManager.instance.mCharList[0].name;
            }
            else
            {
                mChar_c_1.GetComponent<UIToggle>().Set(true);
                mCharName.text = SystemManager.instance.mCharList[0].name;
            }
            mChar_c_2.GetComponent<UIToggle>().Set(false);
            mChar_c_3.GetComponent<UIToggle>().Set(false);

            mChar_c_1_job.text = SystemManager.database.GetLanguagePark("carr", "carr_" + SystemManager.instance.mCharList[0].carr);
            mChar_c_1_level.text = SystemManager.instance.mCharList[0].lvl + "級" + getCarrLvl(SystemManager.instance.mCharList[0].clvl);
            mChar_c_1_name.text = SystemManager.instance.mCharList[0].name;
            mChar_c_1_head.spriteName = "head_" + SystemManager.instance.mCharList[0].carr;
            if (SystemManager.instance.mCharList[0].camp == 0)
            {
                mChar_c_1_camp.spriteName = "左边底";
            }
            else
            {
                mChar_c_1_camp.spriteName = "camp" + SystemManager.instance.mCharList[0].camp;
            }

            mChar_c_2.SetActive(true);
            mChar_c_2_job.text = SystemManager.database.GetLanguagePark("carr", "carr_" + SystemManager.instance.mCharList[1].carr);
            mChar_c_2_level.text = SystemManager.instance.mCharList[1].lvl + "級" + getCarrLvl(SystemManager.instance.mCharList[1].clvl);
            mChar_c_2_name.text = SystemManager.instance.mCharList[1].name;
            mChar_c_2_head.spriteName = "head_" + SystemManager.instance.mCharList[1].carr;
            if (SystemManager.instance.mCharList[1].camp == 0)
            {
                mChar_c_2_camp.spriteName = "左边底";
            }
            else
            {
                mChar_c_2_camp.spriteName = "camp" + SystemManager.instance.mCharList[1].camp;
            }

            mChar_c_3.SetActive(true);
            mChar_c_3_job.text = SystemManager.database.GetLanguagePark("carr", "carr_" + SystemManager.instance.mCharList[2].carr);
            mChar_c_3_level.text = SystemManager.instance.mCharList[2].lvl + "級" + getCarrLvl(SystemManager.instance.mCharList[2].clvl);
            mChar_c_3_name.text = SystemManager.instance.mCharList[2].name;
            mChar_c_3_head.spriteName = "head_" + SystemManager.instance.mCharList[2].carr;
            if (SystemManager.instance.mCharList[2].camp == 0)
            {
                mChar_c_3_camp.spriteName = "左边底";
            }
            else
            {
                mChar_c_3_camp.spriteName = "camp" + SystemManager.instance.mCharList[2].camp;
            }
        }
    }

    /// <summary>
    /// Names of the last sex and job toggles handled; OnToggleSex and OnClickJob ignore a repeat
    /// click on the same toggle. OnClickBack and OnClickCreatChar clear them so the next click is
    /// always handled.
    /// </summary>
    private string lastSexName = string.Empty;
    private string lastJobName = string.Empty;
    /// <summary>
    /// Toggle
    /// </summary>
    public void OnToggleSex()
    {
        // Acts only on a toggle turning on and different from the last one. The number after
        // "btn_sex" becomes sex, for example btn_sex1 gives 1.
        if (UIToggle.current.value&&lastSexName != UIToggle.current.name)
        {
            sex = UIToggle.current.name.Replace("btn_sex", string.Empty).ToUint();

            lastSexName = UIToggle.current.name;
            StartCoroutine(PlayCharacterAni((int) carr, (int) sex));
        }
        // A new random name is generated on every toggle event, including toggles turning off, so
        // the given name follows the selected sex.
        OnClickRandomName();
    }

    /// <summary>
    /// Reads back whichever job and sex toggles are on, to sync carr, sex and the last-name guards,
    /// then animates with the passed values rather than the ones just read.
    /// </summary>
    private void InitialToggle(int _carr, int _sex)
    {
        UIToggle[] jobs = carrToggleParent.GetComponentsInChildren<UIToggle>();
        UIToggle[] sexes = sexToggleParent.GetComponentsInChildren<UIToggle>();

        for (int i = 0; i < jobs.Length; i++)
        {
            if (jobs[i].value)
            {
                carr = jobs[i].name.Replace("btn_job", string.Empty).ToUint();
                lastJobName = jobs[i].name;
            }
        }

        for (int i = 0; i < sexes.Length; i++)
        {
            if (sexes[i].value)
            {
                sex = sexes[i].name.Replace("btn_sex", string.Empty).ToUint();
                lastSexName = sexes[i].name;
            }

        }
        StartCoroutine(PlayCharacterAni(_carr, _sex));
    }

    /// <summary>
    /// 选择职业
    /// </summary>
    public void OnClickJob()
    {
        // Skips a repeat click on the current job. The number after "btn_job" becomes carr, for
        // example btn_job4 gives 4.
        if (lastJobName != UIButton.current.name)
        {
            carr = UIButton.current.name.Replace("btn_job", string.Empty).ToUint();
            lastJobName = UIButton.current.name;
            setCurCarrAndDesc(carr);
            StartCoroutine(PlayCharacterAni((int)carr, (int)sex));

        }
    }

    //点击职业设置
    private void setCurCarrAndDesc(uint Selectcarr)
    {
        // Both the job sprite and the description key use the career number, for example career 3
        // gives sprite "3" and key "carrlvl_3_1".
        ShareJob.spriteName = Selectcarr.ToString();
        descLab1.text = SystemManager.database.GetLanguagePark("carrlvl", "carrlvl" + "_" + Selectcarr.ToString() + "_1");

        for (var i = 0; i < Carrdesc.Length; i++)
        {
            if (Selectcarr.ToString() == Carrdesc[i].name)
            {
                Carrdesc[i].gameObject.SetActive(true);
                continue;
            }
            Carrdesc[i].gameObject.SetActive(false);
        }
    }


    private IEnumerator PlayCharacterAni(int _carr, int _sex)
    {
        // On the choose page the selected character's stand model is spawned; on the builder page
        // the camera fly-in is played. If both panels are active or both are hidden, nothing
        // happens.
        if (mCharChoosePanel.activeSelf && !mCharBuilderPanel.activeSelf)
        {
            if (standCharParent == null) yield break;
            SpawnStandChar();
        }
        else if (!mCharChoosePanel.activeSelf && mCharBuilderPanel.activeSelf)
        {
            // The scene binding fields are numbered 1 and 2 for sex, while sex is 0 or 1 here. So
            // carr 2 with sex 0 uses char_2_1.
            _sex = _sex + 1;
            if (FindGameBind() != null)
            {
                playdone = false;
                if (currPage == 0)
                    PlayCameraAnim((int)_carr, _sex);
                else
                {

                    // Reached on the builder panel while currPage is not 0: the panels swap to the
                    // choose page and the creation sound for this career and sex plays.
                    mCharChoosePanel.SetActive(true);
                    mCharBuilderPanel.SetActive(false);
                    PlayCameraAnim((int)_carr, _sex);
                    GameManager.audioManager.PlayPeristSoundWithName("charcreat", "cj_cj_" + _carr + "_" + _sex, false, false);

                }
            }
        }
        yield return null;
    }






    #region  播放人物和摄像机动画

    /// <summary>
    /// Career of the builder selection, 1 to 4; 0 blocks creation in OnClickCreat.
    /// </summary>
    private uint carr = 1;

    /// <summary>
    /// 0 or 1; PlayCharacterAni adds 1 when it builds scene field names.
    /// </summary>
    private uint sex;

    private uint camp;

    /// <summary>
    /// 0 while on the builder page and 1 on the choose page; Start, ShowCharList, OnClickBack and
    /// OnClickCreatChar set it together with the panel switch.
    /// </summary>
    private uint currPage = 0;

    /// <summary>
    /// Local euler angles given to the camera once StartPlayCameraAnim parents it under a camera
    /// box.
    /// </summary>
    private Vector3 cameraAngle = new Vector3(-90, 180, 0);

    public GameObject dragobj;
    public GameObject dragobj2;

    public BoxCollider CameraProcessMask;

    /// <summary>
    /// Set true only by OnJshowComplate2 and cleared when a new animation starts; OnDragObject
    /// rotates the model only while it is true.
    /// </summary>
    private bool playdone = false;

    public CharBuilderModelBag standCharParent;

    /// <summary>
    /// Shows the selected existing character on the choose page. The camera is moved to the stand
    /// pose from the scene bindings, and the model is spawned with weapon visuals taken from its
    /// equipment.
    /// </summary>
    public void SpawnStandChar()
    {
        standCharParent.gameObject.SetActive(true);

        if (FindGameBind() == null)
        {
            return;
        }
      

        GameObject camera = FindGameBind().MainCamera;
        // The camera is detached from any camera box a previous fly-in parented it to, so setting
        // its world position below takes effect directly.
        camera.transform.SetParent(null);
        DisableAllChar();
        if (camera != null && camera.activeSelf == true)
        {
            GameObject _char = FindGameBind().GetType().GetField("standchar").GetValue(FindGameBind()) as GameObject;
            if (_char != null)
            {
                _char.SetActive(true);
            }
            Transform _cameraBox_Initial =
                FindGameBind().GetType().GetField("standCharCameraInitialBox").GetValue(FindGameBind()) as
                    Transform;
            // The camera copies the field of view from the camera component on the stand box, as
            // well as the box's position and rotation.
            Camera cameracom1 = _cameraBox_Initial.GetComponent<Camera>();

            Camera cameracom2 = camera.GetComponent<Camera>();
            cameracom2.fieldOfView = cameracom1.fieldOfView;

            camera.transform.position = _cameraBox_Initial.position;


            camera.transform.eulerAngles = _cameraBox_Initial.transform.eulerAngles;

            // With no characters, the camera is placed but no model is spawned.
            if (SystemManager.instance.mCharList.Count<=0)
            {
                return;
            }

            var currchar = SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex];
         
            uint lefhandqual = 0;
            bool lefhandisbody = false;

            uint righthandqual = 0;
           bool righthandisbody = false;

            if (currchar.eqp!=null)
            { 
                for (var i = 0; i < currchar.eqp.Count; i++)
                {
                    // Equipment in position 3 feeds the right hand and position 6 the left. If
                    // several items share a position, the last one in the list wins.
                    if (currchar.eqp[i].pos == 3)
                    {
                        righthandqual = currchar.eqp[i].ava;
                        righthandisbody = false;
                    }
                    else if (currchar.eqp[i].pos==6)
                    {
                        lefhandqual = currchar.eqp[i].ava;
                        lefhandisbody = false;
                    }
                }
            }
            if (currchar.edue != null)
            {
                // An active edue with a nonzero tpid replaces the right-hand value from equipment
                // and marks it as a body item; eduw does the same for the left hand.
                if (currchar.edue.tpid!=0 && currchar.edue.act)
                {
                    righthandqual = LoadConfigManager.clientGeneralConfig.GetEduTpidNoChk(currchar.edue.tpid,currchar.edue.line);
                    righthandisbody = true;
                }
            }

            if (currchar.eduw != null)
            {
                if (currchar.eduw.tpid != 0 && currchar.eduw.act) 
                {
                    lefhandqual = LoadConfigManager.clientGeneralConfig.GetEduTpidNoChk(currchar.eduw.tpid, currchar.eduw.line);
                    lefhandisbody = true;
                }
            }

            // Spawns under standCharParent at scale 0.6, passing the resolved hand values and
            // flags.
            standCharParent.SpawnCharModel(standCharParent.transform, currchar.carr, currchar.sex, (int)righthandqual, (int)lefhandqual, 0.6f,
                                          righthandisbody, lefhandisbody);

        }
    }

    public void AddDragRotate()
    {

    }

    private int _curcarr;
    private int _cursex;

    /// <summary>
    /// Plays the builder fly-in for one career and sex (sex already 1-based). The camera first
    /// snaps to the initial box with a zero-time tween; when it completes, StartPlayCameraAnim
    /// attaches the camera to the animated box. _curcarr and _cursex carry the choice across that
    /// callback.
    /// </summary>
    public void PlayCameraAnim(int _carr, int _sex)
    {
        standCharParent.gameObject.SetActive(false);
        _curcarr = _carr;
        _cursex = _sex;
        GameObject camera = FindGameBind().MainCamera;
        camera.transform.SetParent(null);
        DisableAllChar();
        if (camera != null && camera.activeSelf == true)
        {
            GameObject _char =
                FindGameBind().GetType().GetField("char_" + _carr + "_" + _sex).GetValue(FindGameBind()) as GameObject;
            // The character's Animator stays off until StartPlayCameraAnim runs, so the animation
            // starts only once the camera is in place.
            _char.GetComponent<Animator>().enabled = false;
            _char.SetActive(true);
            Transform _cameraBox_Initial =
                FindGameBind().GetType().GetField("cameraboxinitial_" + _carr + "_" + _sex).GetValue(FindGameBind()) as
                    Transform;
            Transform _cameraBox =
              FindGameBind().GetType().GetField("camerabox_" + _carr + "_" + _sex).GetValue(FindGameBind()) as Transform;
            Camera cameracom1 = _cameraBox_Initial.GetComponent<Camera>();

            Camera cameracom2 = camera.GetComponent<Camera>();
            cameracom2.fieldOfView = cameracom1.fieldOfView;

            Vector3 tagePos = _cameraBox_Initial.position;
            Vector3 tageEuler = _cameraBox_Initial.transform.eulerAngles;
            if (CameraProcessMask != null)
            {
                // The mask collider is on while the camera moves and is turned off again in
                // StartPlayCameraAnim.
                CameraProcessMask.enabled = true;
            }



            iTween.RotateTo(camera, tageEuler, 0);
            // iTween calls "StartPlayCameraAnim" by name on this gameObject and passes _cameraBox
            // as its argument, so that method must stay public with this name and a Transform
            // parameter.
            iTween.MoveTo(camera,
                iTween.Hash("position", tagePos, "time", 0f, "oncomplete", "StartPlayCameraAnim", "oncompleteparams",
                    _cameraBox, "oncompletetarget", gameObject,"delay",0f));
        }
    }

    /// <summary>
    /// Completion step of PlayCameraAnim. It parents the camera to the given box at zero local
    /// offset with cameraAngle, so the camera follows the box's animation, then turns on the
    /// character's Animator.
    /// </summary>
    public void StartPlayCameraAnim(Transform tf)
    {


        if (CameraProcessMask != null)
        {
            CameraProcessMask.enabled = false;
        }

        GameObject camera = FindGameBind().MainCamera;
        camera.transform.rotation = Quaternion.identity;
        if (camera != null && camera.activeSelf && tf != null)
        {
            tf.gameObject.SetActive(true);
            camera.transform.SetParent(tf);
            camera.transform.localPosition = Vector3.zero;
            camera.transform.localEulerAngles = cameraAngle;
            camera.transform.localScale = Vector3.one;
            GameObject _char = FindGameBind().GetType().GetField("char_" + _curcarr + "_" + _cursex).GetValue(FindGameBind()) as GameObject;
            _char.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// Rotation input is ignored until playdone is set and a drag rotator exists.
    /// </summary>
    private void OnDragObject(GameObject go, Vector2 deltaPos)
    {
        if (_dragRotate != null && playdone)
        {
            _dragRotate.OnDragObject(deltaPos);
        }
    }

    private CharBuildSceneBinds charbuildBinds;

    /// <summary>
    /// 关闭所有动画
    /// </summary>
    private void DisableAllChar()
    {
        // Walks the 4 by 2 grid of fields char_1_1 to char_4_2, then the stand character, so only
        // the model about to be shown stays active.
        for (int i = 1; i < 5; i++)
        {
            for (int j = 1; j < 3; j++)
            {
                GameObject _char =
                    FindGameBind().GetType().GetField("char_" + i + "_" + j).GetValue(FindGameBind()) as GameObject;
                if (_char != null)
                {
                    if (_char.activeSelf)
                    {
                        _char.SetActive(false);
                    }
                }
            }
        }


        GameObject _char1 =
                 FindGameBind().GetType().GetField("standchar").GetValue(FindGameBind()) as GameObject;
        if (_char1 != null)
        {
            _char1.SetActive(false);
        }


    }

    /// <summary>
    /// Walks the same 4 by 2 grid of camerabox fields as DisableAllChar.
    /// </summary>
    private void DisableAllCameraBox()
    {
        for (int i = 1; i < 5; i++)
        {
            for (int j = 1; j < 3; j++)
            {
                GameObject cameraBox =
                    (FindGameBind().GetType().GetField("camerabox_" + i + "_" + j).GetValue(FindGameBind()) as Transform)
                        .gameObject;
                if (cameraBox != null)
                {
                    if (cameraBox.activeSelf)
                    {
                        cameraBox.SetActive(false);
                    }
                }
            }
        }
    }


    /// <summary>
    /// par is the part after "char_", for example "2_1" for char_2_1; that character's Animator
    /// gets the "Yshow" trigger.
    /// </summary>
    private void onSelectcomplete(string par)
    {
        GameObject _char = FindGameBind().GetType().GetField("char_" + par).GetValue(FindGameBind()) as GameObject;
        if (_char != null)
        {
            _char.GetComponent<Animator>().SetTrigger("Yshow");
        }
    }

    /// <summary>
    /// Moves go to the charPos_0_0 point while hidden, then tweens the camera over 0.9 seconds to
    /// cameraPos_0_0. When the rotation tween ends, onPlaycomplete runs with go.
    /// </summary>
    public void onMovecomplete(GameObject go)
    {
        Transform cameraPos = FindGameBind().GetType().GetField("cameraPos_0_0").GetValue(FindGameBind()) as Transform;
        Transform charPos = FindGameBind().GetType().GetField("charPos_0_0").GetValue(FindGameBind()) as Transform;
        GameObject camera = FindGameBind().MainCamera;
        camera.transform.rotation = Quaternion.identity;
        if (cameraPos != null && camera != null)
        {
            go.SetActive(false);
            go.transform.position = charPos.position;
            Vector3 tagePos = cameraPos.position;
            Vector3 tageEuler = cameraPos.eulerAngles;


            iTween.RotateTo(camera,
                iTween.Hash("rotation", tageEuler, "time", 0.9f, "oncomplete", "onPlaycomplete", "oncompleteparams", go,
                    "oncompletetarget", gameObject));
            iTween.MoveTo(camera, iTween.Hash("position", tagePos, "time", 0.9f));
        }
    }

    /// <summary>
    /// Shows the panel that matches currPage again: the builder panel for 0 and the choose panel
    /// otherwise.
    /// </summary>
    public void OnJshowComplate()
    {
        if(currPage==0)
        {
            mCharBuilderPanel.SetActive(true);
        }
        else
        {
            mCharChoosePanel.SetActive(true);
        }
    }

    public void OnJshowComplate2()
    {
        playdone = true;
    }

    /// <summary>
    /// Uses go.name as the suffix for both the sound and the effect field. For example, a name
    /// "2_1" gives sound cj_cj_2_1 and field showeffect_2_1. It then shows go, fires "Jshow", faces
    /// it at -180 on Y, and clears playdone until OnJshowComplate2.
    /// </summary>
    private void onPlaycomplete(GameObject go)
    {
        GameManager.audioManager.PlayPeristSoundWithName("charcreat","cj_cj_" + go.name,false,false);
       
        OnJshowComplate();
        go.SetActive(true);
        go.GetComponent<Animator>().SetTrigger("Jshow");

        playdone = false;

        go.transform.localEulerAngles = new Vector3(0, -180, 0);
        PlayParticle(go.name);
    }

    private UIDragRotation _dragRotate;
    /// <summary>
    /// 查找actor bind
    /// </summary>
    /// <returns></returns>
    private CharBuildSceneBinds FindGameBind()
    {
        if (charbuildBinds == null)
        {
            GameObject go = GameObject.Find("charbuildBinds");
            if (go != null)
            {
                charbuildBinds = go.GetComponent<CharBuildSceneBinds>();
            }
        }
        

        return charbuildBinds;
    }

    /// <summary>
    /// Turns off every showeffect field in the same 4 by 2 career and sex grid.
    /// </summary>
    private void CloseAllParticle()
    {
        if (FindGameBind()!=null)
        {
            for (int i = 1; i < 5; i++)
            {
                for (int j = 1; j < 3; j++)
                {
                    GameObject _char =
                        FindGameBind().GetType().GetField("showeffect_" + i + "_" + j).GetValue(FindGameBind()) as
                            GameObject;
                    if (_char != null)
                    {
                        _char.SetActive(false);
                    }
                }
            }
        }
        
    }


    /// <summary>
    /// 设置特效不出现
    /// </summary>
    /// <param name="arg"></param>
    private void SetParticleUnshow(int arg)
    {
        LoggerHelper.Info(" average fps is too lower auto close particle"+arg);
        canPlayParticle = false;
        CloseAllParticle();
    }

    private void PlayParticle(string str)
    {
        if (canPlayParticle==false)
        {
            return;
        }
        GameObject _char = FindGameBind().GetType().GetField("showeffect_" + str).GetValue(FindGameBind()) as GameObject;
        if (_char != null)
        {
            _char.SetActive(true);
        }
    }
    #endregion


    /// <summary>
    /// 选择阵营
    /// </summary>
    public void OnToggleCamp()
    {
        // Only a toggle turning on changes camp: btn_good gives 2, btn_evil gives 1, and any other
        // toggle name gives 3.
        if (UIToggle.current.value)
        {
            if (UIToggle.current.name == "btn_good")
            {
                camp = 2;
            }
            else if (UIToggle.current.name == "btn_evil")
            {
                camp = 1;
            }
            else
            {
                camp = 3;
            }
        }
    }

    public void OnClickSure()
    {
      
    }

    public void OnClickRandomCamp()
    {
        int rindex = UnityEngine.Random.Range(0, 1);
        if (rindex == 0)
        {
            // Turns on only the toggle named btn_good and turns the other camp toggles off.
            UIToggle[] camps = campToggleParent.GetComponentsInChildren<UIToggle>();
            foreach (var v in camps)
            {
                if (v.transform.name == "btn_good")
                {
                    v.value = true;
                }
                else
                {
                    v.value = false;
                }
            }
        }
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    public void OnClickCreat()
    {
        if (playerName.value.IsNullOrEmpty())
        {
            SetTips("請輸入角色名稱");
            return;
        }

        if (playerName.value.Length > 6)
        {
            SetTips("輸入6位以內的名稱");
            return;
        }

        string temp = playerName.value;
        if (SystemManager.database.ShieldString(playerName.value) != playerName.value ||
            temp.Replace(" ", string.Empty).Length != playerName.value.Length)
        {
            SetTips("輸入名稱非法");
            return;
        }

        if (carr == 0)
        {
            SetTips("請選擇職業");
            return;
        }

        //创建角色
        isClickedCreat = true;
        if (!NetworkManager.ClientHandle.IsConnected)
        {
            NetworkManager.ClientHandle.needReConnect = true;
            NetworkManager.ClientHandle.reChose = true;
            // On a lost connection this method is stored in EnterDo and run again after DoEnter
            // reconnects, repeating the checks above.
            NetworkManager.ClientHandle.EnterDo = OnClickCreat;
            StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[SystemManager.sid]));
        }
        else if (!playerName.value.IsNullOrEmpty() && carr > 0)
        {
            Debug.Log("name:" + playerName.value + " carr:" + carr+ " sex:" + sex+ " camp:" + camp);


            var req = new c2s_creat_char();
            req.name = playerName.value;

            req.carr = carr;
            req.sex = sex;
            // camp is sent as 0 here, whatever OnToggleCamp set.
            req.camp = 0;
            NetworkManager.ClientHandle.Send(req);
            // createBox is shown once the request is sent.
            createBox.gameObject.SetActive(true);
          
            PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Creat_" + carr + "_" + sex);
            PlatformSdkManager.Instance.CreateRole(playerName.value);
        }
    }


    /// <summary>
    /// 返回
    /// </summary>
    public void OnClickBack()
    {
        // From the builder page with existing characters, returns to the choose page; in every
        // other case it logs out to the login scene through DoBack.
        if (mCharBuilderPanel.activeSelf && SystemManager.instance.mCharList.Count>0)
        {

            lastSexName = string.Empty;
            lastJobName = null;
            NGUITools.SetActive(mCharChoosePanel, true);
            NGUITools.SetActive(mCharBuilderPanel, false);
            currPage = 1;
            if (mChar_c_1.GetComponent<UIToggle>().value)
            {
                // Slot 1 is already on, so UIToggle.current is set by hand for OnClickChar, which
                // reads it, and then cleared again.
                UIToggle.current = mChar_c_1.GetComponent<UIToggle>();
                OnClickChar();
                UIToggle.current = null;
            }
            else
            {
                mChar_c_1.GetComponent<UIToggle>().Set(true);
            }
        }
        else
        {
            StopCheckStayTime();
            StartCoroutine(DoBack());
        }
    }

    //检查是否需要检查停留时间
    void CheckStayTime()
    {
        // Disconnects once more than maxstaytime seconds have passed since StartCheckStayTime. For
        // example, a start at 100 with the default 600 disconnects after 700.
        if (needcheckstaytime == true && starttime + maxstaytime < Time.realtimeSinceStartup)
        {
            if (NetworkManager.ClientHandle.IsConnected)
            {
                NetworkManager.ClientHandle.Disconnect(false);

            }
        }
    }

    //开始剔除
    void StartCheckStayTime()
    {
        starttime = Time.realtimeSinceStartup;
        needcheckstaytime = true;
    }
    //结束剔除
    void StopCheckStayTime()
    {
        needcheckstaytime = false;
    }


    /// <summary>
    /// Shows a tip and waits one second, then disconnects, clears the character list and scene
    /// cache, and destroys the loading screen, CharbuilderManager and ManagerControl. It collects
    /// garbage before loading the login scene.
    /// </summary>
    IEnumerator DoBack()
    {
        SetTips("正在返回，請稍後");
        yield return new WaitForSeconds(1.0f);
        NetworkManager.ClientHandle.Disconnect(false);
       
        
        
        SystemManager.instance.mCharList.Clear();
        charbuildBinds = null;
        Destroy(SystemManager.Loading);

        CharbuilderManager.Instance.DoBack();
        

        GameObject.Destroy(CharbuilderManager.Instance.gameObject);
        GameObject.Destroy(CharbuilderManager.Instance);


        GameObject _obj = Loading.Instance.gameObject;
        GameObject.DestroyImmediate(_obj);

        GameObject singletonPulgin = GameObject.Find("ManagerControl");

        GameObject.DestroyImmediate(singletonPulgin);
        UtilityTools.GarbageCollect(7);
        

        yield return SceneManager.LoadSceneAsync(loginlevel);
    }

    /// <summary>
    /// 创建新角色按钮
    /// </summary>
    public void OnClickCreatChar()
    {
        lastJobName = string.Empty;
        lastSexName = string.Empty;
        NGUITools.SetActive(mCharChoosePanel, false);
        NGUITools.SetActive(mCharBuilderPanel, true);
        currPage = 0;
        playerName.value = getPlayerName();
        DoRandomCarr();
    }

    public void OnClickChar()
    {
        if (UIToggle.current.value)
        {
            // The number after "char_c_" in the toggle's name becomes the list index, for example
            // char_c_0 gives 0. The cid, camp, name, description and animation all follow that
            // index.
            SystemManager.instance.selectIndex = UIToggle.current.name.Replace("char_c_", string.Empty).ToUint();


            SystemManager.instance.cid = (uint)SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].cid;
            SystemManager.instance.selChaCamp = SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].camp;
            mCharName.text = SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].name;
            setCurCarrAndDesc((uint)SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].carr);

            StartCoroutine(PlayCharacterAni(SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].carr,
                SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex].sex));
            PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_OnClick_Char");
        }
    }
    /// <summary>
    /// True once OnClickCreat has been pressed; _DoEnterGame copies it into isNewChar and
    /// isNewClick.
    /// </summary>
    private bool isClickedCreat;
    /// <summary>
    /// Releases model assets, keeping either none for a new character or the selected character's
    /// career and sex. It stops the stay-time check, moves the loading bar from step 2 to 3 of 30
    /// around the scene teardown, and then asks CharbuilderManager to enter the map.
    /// </summary>
    IEnumerator _DoEnterGame()
    {
        if (isClickedCreat)
        {
            standCharParent.UnloadModelAssetExcepSelected(true, 0, 0);
        }
        else
        {
            if (SystemManager.instance.mCharList.Count > 0)
            {
                var info = SystemManager.instance.mCharList[(int)SystemManager.instance.selectIndex];
                standCharParent.UnloadModelAssetExcepSelected(false, info.carr, info.sex);
            }

        }


        StopCheckStayTime();
        SystemManager.instance.isNewChar = isClickedCreat;
        SystemManager.instance.isNewClick = isClickedCreat;
        SystemManager.Loading.UpadteStep(2, 30);
        yield return StartCoroutine(DestroyChacterBuildScene());
        yield return null;
        SystemManager.Loading.UpadteStep(3, 30);
        if (CharbuilderManager.Instance!=null)
        {
            CharbuilderManager.Instance.EnterMapLevel();
        }
        
    }


    /// <summary>
    /// Hides the binding's main camera before dropping the cached binding. It then destroys the
    /// scene roots found by name, unloads this screen's atlas, and clears persistent sounds,
    /// waiting one frame at the end.
    /// </summary>
    IEnumerator DestroyChacterBuildScene()
    {
        if (FindGameBind() != null)
        {
            GameObject go = FindGameBind().MainCamera;
            if (go != null)
            {
                go.SetActive(false);
            }
        }
        charbuildBinds = null;


        GameObject charsgo = GameObject.Find("AllCharacterNew");
        GameObject bindsgo = GameObject.Find("charbuildBinds");
        GameObject beijingggo = GameObject.Find("beijing");

        if(bindsgo!=null)
        {
            GameObject.Destroy(bindsgo);
        }
        if(charsgo!=null)
        {
            GameObject.Destroy(charsgo);
        }
        if(beijingggo!=null)
        {
            GameObject.Destroy(beijingggo);
        }
        LuaHelper.UnloadObject(charbuilderatlasname);

        GameManager.audioManager.ClearAllPersistSound();
        yield return null;
      
        LoggerHelper.Info("DestroyChacterBuildScene end " + Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Runs the action stored by OnClickSureDel or OnClickCreat once and then clears it, so a later
    /// reconnect does not repeat it.
    /// </summary>
    private void InvokeEnterDo()
    {
        DoCheckConfig = false;
        NetworkManager.ClientHandle.EnterDo();
        NetworkManager.ClientHandle.EnterDo = null;
    }

    /// <summary>
    /// Starts true and is set false only by SetParticleUnshow.
    /// </summary>
    private bool canPlayParticle = true;
}
