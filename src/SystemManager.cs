using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using NetSocket.Request;
using DG.Tweening;
using UnityEngine.SceneManagement;
using AssetBundles;
using Mogo.Util;
using Object = UnityEngine.Object;
using UnityEngine.UI;

public class SystemManager : MonoBehaviour
{
    public string Login_url = ServerSettings.Url("/login");
    public string Reg_url = ServerSettings.Url("/reg");
    public string Sdk_login_url = ServerSettings.Url("/sdklogin");

    public int ConfigType;
    public string Itunes_PayCallBack_url;

    public int language;

    /// <summary>
    /// 数据签名密钥
    /// ==0则不进行签名
    /// !=0则进行签名
    /// </summary>
    public string Securitykey;
    public int Securitytype;

    [HideInInspector]
    public bool isLogin = false;
    [HideInInspector]
    public uint selChaCamp = 0;

    private static SystemManager _instance;

    public bool isLoginSDK = false;//是否是平台接入
    //上层界面Altas
    public UIAtlas CharBuilderatlas;
    public Material chatbuilderM;

    /// <summary>
    /// 是否是sdk中打开
    /// </summary>
    public static bool fromSDK = false;

    public static bool fromUpdate = false;
    /// <summary>
    /// 登陆时服务器名称
    /// </summary>
    public static string ServerName;

    /// <summary>
    /// 登陆服务器IP
    /// </summary>
    public static string ServerIp;

    /// <summary>
    /// 登陆服务器端口
    /// </summary>
    public static int ServerPort;

    public static string AssetIp = ServerSettings.HttpHost + "/rxjh";
    public static int sid = 0;
    public static Dictionary<int, string> serverList = new Dictionary<int, string>();
    public static SimpleJSON.JSONClass serverData = new SimpleJSON.JSONClass();
    public static string server_name = string.Empty;
    public static string server_config_url = string.Empty;
    public static string PlatId = "1";
    public static string PlatUid;
    public static string Key = "YOUR_KEY_HERE";
    public static string Tm;
    public static string Username;
    public static string Password;
    public static string SDKCID;
    public static string timeStamp;
    public static string cmd;
    public static string[] CheckUserName = new string[0];
    public static string CheckServerIP;
    public static string CheckServerPort;
    public static string SnAddress;
    public static string HintContent;

    public static string assetEnd = ".unity3d";
    public static string assetEndClean = ".unity3d";

    public static bool loadConfigLocal = true;

    public static bool IsChangingMap = false;

    private string check_Url = ServerSettings.Url("/ifacec/sdk/sdkusercheck.php");


	[HideInInspector]
	public string VerHead = "filename,md5text,fileSize\n";
    public bool loadLuaScriptFromStreamingAsset = true;
    public bool disableDynamicLoadAtlas = true;
    public bool loadDataBaseFromStreamingAsset = true;

    public bool disableCsvImporter = false;
    [HideInInspector]
    public uint cid = 0;
	
    //选中的人物位置
    public uint selectIndex;
    public static SystemManager instance
    {
        get
        {
            return _instance;
        }
    }

    [DoNotToLua]
    public Loading _loading = null;
    public static Loading Loading
    {
        get
        {
            SystemManager instance = SystemManager._instance;
            if (!Object.ReferenceEquals(instance, null))
            {
                return instance._loading;
            }
            return null;
        }
        set
        {
            SystemManager instance = SystemManager._instance;
            if (!Object.ReferenceEquals(instance, null))
            {
                instance._loading = null;
            }
        }
    }

    [DoNotToLua]
    public DataBase m_database;
    
    [SerializeField]
    private string m_charCreateLevel;
    [SerializeField]
    private string m_charChoseLevel;
    [SerializeField]
    private string m_mapLevel;
    [SerializeField]
    private string m_siginLevel;

    public static DataBase database
    {
        get
        {
            SystemManager instance = SystemManager._instance;
            if (!Object.ReferenceEquals(instance, null))
            {
                return instance.m_database;
            }
            return null;
        }
        set
        {
            SystemManager instance = SystemManager._instance;
            if (!Object.ReferenceEquals(instance, null))
            {
                instance.m_database = null;
            }
        }
    }

    public void SetDatabase(DataBase db)
    {
        if (db == null)
        {
            return;
        }
        if (m_database != null  && m_database.name.IndexOf("_copy") >= 0)
        {
            Object.Destroy(m_database.gameObject);
        }
        m_database = db;

    }
    [DoNotToLua]
    public void setDatabaseStatus()
    {
        if (m_database != null)
        {
            m_database.disableCsvImporter = disableCsvImporter;
            m_database.loadDataBaseFromStreamingAsset = loadDataBaseFromStreamingAsset;
        }
    }

    public bool HasDatabaseCopy()
    {
        return m_database != null && m_database.name.IndexOf("_copy") >= 0;
    }

    void Awake()
    {
        _instance = GetComponent<SystemManager>();
        MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ret_map_change>(DoEnterGame);

#if UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID
        Application.targetFrameRate = 30;
#else
        Application.targetFrameRate = 60;
#endif

        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
        InitialDatebase();
        if (database != null)
        {
            database.Initial();
        }

    }

    private void InitialDatebase()
    {
        if (m_database != null)
        {
            m_database = GameObject.Instantiate(m_database);

            m_database.transform.parent = transform;

            setDatabaseStatus();

            return;
        }
        if (PreloadObjectManager.Instance != null)
        {
            GameObject database = PreloadObjectManager.Instance.DataObj;
            if (database != null)
            {
                if (m_database == null)
                {
                    SetDatabase(database.GetComponent<DataBase>());
                    setDatabaseStatus();
                }
            }
        }
    }
    void Start()
    {
    }

    void Update()
    {
        NetworkManager.ClientHandle.Update();
    }

    public static string charCreateLevel
    {
        get
        {
            return SystemManager.instance.m_charCreateLevel;
        }
    }

    public static string charChoseLevel
    {
        get
        {
            return SystemManager.instance.m_charChoseLevel;
        }
    }

    public static string mapLevel
    {
        get
        {
            return SystemManager.instance.m_mapLevel;
        }
    }

    public static string siginLevel
    {
        get
        {
            return SystemManager.instance.m_siginLevel;
        }
    }

    public List<CharInfo> mCharList = new List<CharInfo>();
    public void DoEnterGame(s2c_ret_map_change msg)
    {
        StartCoroutine(_DoEnterGame(msg));
    }

    public void DoJoinGame()
    {
        SelectedCharacter();
    }

    private Dictionary<int, bool> sendList = new Dictionary<int, bool>();

    private void SelectedCharacter()
    {
        for (int i = 0; i < mCharList.Count; ++i)
        {
            CharInfo tempCharInfo = mCharList[i];

            if (tempCharInfo.cid == cid)
            {
                if (!sendList.ContainsKey(tempCharInfo.cid))
                {
                    Dictionary<string, string> postData = new Dictionary<string, string>();
                    postData["sendtype"] = "1";
                    postData["playerid"] = PlayerManager.characterInfo.cid.ToString();
                    postData["roleid"] = PlayerManager.characterInfo.cid.ToString();
                    postData["rolename"] = tempCharInfo.name;
                    postData["rolelevel"] = tempCharInfo.lvl.ToString();
                    postData["viplevel"] = "0";
                    postData["serverid"] = sid.ToString();
                    postData["laborunion"] = "0";
                    postData["servername"] = server_name;
                    postData["roleCreateTime"] = tempCharInfo.crtm.ToString();
                    if (tempCharInfo.letm > 0)
                    {
                        postData["roleLevelMTime"] = tempCharInfo.letm.ToString();
                    }
                    else
                    {
                        postData["roleLevelMTime"] = ((uint)TimerManager.ConvertDateTimeInt(System.DateTime.Now)).ToString();
                    }
                    string sdkdata = UIUtility.ConvertToJSON(postData);

                    PlatformSdkManager.Instance.Connector.UpdateRoleInfo(sdkdata);
                    sendList.Add(tempCharInfo.cid, true);

                }
            }
        }

        c2s_select_char msgSelChar = new c2s_select_char();
        msgSelChar.cid = cid;
        NetworkManager.ClientHandle.Send(msgSelChar);
    }

    public bool isFirst = false;

    private uint premapId = 0;


    public bool isNewChar = false;

    public bool isNewClick = false;

    private bool isInit = false;

    public bool isPremapCutSceneMap()
    {
        if (MapManager.Instance != null)
        {
            return MapManager.Instance.isCurmapIDCutSceneMap(premapId);
        }

        return false;
    }

    public uint PreMapID
    {
        get { return premapId; }
    }
    private void MapChangeCLear(uint nextmapid)
    {
        if (PadBase.activePadBaseList.Count > 0)
        {
            for (int i = 0; i < PadBase.activePadBaseListClone.Count; i++)
            {
                PadBase.activePadBaseListClone[i].ShowPad(false);
            }
        }
        if (UIToolTipManager.Instance != null)
        {
            UIToolTipManager.Instance.SetToolTipsHide();
        }
        if (GUIManager.CutscenePad.gameObject.activeInHierarchy)
        {
            GUIManager.CutscenePad.ShowPad(false);
        }
        if (GUIManager.TutorialPad.IsShow())
            GUIManager.TutorialPad.ShowPad(false);
        if (!CheckClanWar(nextmapid) && GUIManager.CopyGuidePanel.IsShow())
            GUIManager.CopyGuidePanel.ShowPad(false);
        if (GUIManager.Instance != null)
        {
            WorldManager.Instance.ShowJoyStick(true);
        }
        if (GUIManager.PadSceneName != null)
        {
            GUIManager.PadSceneName.ShowPad(false);
        }
    }

    public bool CheckClanWar(uint nextmapid)
    {
        if (MapManager.Instance != null)
        {
            return MapManager.Instance.isClanWarid(nextmapid);
        }

        return false;
    }

    private IEnumerator _DoEnterGame(s2c_ret_map_change msg)
    {
        IsChangingMap = true;
        if (MapManager.Instance != null)
        {
            MapManager.Instance._clearCurMap();
        }
        Mogo.Util.LoggerHelper.Debug(Time.realtimeSinceStartup + "Mapchange: from_id:" + MapManager.Instance.currentId +
                                     "  to_id:" + msg.mapid);

        bool distortingMapchange = false;

        distortingMapchange = LoadConfigManager.clientGeneralConfig.IsDistortingMapChange(
           MapManager.Instance.currentId, msg.mapid);

        bool hide = false;
        if (msg.mapid == MapManager.Instance.currentId)
        {
            hide = true;
        }
        else
        {
            MapInfoConfig newmapinfo = SystemManager.database.GetMapInfo((int)msg.mapid);
            MapInfoConfig oldmapinfo = SystemManager.database.GetMapInfo((int)MapManager.Instance.currentId);
            if (newmapinfo != null && oldmapinfo != null && newmapinfo.fileName.Equals(oldmapinfo.fileName))
                hide = true;
        }


        if (distortingMapchange)
        {
            if (CameraEffectManager.Instance != null)
            {
                CameraEffectManager.Instance.MapChangeCameraEff();
            }
        }
        Loading.UpadteStep(4, 30, hide);

        premapId = MapManager.Instance.currentId;


        if (msg.mapid == MapManager.Instance.currentId)
        {
            MapManager.Instance.RemoveMapObject(MapManager.Instance.currentId, false);
            if (GUIManager.Instance != null)
                NGUITools.DestroyChildren(GUIManager.NpcPanel._NPCtalkpar.transform);

            UIToolTipManager.Instance.NPCtalk.SetActive(false);
        }
        else
        {
            MapChangeCLear(msg.mapid);
            MapManager.Instance.RemoveMapObject(MapManager.Instance.currentId, true, msg.mapid);
            GameDataManager.achivesData.changToMyOldAchive();
            Loading.SetLoadingHideAction(ShowSceneName);
            if (GUIManager.Instance != null)
                NGUITools.DestroyChildren(GUIManager.NpcPanel._NPCtalkpar.transform);

            UIToolTipManager.Instance.NPCtalk.SetActive(false);
        }

        if (PlayController.Instance != null && PlayController.Instance.characterGene != null)
        {
            PlayController.Instance.StopAllStateEff(PlayController.Instance.IID);

            if (PlayerManager.Instance.Recipients.ContainsKey(PlayController.Instance.IID))
            {
                if (PlayerManager.Instance.Recipients[PlayController.Instance.IID].ObType == ObjectType.MajorCharacter)
                    PlayerManager.Instance.Recipients.Remove(PlayController.Instance.IID);
            }

            PlayController.Instance.IID = msg.iid;
            PlayerManager.characterInfo.iid = msg.iid;

            if (!PlayerManager.Instance.Recipients.ContainsKey(msg.iid))
                PlayerManager.Instance.Recipients.Add(msg.iid, PlayController.Instance);
            
        }
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_1");
        Mogo.Util.LoggerHelper.Info("_DoEnterGame  wait for cache "
            + GameManager.objectCacheMgr.cachingObjNum + "==time ==" + Time.realtimeSinceStartup, true);
        while (GameManager.objectCacheMgr.cachingObjNum > 0)
        {
            yield return null;
        }
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_2");

        if (premapId != 0)
        {
            while (GameManager.assetBundleNew.IsDownloading())
            {
                yield return null;
            }
        }
        Mogo.Util.LoggerHelper.Info("wait for caching over ==time ==" + Time.realtimeSinceStartup, true);
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_3");
        StartCoroutines(LoadConfigManager.svrMapConfig.LoadMapConfig(msg.mapid));
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_4");

        if (GameManager.Cutscenemgr != null) GameManager.Cutscenemgr.JumpCutscene();

        if (msg.mapid == MapManager.Instance.currentId)
        {
            MapManager.Instance.CleanMapRelRes(false);
            MapManager.Instance.RemoveMapObject(MapManager.Instance.currentId, false);
        }

        while (null != GameManager.MovieUgui && !GameManager.MovieUgui.cgEnd)
        {
            yield return null;
        }
        if (msg.mapid != MapManager.Instance.currentId)
        {
            if (GameManager.audioManager != null)
            {
                GameManager.audioManager.DestroyMusic();
            }

            GameManager.Cutscenemgr.CheckCutSceneEndOp();
            MapManager.Instance.RemoveMapObject(MapManager.Instance.currentId, true, msg.mapid);

            bool landresChange = true;
            MapInfoConfig newmapinfo = SystemManager.database.GetMapInfo((int)msg.mapid);
            MapInfoConfig oldmapinfo = SystemManager.database.GetMapInfo((int)MapManager.Instance.currentId);
            if (newmapinfo != null && oldmapinfo != null && newmapinfo.fileName.Equals(oldmapinfo.fileName))
            {
                landresChange = false;
            }
            if (landresChange)
            {
                distortingMapchange = false;
            }
            MapManager.Instance.CleanMapRelRes(true);
            yield return StartCoroutine(GameManager.terrainWorldManager.ReleaseTerrianRes(landresChange, true));

            Mogo.Util.LoggerHelper.Info("RemoveMapObject over " + Time.realtimeSinceStartup, true);

            Loading.UpadteStep(5, 30, hide);
            PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_5");


            MapManager.Instance.OnChangeMap(msg);
            Loading.UpadteStep(6, 30, hide);
            PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_6");
            yield return null;
            CheckMapCache(msg.mapid);
            Loading.UpadteStep(7, 30, hide);

            Mogo.Util.LoggerHelper.Info("CheckMapCache start num = " + GameManager.objectCacheMgr.cachingObjNum +
                                        "Time ==" + Time.realtimeSinceStartup, true);
            while (GameManager.objectCacheMgr.cachingObjNum > 0)
            {
                yield return null;
            }
            Mogo.Util.LoggerHelper.Info("CheckMapCache over " + Time.realtimeSinceStartup, true);


            if (landresChange)
            {
                yield return StartCoroutine(GameManager.terrainWorldManager.LoadMap(msg.mapid, false));
            }
            GameManager.terrainWorldManager.MapChangeInitPanel();
            PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_7");
            if (PlayController.Instance.characterGene == null)
            {
                PlayController.Instance.IID = msg.iid;
                PlayerManager.characterInfo.iid = msg.iid;
                yield return StartCoroutine(PlayController.Instance._Spawn(PlayerManager.characterInfo));
                PlayController.Instance.GetReadyBc().CacheTrans.position = TerrainWorldManager.RaycastPos(APP.GetGamePos(new Vector3(msg.x, 20, msg.y)));
                if (FreeLookCam.Instance != null)
                {
                    FreeLookCam.Instance.ChangeCamPosRot(true, 0, 0, 0);
                    FreeLookCam.Instance.InitFollowTaregt();                    
                }
            }
            else
            {
                PlayerReEnterGame(msg.iid, msg.x, msg.y);
            }
            Mogo.Util.LoggerHelper.Info("PlayController initial over " + Time.realtimeSinceStartup, true);
            Loading.UpadteStep(30, 30, hide);
            PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_8");

            MapInfoConfig info = SystemManager.database.GetMapInfo((int)msg.mapid);
            BaseController bc = PlayController.Instance.GetReadyBc();

            bc.CacheTrans.rotation = Quaternion.Euler(0, (info.roleNR) * 45, 0);
            if (MapManager.Instance != null && PlayerManager.characterInfo.camp > 0)
            {
                int culr = MapManager.Instance.GetCurMapDir((int)PlayerManager.characterInfo.camp);
                if (culr != -1)
                    bc.CacheTrans.rotation = Quaternion.Euler(0, (culr) * 45, 0);
            }
            if (MapManager.Instance._mapInfo != null)
            {
                for (int k = 0; k < MapManager.Instance._mapInfo.Npc.Count; k++)
                {
                    NpcManager.Instance.AddNPC(MapManager.Instance._mapInfo.Npc[k]);
                }
            }
            Mogo.Util.LoggerHelper.Info("NPC initial over " + Time.realtimeSinceStartup, true);
            if (MapManager.Instance._mapInfo != null)
            {
                string particlename = LoadConfigManager.clientGeneralConfig.GetCommonConf("delivery")._str;
                List<Vector2> poss = new List<Vector2>();
                List<int> gotoMapids = new List<int>();
                for (int i = 0; i < MapManager.Instance._mapInfo.Link.Count; i++)
                {
                    Vector2 pos = new Vector2(MapManager.Instance._mapInfo.Link[i].x, MapManager.Instance._mapInfo.Link[i].y);
                    poss.Add(pos);
                    gotoMapids.Add((int)MapManager.Instance._mapInfo.Link[i].goto_pos);
                }
                if (poss.Count > 0)
                {
                    StartCoroutine(GameManager.terrainWorldManager.AddSceneParticle(particlename, poss, gotoMapids));
                }
            }

            //add crosspoint
            List<Vector2> crosspoints = MapManager.Instance.GetJumpCrossPointsPos();
            if (null != crosspoints)
            {
                string particlename = LoadConfigManager.clientGeneralConfig.GetCommonConf("jump_point")._str;
                StartCoroutine(GameManager.terrainWorldManager.AddSceneParticle(particlename, crosspoints));
            }
            //add safetyzone
            List<Vector2> safetyzonepoints = database.GetMapSafetyZoneConfig((int)msg.mapid);
            if (null != safetyzonepoints)
            {
                string safetyzonename = LoadConfigManager.clientGeneralConfig.GetCommonConf("safety_zone")._str;
                StartCoroutine(GameManager.terrainWorldManager.AddSceneParticle(safetyzonename, safetyzonepoints));
            }

            if (null != msg.dpitms)
            {
                GameDataManager.itemData.InitDropItems(msg.dpitms);
            }
            else
            {
                GameDataManager.itemData.ClearDropItems();
            }
        }
        else
        {
            PlayerReEnterGame(msg.iid, msg.x, msg.y);
        }

        StartCoroutine(MapManager.Instance.AddTempLinkEffect());

        var cameraSet = LoadConfigManager.clientGeneralConfig.GetMapCameraSetConfig(msg.mapid);
        if (cameraSet != null && cameraSet.Count >= 3)
        {
            if (FreeLookCam.Instance != null)
            {
                FreeLookCam.Instance.ChangeCamPosRot(false, cameraSet[0], cameraSet[1], cameraSet[2]);
                FreeLookCam.Instance.ChangeAutoBackViewState(false);
            }
        }
        else
        {
            if (FreeLookCam.Instance != null)
            {
                FreeLookCam.Instance.ChangeAutoBackViewState(true);
            }
        }

        TerrainWorldManager.CheckCameraEff((int)msg.mapid);

        if (FreeLookCam.Instance != null)
        {
            FreeLookCam.Instance.ChangeCamPosRot(true, 0, 0, 0);
            FreeLookCam.Instance.InitFollowTaregt();
            FreeLookCam.Instance.ReInitialParam();
        }
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_9");
        MiniMap.instance.OnChangeMap(msg.mapid);

        if (PlayController.Instance != null)
        {
            PlayerManager.Instance.AddWaitingState(PlayController.Instance);
        }

        BaseController playerbc = PlayController.Instance.GetReadyBc();

        playerbc.CacheTrans.position = TerrainWorldManager.RaycastPos(APP.GetGamePos(new Vector3(msg.x, 20, msg.y)));

        if (GameManager.Cutscenemgr.CheckCutsceneCondition(msg.mapid))
        {
            if (!distortingMapchange && GameManager.Cutscenemgr != null)
            {
                Loading.SetLoadingAction(GameManager.Cutscenemgr.startcutscene);
            }
            GUIManager.Instance.HideShowHeadName(true);
        }

        while (!GameManager.Cutscenemgr.IsCheckDone)
        {
            yield return null;
        }
        GameManager.Cutscenemgr.startcutscene();

        MonsterManager.Instance.OnChangeMapFin();
        RemotePlayerManager.Instance.OnChangeMapFin();
        PlayController.Instance.components.aiMgr.onMapChangeFin();
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_10");

        Mogo.Util.LoggerHelper.Info("------end changemap ----10 10" + Time.realtimeSinceStartup, true);

        if (isNewChar)
        {
            GUIManager.TutorialPad.CheckTutorial(true);
            isNewChar = false;
        }
        GameManager.audioManager.LoadMapMusics((int)msg.mapid);
        MapManager.Instance._onPrepareMapConfFin(msg);
        if (PlayController.Instance != null && PlayController.Instance.CoreModel != null)
        {
            if (!PlayController.Instance.CoreModel.activeSelf)
            {
                PlayController.Instance.CoreModel.SetActive(true);
            }

            if (!PlayController.Instance.MainObject.activeSelf)
            {
                PlayController.Instance.MainObject.SetActive(true);
            }
        }

        if (null != PlayController.Instance && null != PlayController.Instance.components &&
            null != PlayController.Instance.components.aiMgr)
        {
            PlayController.Instance.components.aiMgr._fast_to_map_arrive();
        }

        if (needAutoGame)
        {
            GUIManager.MainGUIPanel.AutoGame();
        }

        needAutoGame = false;
        if (MapManager.Instance.AutoCheckFps(msg.mapid))
        {
            if (GameManager.Instance != null)
            {
                GameManager.Instance.AutoCheckSwicthFps();
            }
        }

        if (MapManager.Instance.AutoCheckFps(premapId) && !MapManager.Instance.AutoCheckFps(msg.mapid))
        {
            GameManager.Instance.SwitchSettingBack();
            GameManager.Instance.StopFpsCheck();
        }

        LoadingComplate();
        IsChangingMap = false;
        PlatformSdkManager.Instance.SDKEventPoint("Game_Map_Load_Step_11");
    }

    private void ShowSceneName()
    {
        if (GUIManager.PadSceneName == null)
            return;
        if (GUIManager.PadSceneName == null)
            return;
        GUIManager.PadSceneName.ShowPad(false);
        int mapid = (int)MapManager.Instance.currentId;

        MapInfoConfig mapinfo = SystemManager.database.GetMapInfo(mapid);
        if (mapinfo != null && !string.IsNullOrEmpty(mapinfo.showSceneName))
        {
            GUIManager.PadSceneName.ShowSceneName(mapinfo.showSceneName, 4f);
        }
    }

    public bool needAutoGame = false;

    public bool isFirstInCity = false;

    private List<Action> ComplateDo = new List<Action>();

    private float checkTime;

    public void AddComplate(Action act)
    {
        ComplateDo.Add(act);
    }

    public void SetInitFalse()
    {
        isInit = false;
    }

    public void LoadingComplate()
    {
        if (!isInit)
        {
            GameDataManager.missionData.set_accepted_mis(PlayerManager.characterInfo.misacept);
            GameDataManager.missionData.read_current_map_mis_line(0);
            GameDataManager.missionData.CogradientMissTarData();
            GameDataManager.levelData.GetTerritory();
            GameDataManager.newActivityData.get_firstracttm();
            GameDataManager.worldboss.GetAllBossInfo();
            GameDataManager.cardData.initCardData();

            GameDataManager.levelData.get_ply_lvlinfo();
            GameDataManager.buddyData.c2sGetBuddy((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND);
            GameDataManager.buddyData.c2sGetBuddy((uint)BUDDY_TYPE.BUDDY_TYPE_ENEMY);
            GameDataManager.buddyData.c2sGetBuddy((uint)BUDDY_TYPE.BUDDY_TYPE_BLACKLIST);

            if (BossGraveManager.Instance != null)
            {
                BossGraveManager.Instance.GetCurMapBossGraveData();
            }
        }
        if (ComplateDo.Count > 0)
        {
            for (int i = 0; i < ComplateDo.Count; i++)
            {
                if (ComplateDo[i] != null)
                {
                    ComplateDo[i].Invoke();
                    ComplateDo.RemoveAt(i);
                    i--;
                }
            }
        }
        isInit = true;
    }

    public void StartCoroutines(IEnumerator Enumerator)
    {
        StartCoroutine(Enumerator);
    }

    void PlayerReEnterGame(uint iid, float x, float y)
    {
        PlayController.Instance.ChangeMapState();

        PlayController.Instance.BaseRelive();

        PlayController.Instance.RecreateAllStateEff();

        if (PlayController.Instance.readyState == eReadyState.Mount)
            PlayController.Instance.HideMount();

        if (PlayController.Instance.MainObject != null)
        {
            var bc = PlayController.Instance.GetReadyBc();
            bc.CacheTrans.position = TerrainWorldManager.RaycastPos(APP.GetGamePos(new Vector3(x, 20, y)));
            if (MapManager.Instance != null && PlayerManager.characterInfo.camp > 0)
            {
                int culr = MapManager.Instance.GetCurMapDir((int)PlayerManager.characterInfo.camp);
                if (culr != -1)
                    bc.CacheTrans.rotation = Quaternion.Euler(0, (culr) * 45, 0);
            }
        }
        if (MapManager.Instance.IsCurMapHidePets())
        {
            if (PlayController.Instance.readyState == eReadyState.Mount)
            {
                PlayController.Instance.HideMount();
                PlayController.Instance.AnimState.RemoveIdleStateTimer();
            }
            PlayController.Instance.ShowHidePets(false);
        }
        else
        {
            PlayController.Instance.ShowHidePets();
            if (PlayController.Instance.readyState == eReadyState.HideMount && !PlayController.Instance.IsMvaction())
                PlayController.Instance.ShowMount();

            if (PlayController.Instance.HasElf())
            {
                //刷新宠物位置
                PlayController.Instance.components.petMgr.elfcontroller.SetEntityPosition(PlayController.Instance.CacheTrans.position);
            }
            if (PlayController.Instance.HasBaoBao())
            {
                PlayController.Instance.components.petMgr.baobaocontroller.SetEntityPosition(PlayController.Instance.CacheTrans.position);
            }
        }
    }

    private void CheckMapCache(uint mapid)
    {
        List<MapCacheConfig> cacheList = database.GetMapCacheConfig((int)mapid);
        if (cacheList == null)
        {
            return;
        }
        if (GameManager.objectCacheMgr == null || GameManager.assetBundleNew == null)
        {
            return;
        }
        for (int i = 0; i < cacheList.Count; i++)
        {
            MapCacheConfig cacheConf = cacheList[i];
            if (GameDataManager.levelData.in_level && cacheConf.LvlID != GameDataManager.levelData.Curltpid)
            {
                continue;
            }
            switch (cacheConf.cacheType)
            {
                case 1:
                    if (cacheConf.IsForIns)
                    {
                        GameManager.objectCacheMgr.CacheMonster(cacheConf.resId, 1, false, true);
                    }
                    else
                    {
                        GameManager.objectCacheMgr.CacheMonster(cacheConf.resId, cacheConf.cacheNum, false, false);
                    }
                    break;
                case 2:
                    GameManager.objectCacheMgr.CacheMonsterSkillRes(cacheConf.resId, cacheConf.cacheNum, false, true);
                    break;
                case 3:
                    GameManager.objectCacheMgr.CachePlayerSkillRes(cacheConf.resId, cacheConf.cacheNum, false, true);
                    break;
            }
        }
    }

    public IEnumerator OnClickChangeRole(string sence)
    {
        premapId = 0; //没有需要清除得MAP CACHE
        NetworkManager.ClientHandle.Disconnect();
        SwitchLogin();
        yield return new WaitForSeconds(1f);
        UpdateCharInfo();
        yield return null;

        Loading.UpadteStep(1, 8, false);

        yield return null;
        if (null != GUIManager.MainGUIPanel)
        {
            GUIManager.MainGUIPanel.StopCollect();
        }
        if (null != PlayController.Instance && null != PlayController.Instance.components && null != PlayController.Instance.components.aiMgr)
        {
            PlayController.Instance.components.aiMgr.stop();
        }

        // 删除地图上的人物及怪物
        MapManager.Instance.RemoveMapObject(MapManager.Instance.currentId, true);

        // 删除AI等管理对象
        if (WorldManager.Instance != null && WorldManager.Instance.controlmanager != null)
        {
            GameObject.Destroy(WorldManager.Instance.controlmanager);
        }

        isInit = false;

        GameManager.Instance.ClearAllCache();

        GameManager.particle.RemoveAllStateParticle();
        GameManager.terrainWorldManager.ClearObjects();

        GameManager.Cutscenemgr.ClearRef();
        GameManager.audioManager.ClearAllPersistSound();
        yield return null;
        GameDataManager.Dispos();
        LoadConfigManager.DisposSvrConfig(); //释放服务器端配置

        LuaPanelManager.Instance.UnloadResources();

        yield return null;
        PadBase.activePadBaseList.Clear();

        Loading.UpadteStep(2, 8, false);

        AssetBundleManagerNew.ReleaseAllUIAssetbundle();
        AssetBundleManagerNew.ReleaseMapRelevantBundle();
        AssetBundleManagerNew.ReleaseAllAssetbundles();

        yield return null;

        if (GUIManager.Instance != null)
        {
            Object.Destroy(GUIManager.Instance.gameObject);
        }
        PlayerManager.bagPacks = null;
        PlayerManager.bagPacks = new BagPacks();

        APP.Instance.timer.ClearAll(); //清空定时器
        if (WorldManager.Instance != null)
        {
            Object.Destroy(WorldManager.Instance.gameObject);
            GameObject mygameObject = new GameObject("tempaudioListener");
            mygameObject.AddComponent<AudioListener>();
        }

        if (sence == "UpdateStep" && PreloadObjectManager.Instance != null)
        {
            Object.Destroy(PreloadObjectManager.Instance.gameObject);
        }
        yield return null;

        UtilityTools.GarbageCollect(7);

        Loading.UpadteStep(3, 8, false);

        SceneManager.LoadSceneAsync(sence);
        if (sence == "UpdateStep")
        {
            yield return new WaitForSeconds(1f);
            NetworkManager.ClientHandle.Disconnect();
            instance.mCharList.Clear();
            GameObject gameObject = Loading.Instance.gameObject;
            DestroyImmediate(gameObject);
            DestroyImmediate(GameObject.Find("ManagerControl"));        //因为ManagerControl是TableTools的同级物体，通过Tbm去Destroy ManagerControl是无法释放的。
        }

        Mogo.Util.LoggerHelper.Info("On Click Change Role");

        if (sence == "LoginStep")
        {
            instance.mCharList.Clear();
            Object.Destroy(Loading);
            DestroyImmediate(GameObject.Find("LoadingPad"));
            DestroyImmediate(GameObject.Find("ManagerControl"));        //因为ManagerControl是TableTools的同级物体，通过Tbm去Destroy ManagerControl是无法释放的。
        }
    }

    /// <summary>
    /// 未登陆平台进入游戏
    /// </summary>
    public void DoJoinGameEx()
    {
        if (PlatformSdkManager.Instance.Connector.ParamLogin.IsNullOrEmpty())
        {
            if(PlatformSdkManager.Instance != null)
            {
                PlatformSdkManager.Instance.Connector.Login(SDKDoLogin, SDKLoginCancel);
            }
        }
        else
        {
            SDKDoLogin();
        }
    }
    public void SDKLoginCancel()
    {

    }

    public void SwitchLogin()
    {
        if (isLoginSDK)
        {
            SDKDoLogin();
        }
        else
        {
            StartCoroutine(_DoLogin());
        }
    }

    private bool doEnterRetried = false;

    public IEnumerator DoEnter(string url)
    {
        checkTime = Time.realtimeSinceStartup;
        if (LoginPanel.Instance != null)
        {
            LoginPanel.Instance.ShowWaitTips(3);
        }
        if (CharacterBuilder.instance != null)
        {
            CharacterBuilder.instance.SetWaitTips(3);
        }
        NetworkManager.ClientHandle.Disconnect();
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            if (Time.realtimeSinceStartup - checkTime >3)   //超过3s弹出错误提示
            {
                if (LoginPanel.Instance != null)
                {
                    LoginPanel.Instance.ShowTips("網絡連接異常，請重新登錄", 3);
                }
                if (CharacterBuilder.instance != null)
                {
                    CharacterBuilder.instance.SetTips("網絡連接異常，請重新登錄");
                }

                PlatformSdkManager.Instance.SDKEventPoint("Game_Login_Weberror");
                yield return null;
            }

            yield return null;
        }
        if (null == www.error)
        {
            SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(www.text);
            Debug.Log("DoEnter()=====>www.text length:" + www.text.Length);
            if (null != json)
            {

                if (!NetworkManager.ClientHandle.IsConnected)
                {
                    DebugTrace.Log("Connect:{ip:" + json["server_ip"].Value + ",port:" + json["server_port"].AsInt + ",uid:" + json["uid"].AsInt + ",token:" + "***" + "}");
                    server_config_url = "http://" + json["server_ip"].Value + "/do.php";
                    NetworkManager.ClientHandle.Connect(json["server_ip"].Value, json["server_port"].AsInt, json["token"].Value, (uint)json["uid"].AsInt);
                    PlatformSdkManager.Instance.SDKEventPoint("Game_Login_Connect");
#if UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID
                    if (!UnityEngine.Application.isMobilePlatform)
                        LoadConfigManager.alwaysRead = true;
#endif

                    LoadConfigManager.Instance.LoadFromLocal();
                }
            }
            else
            {
                string str = www.text.Trim();
                if (str.Equals("-22"))
                {
                    if (LoginPanel.Instance != null)
                    {
                        LoginPanel.Instance.ShowTips("伺服器正在維護中", 3);
                    }
                    if (CharacterBuilder.instance != null)
                    {
                        CharacterBuilder.instance.SetTips("伺服器正在維護中");
                    }

                    yield break;
                }
                else if (str.Equals("-23"))
                {
                    if (LoginPanel.Instance != null)
                    {
                        LoginPanel.Instance.ShowTips("您的賬號已被暫停登錄", 3);
                    }
                    if (CharacterBuilder.instance != null)
                    {
                        CharacterBuilder.instance.SetTips("您的賬號已被暫停登錄");
                    }

                    yield break;
                }
                //错误处理，重试一次
                PlatformSdkManager.Instance.SDKEventPoint("Game_Login_JSONError");
                if (!doEnterRetried)
                {
                    doEnterRetried = true;
                    yield return StartCoroutine(DoEnter(serverList[sid]));
                    doEnterRetried = false;
                }
            }
            if (www.assetBundle != null)
                www.assetBundle.Unload(false);

            www.Dispose();
            www = null;
        }
        else
        {
            Debug.Log("DoEnter()=====>9");
            if (LoginPanel.Instance != null)
            {
                LoginPanel.Instance.ShowTips("您的網絡出現問題，請查看網絡", 3);
            }
            if (CharacterBuilder.instance != null)
            {
                CharacterBuilder.instance.SetTips("您的網絡出現問題，請查看網絡");
            }
            DebugTrace.Log("LoginWWW:" + www.error);
            PlatformSdkManager.Instance.SDKEventPoint("Game_Login_WWWerror");
        }
    }

    public void SDKDoLogin()
    {
        string logindata = PlatformSdkManager.Instance.Connector.ParamLogin;
        StartCoroutine(SDKCheck(logindata));
    }

    public IEnumerator SDKCheck(string result)
    {
        SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(result);
        Username = (string)json["uid"];
        Password = (string)json["token"];
        if (json["timeStamp"] != null)
        {
            timeStamp = (string)json["timeStamp"];
        }
        WWWForm formdata = new WWWForm();
        formdata.AddField("userid", Username);
        formdata.AddField("sign", Password);
        if (json["timeStamp"] != null)
        {
            formdata.AddField("timestamp", timeStamp);
        }
        WWW www = new WWW(check_Url, formdata);
        while (!www.isDone)
        {
            yield return null;
        }
        if (null == www.error)
        {
            SimpleJSON.JSONNode jsonweb = SimpleJSON.JSONNode.Parse(www.text);
            if (null != jsonweb)
            {
                if (jsonweb["r"] != null)
                {
                    string r = (string)jsonweb["r"];
                    if (r == "1")
                    {
                        StartCoroutine(_SDKDoLogin(result));
                    }
                    else
                    {
                        if (LoginPanel.Instance != null)
                        {
                            LoginPanel.Instance.ShowTips("帳號或密碼錯誤", 3);
                            LoginPanel.Instance.sdklogin.SetActive(true);
                        }


                        yield break;
                    }
                }
            }
            else
            {
                if (LoginPanel.Instance != null)
                {
                    LoginPanel.Instance.ShowTips("帳號或密碼錯誤", 3);
                    LoginPanel.Instance.sdklogin.SetActive(true);
                }
            }
        }
    }

    public IEnumerator _SDKDoLogin(string result)
    {
        SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(result);

        if (null != json)
        {
            if (!Username.IsNullOrEmpty() && Username != "getlist")
            {
                if (json["uid"].Value != Username)
                {
                    Username = (string)json["uid"];
                    Password = (string)json["token"];
                    SDKCID = (string)json["channelid"];
                    if (json["timeStamp"] != null)
                    {
                        timeStamp = (string)json["timeStamp"];
                    }

                    StartCoroutine(OnClickChangeRole("LoginStep"));

                    yield break;
                }
            }

            Username = (string)json["uid"];
            Password = (string)json["token"];
            SDKCID = (string)json["channelid"];
            if (json["timeStamp"] != null)
            {
                timeStamp = (string)json["timeStamp"];
            }

            WWWForm formdata = new WWWForm();
            formdata.AddField("unm", Username);
            formdata.AddField("pwd", Password);
            formdata.AddField("cid", SDKCID);
            if (json["timeStamp"] != null)
            {
                formdata.AddField("timeStamp", timeStamp);
            }
            if (UpdateStep_GetIp.Sdk_Login_url != string.Empty)
            {
                Sdk_login_url = UpdateStep_GetIp.Sdk_Login_url;
            }
            WWW www = new WWW(Sdk_login_url, formdata);

            while (!www.isDone)
            {
                yield return null;
            }

            if (null == www.error)
            {
                SimpleJSON.JSONNode jsonweb = SimpleJSON.JSONNode.Parse(www.text);
                if (null != jsonweb)
                {
                    if (jsonweb["r"] != null)
                    {
                        if (LoginPanel.Instance != null)
                        {
                            LoginPanel.Instance.ShowTips("帳號或密碼錯誤", 3);
                            LoginPanel.Instance.sdklogin.SetActive(true);
                        }

                        yield break;
                    }

                    serverData = jsonweb.AsObject;

                    serverList.Clear();

                    for (int i = 0; i < serverData.Count; ++i)
                    {
                        serverList.Add(serverData[i]["sid"].AsInt, serverData[i]["url"].Value);
                    }

                    if (LoginPanel.Instance != null)
                    {
                        LoginPanel.Instance.ShowWait();
                    }
                }
                else
                {
                    if (LoginPanel.Instance != null)
                    {
                        LoginPanel.Instance.ShowTips("帳號或密碼錯誤", 3);
                        LoginPanel.Instance.sdklogin.SetActive(true);
                    }
                }
            }
        }
    }

    public IEnumerator _DoLogin()
    {
        if (LoginPanel.Instance != null)
        {
            Username = LoginPanel.Instance._username.value;
            Password = LoginPanel.Instance._password.value;
        }
        WWWForm formdata = new WWWForm();
        formdata.AddField("unm", Username);
        formdata.AddField("pwd", Password);

        if (!PlayerPrefs.HasKey(Username))
        {
            PlayerPrefs.SetInt(Username, 1);
            LoginPanel.Instance._isFirstTime = true;
        }

        WWW www = new WWW(Login_url, formdata);

        while (!www.isDone)
        {
            yield return null;
        }

        if (null == www.error)
        {
            SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(www.text);

            if (null != json)
            {
                if (json["r"] == "-4")
                {
                    if (LoginPanel.Instance != null)
                    {
                        LoginPanel.Instance.ShowTips("伺服器正在維護", 3);
                        LoginPanel.Instance.sdklogin.SetActive(true);
                    }
                    yield break;
                }

                if (json["r"] != null)
                {
                    if (LoginPanel.Instance != null)
                    {
                        LoginPanel.Instance.ShowTips("帳號或密碼錯誤", 3);
                        LoginPanel.Instance.sdklogin.SetActive(true);
                    }

                    yield break;
                }

                serverData = json.AsObject;

                serverList.Clear();

                for (int i = 0; i < serverData.Count; ++i)
                {
                    serverList.Add(serverData[i]["sid"].AsInt, serverData[i]["url"].Value);
                }

                if (LoginPanel.Instance != null)
                {
                    if (LoginPanel.Instance.isRemmber)
                    {
                        LoginPanel.Instance.RemmberUserName();
                    }
                    else
                    {
                        LoginPanel.Instance.SetNullUsername();
                    }
                    LoginPanel.Instance.ShowWait();
                }
            }
            else
            {
                if (LoginPanel.Instance != null)
                {
                    LoginPanel.Instance.ShowTips("帳號或密碼錯誤", 3);
                    LoginPanel.Instance.sdklogin.SetActive(true);
                }
            }
        }
    }
    public void UpdateCharInfo()
    {
        for (int i = 0; i < mCharList.Count; i++)
        {
            if (mCharList[i].cid == PlayerManager.characterInfo.cid)
            {
                mCharList[i].camp = PlayerManager.characterInfo.camp;
                mCharList[i].carr = (ushort)PlayerManager.characterInfo.carr;
                mCharList[i].lvl = (ushort)PlayerManager.characterInfo.level;
                mCharList[i].clvl = (ushort)PlayerManager.characterInfo.carrlvl;
                mCharList[i].last = (uint)(NetSocket.Connection.cur_server_tm / 1000); //上次登录时间（TIMESTAMP）

            }
        }
    }

    public void CheckAndSetLvlRes(uint curlvl)
    {
        int savelvl = 0;
        if (PlayerPrefs.HasKey("CurLvl"))
        {
            savelvl = PlayerPrefs.GetInt("CurLvl");
        }
        if (curlvl > savelvl)
        {
            PlayerPrefs.SetInt("CurLvl", (int)curlvl);
        }
        if (savelvl < 100 && curlvl >= 200)
        {
            UIToolTipManager.Instance.ShowDialogTip("如果想繼續體驗遊戲，請更新下一階段的資源", delegate () { StartCoroutine(OnClickChangeRole("UpdateStep")); }
            , delegate () { StartCoroutine(OnClickChangeRole("UpdateStep")); }
            , true, "確 定", "取 消");
        }
    }
}
