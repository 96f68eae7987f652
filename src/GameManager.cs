/*
 * Persistent singleton that owns the game's shared managers and exposes them through static
 * properties. It also sets up asset bundle manifests once per process, drives the timer heaps from
 * a repeating Tick, and starts map changes. Awake keeps the first instance, fills the manager
 * fields from PreloadObjectManager or from the same GameObject, and starts the asset bundle
 * coroutine. Update runs a two-stage frame-rate monitor whose callback can offer lower graphics
 * settings, and calls RefreshPlayerNum to throttle monster shielding. Setting changes flow through
 * setSettingLevel into UpdateSettingInfo and OnMaxSettingShowChange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Runtime;

using Mogo.Util;


public class GameManager : MonoBehaviour
{
    private static GameManager _instance;
    public static GameManager Instance
    {
        get
        {
            return _instance;
        }
    }

    [SerializeField]
    AssetBundles.AssetBundleManagerNew _assetNew;
    /// <summary>
    /// These static accessors return null before Awake has set the instance, so callers must check
    /// the result.
    /// </summary>
    public static AssetBundles.AssetBundleManagerNew assetBundleNew
    {
        get
        {
            if (_instance == null)
                return null;
            return _instance._assetNew;
        }
    }
    
    [SerializeField]
    Audio.AudioManager _audio;
    public static Audio.AudioManager audioManager
    {
        get
        {
            GameManager gameNamager = Instance;
            if (gameNamager != null)
            {
                return gameNamager._audio;
            }
            return null;
        }
    }
    
    [SerializeField]
    ParticleManager _particle;
    public static ParticleManager particle
    {
        get
        {
            GameManager gameNamager = Instance;
            if (gameNamager != null)
            {
                return gameNamager._particle;
            }
            return null;
        }
    }

    /// <summary>
    /// Filled in Awake, either from PreloadObjectManager or from this GameObject.
    /// </summary>
    [SerializeField]
    static ObjectCacheManager _objectCacheMgr;
    public static ObjectCacheManager objectCacheMgr
    {
        get
        {
            return _objectCacheMgr;
        }
    }

    [SerializeField]
    static CutSceneManager _cutscenemgr;
    public static CutSceneManager Cutscenemgr
    {
        get
        {
            return _cutscenemgr;
        }
    }

    LuaBindingManager _luaBindMgr;
    static LuaBindingManager _luaBindingMgr;


    static LuaMapMgr _luaMapMgr;
    public static LuaBindingManager luaBindMgr
    {
        get
        {
            if (_instance == null)
                return null;
            return _instance._luaBindMgr;
        }
    }
    /// <summary>
    /// Created lazily as a component on this GameObject at first access. Instance must already
    /// exist, or the access throws a NullReferenceException.
    /// </summary>
    public static LuaMapMgr luaMapMgr
    {
        get
        {
            if (_luaMapMgr == null)
            {
                _luaMapMgr = Instance.gameObject.AddComponent<LuaMapMgr>();
            }
            return _luaMapMgr;
        }
    }

    [SerializeField]
    TerrainWorldManager _terrainWorldManager;
    public static TerrainWorldManager terrainWorldManager
    {
        get
        {
            GameManager gameNamager = Instance;
            if (gameNamager != null)
            {
                return gameNamager._terrainWorldManager;
            }
            return null;
        }
    }
    public static void InitLuaBindMgr()
    {
        
    }
    public static LuaBindingManager luaBindingMgr
    {
        get
        {
            return _luaBindingMgr;
        }
    }

    [SerializeField]
    MovieUgui _movieUgui;
    public static MovieUgui MovieUgui
    {
        get
        {
            GameManager gameManager = Instance;
            if (gameManager != null)
            {
                return gameManager._movieUgui;
            }
            return null;
        }
    }

    public bool LoadABFormStreamingAssets;
    /// <summary>
    /// Static, so once the first instance finishes InitializeAssetbundleNew, later instances skip
    /// it. It turns true only after both manifests are processed.
    /// </summary>
    public static bool AssetbundleNewInitialized = false;

    public static string[] Tips = {
                                      "如更新遇到問題，請及時聯繫客服處理哦",
                                      "您可以在玩家群、官方網站等查看本次更新內容",
		                               string.Empty
                                  };

    public static string randomTip
    {
        get
        {
            // Random.Range with int arguments excludes the upper bound, so with three tips the
            // index is 0 or 1 and the empty last entry is never picked. The chosen tip is wrapped
            // in a fixed colour prefix and suffix.
            int index = UnityEngine.Random.Range(0, Tips.Length - 1);
            if (index < 0 || index >= Tips.Length)
            {
                UnityEngine.Debug.LogError("err index: " + index);
                return string.Empty;
            }
            return "[00ff00]" + Tips[index] + "[-]";
        }
    }
    #region MonoBehaviour Methods

    void Awake()
    {
        // The first instance survives scene loads. Any later copy destroys its own GameObject and
        // returns before touching shared state.
        if (_instance == null)
        {
            DontDestroyOnLoad(gameObject);
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        // The audio and particle managers are looked up on the same GameObject; GetComponent
        // returns null if either is missing.
        _audio = gameObject.GetComponent<Audio.AudioManager>();
        _particle = gameObject.GetComponent<ParticleManager>();
        
		if (_movieUgui == null)
        {
            _movieUgui = gameObject.GetComponent<MovieUgui>();
        }

        // A PreloadObjectManager, when present, supplies the cache and asset managers. Otherwise
        // they are found or added here, and the cache is initialised locally.
        if (PreloadObjectManager.Instance != null)
        {
            _objectCacheMgr = PreloadObjectManager.Instance.ObjectCacheManager;
            _assetNew = PreloadObjectManager.Instance.Assetbundmenew;
        }
        else
        {
            _assetNew = gameObject.GetComponent<AssetBundles.AssetBundleManagerNew>();
            if (_assetNew == null) _assetNew = gameObject.AddComponent<AssetBundles.AssetBundleManagerNew>();

            _objectCacheMgr = gameObject.GetComponent<ObjectCacheManager>();
            if (_objectCacheMgr == null) _objectCacheMgr = gameObject.AddComponent<ObjectCacheManager>();
            _objectCacheMgr.Init();
        }

        _cutscenemgr = gameObject.GetComponent<CutSceneManager>();
        
        // Tick first runs after one second and then every 0.02 seconds, driving both timer heaps.
        InvokeRepeating("Tick", 1f, .02f);

        if (!AssetbundleNewInitialized)
        {
            // The two source flags are always opposites, taken from the inspector field.
            AssetBundles.AssetBundleManagerNew.LoadAssetbundleFromStreamAssets = LoadABFormStreamingAssets;
            AssetBundles.AssetBundleManagerNew.LoadAssetbundleFromPersistPath = !LoadABFormStreamingAssets;
            StartCoroutine(InitializeAssetbundleNew());
        }
        if (Application.isMobilePlatform)
        {
            // On mobile, the voice folder is deleted with its contents and recreated, so each
            // start begins with an empty folder.
            if (Directory.Exists(Application.persistentDataPath + "/voice/"))
            {
                Directory.Delete(Application.persistentDataPath + "/voice/", true);
            }
            Directory.CreateDirectory(Application.persistentDataPath + "/voice/");
        }
    }

    IEnumerator InitializeAssetbundleNew()
    {
        // Loads the Normal manifest and then the UI manifest, in that order. A null request is
        // logged and skipped without stopping the chain, and the flag is still set at the end.
        AssetBundles.AssetBundleManagerNew.SetSourceAssetBundleDirectory();
        AssetBundles.AssetBundleLoadManifestOperation request = AssetBundles.AssetBundleManagerNew.Initialize(AssetBundles.AssetType.Normal);
        if (request != null)
        {
            yield return StartCoroutine(request);
        }
        else
        {
            Debug.LogError("Initial assetbundlenew failed");
        }

        AssetBundles.AssetBundleLoadManifestOperation requestui = AssetBundles.AssetBundleManagerNew.Initialize(AssetBundles.AssetType.UI);
        if (requestui != null)
        {
            yield return StartCoroutine(requestui);
        }
        else
        {
            Debug.LogError("Initial ui assetbundlenew failed");
        }
        yield return null;
        // After one more frame, both manifest bundles are unloaded by name.
        AssetBundles.AssetBundleManagerNew.UnloadAssetBundle(AssetBundles.AssetBundleManagerNew.GetManifestName(AssetBundles.AssetType.Normal), false);
        AssetBundles.AssetBundleManagerNew.UnloadAssetBundle(AssetBundles.AssetBundleManagerNew.GetManifestName(AssetBundles.AssetType.UI), false);

        AssetbundleNewInitialized = true;
    }

    public void CacheShadow()
    {
        if (_objectCacheMgr != null)
            _objectCacheMgr.CachePesistPrefabs();
    }

    void Tick()
    {
        TimerHeap.Tick();
        FrameTimerHeap.Tick();
    }

    public void onBeginChangeMap()
    {
        // Starts the change with the pending map id and instance id 0. When MapManager's coroutine
        // finishes, it calls end_change_map.
        _beginChangeMap((uint)(MapManager.Instance._change_map_id), 0, end_change_map);
    }

    protected void _beginChangeMap(uint mpid, uint iid, System.Action onFin)
    {
        // The AI manager is told about the change before the map coroutine starts.
        if ((PlayController.Instance != null))
            PlayController.Instance.components.aiMgr.reqChangeMap();
        StartCoroutine(MapManager.Instance.onMapChangeBegin(mpid, iid, onFin));
    }

    public void end_change_map()
    {
        NetSocket.Request.c2s_end_change_map req = new NetSocket.Request.c2s_end_change_map();
        // Tells the server that the client has finished changing map.
        NetworkManager.ClientHandle.Send(req);
    }

    public void ClearMapReliedCaches()
    {
        if (objectCacheMgr != null)
        {
            objectCacheMgr.ClearMapReliedCaches();
        }
    }

    public void ClearAllCache()
    {
        if (objectCacheMgr != null)
        {
            objectCacheMgr.ClearAllCaches();
        }
    }

    #endregion

    public void OnQualitySettingChange(int level)
    {
    }

    #region test
    //监控及优化

    float gcGap = 300.0f;
    float gctimer = 0.0f;



    void Update()
    {
        // Pressing E forces a full garbage collection.
        if (Input.GetKeyDown(KeyCode.E))
        {
            GC.Collect();
        }

        // Only one stage runs per frame. Short samples continue until a low reading switches the
        // monitor to the long average check.
        if (FpsInitialed)
        {
            if (checkaverage)
                CheckAverageFps();
            else
                UpdateFps();
        }
        // Called every frame but throttled inside to once every 10 seconds.
        RefreshPlayerNum();
    }

    public void AutoCheckSwicthFps()
    {
        // Uses a 30 second average window, a 5 fps sample trigger, a 10 fps average trigger and a
        // single check. The current graphics level and player count are saved before asking, so
        // SwitchSettingBack can restore them. Nothing is asked if the game is already at level 0
        // with 2 players.
        InitialFpsCheck((_fps) =>
        {
            preSettingLvl = Singleton<SystemSettingData>.Instance.GraphicLevel;
            // The cached ShowPlayerNum text must parse as an integer, or int.Parse throws.
            preMaxNum = int.Parse(GameDataManager.systemData.get_cache_data("ShowPlayerNum"));

            if (preSettingLvl == 0 && preMaxNum == 2)
                return;

            if (UIToolTipManager.Instance != null)
                UIToolTipManager.Instance.ShowSystemTip("檢測到您當前的流暢度過低，是否自動切換到低設置以提高流暢度？", () =>
                {
                    AutoSwitched = true;
                    setSettingLevel(0, 2);
                }, null, "確定", "取消");            
        }, 30.0f, 5, 10, true);
    }

    int preSettingLvl;
    int preMaxNum;
    /// <summary>
    /// Set only when the user accepts the automatic switch; SwitchSettingBack clears it.
    /// </summary>
    bool AutoSwitched = false;

    public void SwitchSettingBack()
    {
        // Restores the values saved when the prompt was shown, once per accepted switch.
        if (AutoSwitched)
        {
            setSettingLevel(preSettingLvl, preMaxNum);
            AutoSwitched = false;
        }
    }

    public void setSettingLevel(int level,int maxNum)
    {
        // Applies and stores the graphics level, then applies and stores the player count. The
        // slider maps the count onto 0..1 by dividing by 30, so 15 gives 0.5.
        UpdateSettingInfo(level);
        GameDataManager.systemData.set_cache_data("ShowLevel", level.ToString());
        if (GUIManager.Instance != null)
            GUIManager.SystemPanel.UpdateSettingLevelToggle();

        OnMaxSettingShowChange(maxNum);

        GameDataManager.systemData.set_cache_data("ShowPlayerNum", maxNum.ToString());
        if (GUIManager.Instance != null)
        {
            GUIManager.SystemPanel.showPlayerNum.value = (maxNum * 1.0f) / 30;
            GUIManager.SystemPanel.showPlayerLabel.text = maxNum.ToString();
        }
    }


    /// <summary>
    /// Sampling window for UpdateFps, in seconds. The thresholds below are overwritten by
    /// InitialFpsCheck.
    /// </summary>
    float updateInterval = 0.5f;
    int triggerSingleFpsNum = 10;
    float checkInterval = 5.0f;
    int triggerAverageFpsNum = 13;

    public Action<int> OnFpsChanged;

    bool isoncecheck = true;
    /// <summary>
    /// Arms the monitor: stores the thresholds and callback, and starts the first sample window
    /// from now. With _isoncecheck true, the monitor turns itself off after the first callback;
    /// otherwise it returns to short sampling.
    /// </summary>
    public void InitialFpsCheck(Action<int> TriggerEvent, float _checkInterval = 10.0f, int _triggerSingleFpsNum = 5, int _triggerAverageFpsNum = 10, bool _isoncecheck = true)
    {
        isoncecheck = _isoncecheck;
        checkInterval = _checkInterval;
        triggerSingleFpsNum = _triggerSingleFpsNum;
        FpsInitialed = true;
        OnFpsChanged = TriggerEvent;
        triggerAverageFpsNum = _triggerAverageFpsNum;
        previousTime = UnityEngine.Time.realtimeSinceStartup;
    }

    public void StopFpsCheck()
    {
        FpsInitialed = false;
    }

    bool FpsInitialed = false;
    float previousTime;
    int framecount = 0;
    int fps = 0;

    public void UpdateFps()
    {
        framecount++;
        if (UnityEngine.Time.realtimeSinceStartup > previousTime + updateInterval)
        {
            // Frames divided by real elapsed time, truncated: 4 frames over 0.52 s gives 7 fps. A
            // reading under the single-sample threshold starts the average check from the current
            // frame count.
            fps = (int)(framecount / (UnityEngine.Time.realtimeSinceStartup - previousTime));
            previousTime = UnityEngine.Time.realtimeSinceStartup;
            framecount = 0;
            if (fps < triggerSingleFpsNum && !checkaverage)
            {
                beginchecktime = UnityEngine.Time.realtimeSinceStartup;
                checkaverage = true;
                previosCheckcount = UnityEngine.Time.frameCount;
            }
        }
    }

    bool checkaverage = false;
    float beginchecktime;
    int previosCheckcount = 0;

    public void CheckAverageFps()
    {
        if (UnityEngine.Time.realtimeSinceStartup > beginchecktime + checkInterval)
        {
            // Averages over the whole window. With a 30 s window and 240 frames, 240 / 30 = 8,
            // which is below a threshold of 10, so the callback fires. At or above the threshold,
            // a new window starts and averaging continues.
            int currentCheckCount = (int)((UnityEngine.Time.frameCount - previosCheckcount) / checkInterval);
            beginchecktime = UnityEngine.Time.realtimeSinceStartup;
            previosCheckcount = UnityEngine.Time.frameCount;
            if (currentCheckCount < triggerAverageFpsNum)
            {
                if (OnFpsChanged != null)
                    OnFpsChanged(currentCheckCount);

                checkaverage = false;
                if (isoncecheck)
                {
                    FpsInitialed = false;
                    checkaverage = false;
                }
                else
                {
                    checkaverage = false;
                }
            }
        }
    }

    public void UpdateSettingInfo(int level)
    {
        // The level is clamped to 0..3. The config table is searched from its end, so with
        // duplicate levels the last entry wins; with no match, nothing changes.
        level = Mathf.Clamp(level, 0, 3);
        SystemSettingConfig temp = null;
        for (int i = SystemManager.database.SystemSettingConfigs.Length - 1; i >= 0; i--)
        {
            if (SystemManager.database.SystemSettingConfigs[i].GraphicLevel == level)
            {
                temp = SystemManager.database.SystemSettingConfigs[i];
                break;
            }
        }
        if (temp == null)
            return;

        // After SetGraphicLevel, the particle level and particle limit are read back from
        // SystemSettingData and pushed to ParticleManager.
        Singleton<SystemSettingData>.Instance.SetGraphicLevel(temp);
        int quality = Singleton<SystemSettingData>.Instance.QualityLevel;

        int particleLevel = Singleton<SystemSettingData>.Instance.ShowParticleLevel;
        ParticleManager.SetParticleLevel(particleLevel);

        int particleMaxNum = Singleton<SystemSettingData>.Instance.MaxParticleShowNum;
        ParticleManager.SetMaxParticleNum(particleMaxNum);

        if (particle != null)
        {
            // A config value of 1 turns state particles on, and any other value turns them off;
            // weapon effects below follow the same rule.
            if (temp.ShowStateParticle == 1)
            {
                particle.StateParticleControl(true);
            }
            else
            {
                particle.StateParticleControl(false);
            }
        }

        if (PlayerManager.Instance != null)
        {
            if (temp.ShowWpnSpcEff == 1)
            {
                PlayerManager.Instance.WpnSpcEffControl(true);
            }
            else
            {
                PlayerManager.Instance.WpnSpcEffControl(false);
            }
        }
    }

    /// <summary>
    /// Always returns true, so RefreshPlayerNum never stops at this check.
    /// </summary>
    public bool MapEnableShield()
    {
        return true;
    }

    public void OnMaxSettingShowChange(int maxNum)
    {
        Singleton<SystemSettingData>.Instance.ShowPlayerNumArround = maxNum;
        // Forces an immediate refresh instead of waiting out the 10 second throttle.
        RefreshPlayerNum(true);
    }

    float RefreshPlayerNumtimer = 0.0f;

    public void RefreshPlayerNum(bool SetChange = false)
    {
        // Runs when forced or when the next allowed time has passed, and moves that time 10
        // seconds ahead.
        if (SetChange||RefreshPlayerNumtimer<Time.time)
        {
            RefreshPlayerNumtimer = Time.time + 10;
        }
        else
            return;

        if (!MapEnableShield())
            return;
        if (PlayerManager.Instance == null || PlayController.Instance == null || PlayController.Instance.CacheTrans == null)
            return;
        int showPlayerNum = Singleton<SystemSettingData>.Instance.ShowPlayerNumArround;
        // The list returned for the player's transform is walked from its end.
        List<uint> alldis = PlayerManager.Instance.SortBcsByToDisUp(PlayController.Instance.CacheTrans);
        // The excess counts every entry, not only monsters. Example: 12 entries with a limit of 10
        // gives 2. Walking from the end, monsters that enter the shield state lower it to 0. Every
        // monster reached after that has its shield removed if it has one.
        int needShieldNum = alldis.Count - showPlayerNum;
        bool shouldshuidOff = false;
        for (int i = alldis.Count - 1; i >= 0; i--)
        {
            BaseController bs = null;
            if (PlayerManager.Instance != null)
                PlayerManager.Instance.Recipients.TryGetValue(alldis[i], out bs);
            if (bs == null)
                continue;

            // Only monsters are shielded or unshielded; other entries are skipped.
            if (bs.ObType != ObjectType.Monster)
                continue;
            // Once the excess reaches zero, this flag stays set for the rest of the walk.
            if (needShieldNum <= 0)
            {
                shouldshuidOff = true;
            }

            if (!shouldshuidOff)
            {
                if (bs.IsValid() && bs.OnShiedStateEnter())
                    needShieldNum--;
            }
            else
            {
                if (bs.IsValid() && bs.IsShield())
                    bs.OnShieldStateExit();
            }
        }
    }
    #endregion
}
