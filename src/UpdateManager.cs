/*
 * Drives the startup resource update and then hands off to the login scene. StartUpdate subscribes
 * to static events raised by the UpdateStep_* classes and DownloadFilesManager. It fills a shared
 * StepInfor, registers four step objects and starts the first one; later steps run when a step
 * raises Event_SkipToStep. Each frame, Update pumps the download manager and redraws the progress
 * UI for whichever step was last reported through SetCurStep. When Event_AllComplete fires, a
 * success writes the version and rr.dat files, preloads objects, reads the announcement location
 * and downloads hotfix files before loading "LoginStep". A failure offers a retry that rotates the
 * resource host and reloads the scene.
 */
using AssetBundles;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using LitJson;
using System.Text;
using System.IO.Compression;
using Mogo.Util;

/// <summary>
///登陆流程：
///1.下载版本里的base_config+ 补丁列表  解压到 somedir
///2.下载somedir里的补丁列表 with download manager 安装到persitent
///3.核心资源安装到persitent
/// </summary>
public class UpdateManager : MonoBehaviour
{
    /// <summary>
    /// Label text is reassigned only when it changes; see ShowCurrentProgressLabel.
    /// </summary>
    public UILabel currentProgressLabel;//当前执行的事件
    public UILabel totalProgressLabel;
    public UILabel curDownLoadProgressLable;
    public UIProgressBar UpdateProgressBar;
    public UIProgressBar UpdateProgressBarChild;
    public UILabel TipsLabel;
    /// <summary>
    /// Activity indicator, switched on while asking the server and off during package and file
    /// downloads.
    /// </summary>
    public GameObject Runner;
    public StepInfor stepInfor;
    public DownloadFilesManager downloadManager;
    public bool copyRRFromLocal = true;

    /// <summary>
    /// Channel folder placed after ServerPath to build the announcement URL, and the folder that
    /// holds GameConfig.txt via GameConfigPath.
    /// </summary>
    [SerializeField]
    private string channelDir = "Channels/normal";
    /// <summary>
    /// Folder name passed to HotfixManager.SetConfig when hotfix files are downloaded.
    /// </summary>
    private string pathDir = "Channels/patch";
    /// <summary>
    /// Host used by ServerPath and passed to every step's Operation call; SetAssetIp overwrites it
    /// with the address that UpdateStep_GetIp reports.
    /// </summary>
    public string assetIp = ServerSettings.HttpHost;
    /// <summary>
    /// Three resource hosts; assetIpCurrentIndex picks which one resServerPath uses.
    /// </summary>
    public string[] resAssetIp = new string[3] { ServerSettings.HttpHost + "/rxjh",
        ServerSettings.HttpHost + "/rxjh_two", ServerSettings.HttpHost + "/rxjh_three" };
    /// <summary>
    /// Static, so it survives the scene reload in ChangeAssetIpAndTryAgain; it stays in 0..2
    /// because that method wraps it modulo 3.
    /// </summary>
    public static int assetIpCurrentIndex = 0;
    /// <summary>
    /// PlatformSdkMgr.Instance.GetAssetIP();特殊处理
    /// </summary>
    public static Action GetAssetIpCallBack;

    public bool IsObb = false;
    /// <summary>
    /// Combined with ChannelDir in GameConfigPath.
    /// </summary>
    private string gameConfigName = "GameConfig.txt";
    private string VersionNumberFileName = "version.txt";
    /// <summary>
    /// Name of the file-list file WriteVersionFileToDisk writes under LocalAssetsPath.
    /// </summary>
    private string LocalRRFileName = "rr.dat";
    /// <summary>
    /// Per-file download log under LocalAssetsPath; it is also passed to the download manager and
    /// to StepInfor.
    /// </summary>
    private string CurDownLoadFileInfor = "CurDownLoad.txt";
    /// <summary>
    /// When false, WriteCurDownLoadInforFileToDisk still logs the content but writes nothing to
    /// disk.
    /// </summary>
    [SerializeField]
    private bool Bl_LogCurDownFile = true;

    /// <summary>
    /// Set in Awake; later instances replace earlier ones.
    /// </summary>
    public static UpdateManager Instance = null;
    /// <summary>
    /// Copied into StepInfor for the steps and passed to HotfixManager.SetConfig.
    /// </summary>
    [SerializeField]
    private int releaseVersion = 1;
    [HideInInspector]
    public List<GameFileVersionConfig> waitingUpdateFileList = new List<GameFileVersionConfig>();//待后台下载的文件
    [HideInInspector]
    public List<GameFileVersionConfig> CompletedFileList = new List<GameFileVersionConfig>();//已经下载好的

    /// <summary>
    /// Read by ShowUI every frame; set by SetCurStep and by ActionCompleted, which sets it to End.
    /// </summary>
    private UpdateStep_Base.Step currentStep;
    private int serverVersionNumber;
    private int localVersionNumber;

    private int totalUpdateFileSize;

    /// <summary>
    /// Persistent-data destination for downloaded bundles; the version file, rr.dat and
    /// CurDownLoad.txt are all written here.
    /// </summary>
    private string LocalAssetsPath { get { return Application.persistentDataPath + AssetBundleManager.ABDir; } }
    private string StreamingAssetsPath { get { return Application.streamingAssetsPath + AssetBundleManager.ABDir; } }

    private string StreamingAssetsDirectoryPath { get { return Application.streamingAssetsPath + AssetBundleManager.ABDir; } }
    /// <summary>
    /// Picks a host from resAssetIp by the static index, so after a retry it names the next of the
    /// three hosts.
    /// </summary>
    public string resServerPath { get { return "http://" + resAssetIp[UpdateManager.assetIpCurrentIndex] + AssetBundles.AssetBundleManagerNew.AssetBundleDir; } }
    /// <summary>
    /// Built from assetIp, so its value changes after SetAssetIp runs; download, announcement and
    /// hotfix URLs all start from it.
    /// </summary>
    public string ServerPath { get { return "http://" + assetIp + AssetBundles.AssetBundleManagerNew.AssetBundleDir; } }
    public string GameConfigPath { get { return ChannelDir + "/" + gameConfigName; } }
    /// <summary>
    /// Channels/normal normal-高清版
    /// </summary>
    public string ChannelDir { get { return channelDir; } set { channelDir = value; } }
    public string PathDir { get { return pathDir; } set { pathDir = value; } }

    /// <summary>
    /// Full server file list received in StartDownLoadFiles; WriteVersionFileToDisk turns it into
    /// rr.dat after success.
    /// </summary>
    GameFileVersionConfig[] serverFilesInfor;
    public int ReleaseVersion { get { return releaseVersion; } set { releaseVersion = value; } }

    string apkUrl;

    List<UpdateStep_Base> updateStepsList;
    private LvlResInfo _curLvlResInfo;
    public LvlResInfo CurLvlResInfo
    {
        get
        {
            return _curLvlResInfo;
        }
    }
    /// <summary>
    /// Level ranges checked in order by SetCurLvlResInfo; the first range that matches wins.
    /// </summary>
    public List<LvlResInfo> lvlResinfolist = new List<LvlResInfo>();

    /// <summary>
    /// Decompression percent pushed in as a string through UpdateObbProgress and shown during the
    /// Decompression step.
    /// </summary>
    float curDecomObbpro = 0f;

    /// <summary>
    /// Creates the download manager before Update first calls it. It also picks the level resource
    /// profile from the saved "CurLvl" value.
    /// </summary>
    void Awake()
    {
        Instance = this;
        downloadManager = new DownloadFilesManager();
        downloadManager.InitState(LocalAssetsPath, StreamingAssetsPath, CurDownLoadFileInfor);

        // Without a saved value the level is taken as 0, so the profile whose range covers 0 is
        // chosen.
        int curlvl = 0;
        if (PlayerPrefs.HasKey("CurLvl"))
        {
            curlvl = PlayerPrefs.GetInt("CurLvl");
        }

        SetCurLvlResInfo(curlvl);
    }

    /// <summary>
    /// Stores the first entry whose range contains curlvl and stops. If no entry matches,
    /// _curLvlResInfo keeps its previous value.
    /// </summary>
    public void SetCurLvlResInfo(int curlvl)
    {
        for (int i = 0; i < lvlResinfolist.Count; i++)
        {
            LvlResInfo item = lvlResinfolist[i];
            // MinLvl is inclusive and MaxLvl exclusive: with ranges 0–10 and 10–20, level 10
            // selects the second.
            if (curlvl >= item.MinLvl && curlvl < item.MaxLvl)
            {
                _curLvlResInfo = item;
                break;
            }
        }
    }

    public void StartObb()
    {
        StartUpdate("1");
    }

    /// <summary>
    /// float.Parse throws on text that is not a number; the value is shown as is, followed by "%".
    /// </summary>
    public void UpdateObbProgress(string pro)
    {
        curDecomObbpro = float.Parse(pro);
    }

    /// <summary>
    /// Must run before any step work: the handlers have to be attached before getIp starts, because
    /// steps report progress and chain onward only through these static events.
    /// </summary>
    public void StartUpdate(string str)
    {
        PlatformSdkManager.Instance.SDKEventPoint("Game_Update_Start");
        // These events are static, so OnDestroy removes every handler added here to keep a
        // destroyed instance from being called after a scene reload.
        UpdateStep_Base.Event_CurStepInfor += SetCurStep;
        UpdateStep_Base.Event_AllComplete += AllCompleted;
        DownloadFilesManager.Event_AllComplete += AllCompleted;
        UpdateStep_Base.Event_SkipToStep += KipToStep;

        UpdateStep_GetIp.Event_SetAssetIp += SetAssetIp;
        UpdateStep_CheckVersionNum.Event_SetServerVersionNum += SetServerVersionNum;
        UpdateStep_CheckVersionNum.Event_SetLocalVersionNum += SetLocalVersionNum;
        UpdateStep_GetIp.Event_SetApkUrl += SetApkUrl;
        UpdateStep_CompareAndLoadFiles.Event_LoadingFiles += StartDownLoadFiles;

        // The steps read shared paths, file names, the coroutine host and the rr.dat header from
        // this StepInfor through UpdateStep_Base.InitState.
        updateStepsList = new List<UpdateStep_Base>();
        stepInfor = new StepInfor();
        stepInfor.LocalAssetsPath = LocalAssetsPath;
        stepInfor.StreamingAssetsPath = StreamingAssetsPath;
        stepInfor.StreamingAssetsDirectoryPath = StreamingAssetsDirectoryPath;
        stepInfor.ABDir = AssetBundles.AssetBundleManagerNew.AssetBundleDir;
        stepInfor.ReleaseVersion = ReleaseVersion;
        stepInfor.Mono = this;
        stepInfor.VersionNumberFileName = VersionNumberFileName;
        stepInfor.CurDownLoadFileInfor = CurDownLoadFileInfor;
        stepInfor.head = head;
        UpdateStep_Base.InitState(stepInfor);


        // The order of Add calls has no effect on execution; KipToStep looks steps up by their
        // CurStep value.
        UpdateStep_GetIp getIp = new UpdateStep_GetIp();
        updateStepsList.Add(getIp);
        UpdateStep_LoadPlatform loadPlatform = new UpdateStep_LoadPlatform();
        updateStepsList.Add(loadPlatform);
        UpdateStep_CheckVersionNum checkVersionNum = new UpdateStep_CheckVersionNum();
        updateStepsList.Add(checkVersionNum);
        UpdateStep_CompareAndLoadFiles compareAndLoadFiles = new UpdateStep_CompareAndLoadFiles();
        updateStepsList.Add(compareAndLoadFiles);

        // Only the first step is started directly; each later step runs when a previous step
        // raises Event_SkipToStep.
        getIp.Operation(GameConfigPath, assetIp);
    }

    void Start()
    {
        StartObb();
    }

    /// <summary>
    /// Once ShowUI reaches the End step it disables this component, and from then on neither the
    /// download manager nor the UI is updated here.
    /// </summary>
    void Update()
    {
        downloadManager.Update();
        ShowUI();
    }

    /// <summary>
    /// Mirrors every subscription made in StartUpdate.
    /// </summary>
    void OnDestroy()
    {
        UpdateStep_Base.Event_CurStepInfor -= SetCurStep;
        UpdateStep_Base.Event_AllComplete -= AllCompleted;
        DownloadFilesManager.Event_AllComplete -= AllCompleted;
        UpdateStep_Base.Event_SkipToStep -= KipToStep;

        UpdateStep_GetIp.Event_SetAssetIp -= SetAssetIp;
        UpdateStep_CheckVersionNum.Event_SetServerVersionNum -= SetServerVersionNum;
        UpdateStep_CheckVersionNum.Event_SetLocalVersionNum -= SetLocalVersionNum;
        UpdateStep_GetIp.Event_SetApkUrl -= SetApkUrl;
        UpdateStep_CompareAndLoadFiles.Event_LoadingFiles -= StartDownLoadFiles;
    }

    /// <summary>
    /// Redraws the labels and bars for the current step each frame.
    /// </summary>
    void ShowUI()
    {
        switch (currentStep)
        {
            case UpdateStep_Base.Step.Decompression:
                UpdateProgressBar.gameObject.SetActive(false);
                ShowTotalProgressLabel(string.Empty);
                ShowCurrentProgressLabel("正在解壓資源...");
                ShowDownLoadPercent(curDecomObbpro + "%", true);
                break;
            // Package download progress comes from the Android callbacks
            // AndroidToUnityMessTotalSize and AndroidToUnityMessCurSize.
            case UpdateStep_Base.Step.LoadPlatform:
                UpdateProgressBar.gameObject.SetActive(true);
                UpdateProgressBarChild.gameObject.SetActive(false);
                // Clears a bar left full by an earlier phase before it is used for package
                // progress.
                if (UpdateProgressBar.value >= 1f)
                {
                    UpdateProgressBar.value = 0f;
                }
                // Raises the total to the current size if the current size is larger, so the ratio
                // stays at or below 1. For example, 30 MB received against a reported 20 MB makes
                // both 30 MB, which shows 100%.
                platTotalSize = ((curPlatLoadSize <= platTotalSize) ? platTotalSize : curPlatLoadSize);
                // Byte counts are divided by 1024 twice and shown with two decimals: 5242880 bytes
                // displays as "5.00 MB".
                ShowTotalProgressLabel("進度：[ffaf46]" + string.Format("{0} MB/{1} MB", (((float)curPlatLoadSize) / 1024 / 1024).ToString("f2"), (((float)platTotalSize) / 1024 / 1024).ToString("f2")));
                UpdateProgressBar.value = curPlatLoadSize * 1f / platTotalSize;
                if (UpdateProgressBar.value >= 1f)
                {
                    UpdateProgressBarChild.value = 1f;
                }
                // Truncated whole percent: 3 MB of 8 MB gives 0.375, which shows as 37%.
                int tempInt = (int)((curPlatLoadSize * 1f / (platTotalSize * 1f)) * 100);
                ShowDownLoadPercent(tempInt + "%", true);
                Runner.SetActive(false);
                ShowCurrentProgressLabel("正在下載安裝包...");
                break;
            case UpdateStep_Base.Step.CheckVersionNumber:
                UpdateProgressBar.gameObject.SetActive(false);
                ShowCurrentProgressLabel("檢測版本號...");
                ShowTotalProgressLabel(string.Empty);
                ShowDownLoadPercent(null, false);
                break;
            case UpdateStep_Base.Step.GetServerIp:
                Runner.SetActive(true);
                ShowCurrentProgressLabel("檢查伺服器文件更新...");
                ShowTotalProgressLabel(string.Empty);
                ShowDownLoadPercent(null, false);
                break;
            case UpdateStep_Base.Step.CompareAndLoadFiles:
                ShowCurrentProgressLabel("正在對比伺服器資源");
                ShowTotalProgressLabel(string.Empty);
                ShowDownLoadPercent(null, false);
                break;
            // Clears all text while the download manager is starting.
            case UpdateStep_Base.Step.WaitForDownLoadFiles:
                ShowCurrentProgressLabel(string.Empty);
                ShowTotalProgressLabel(string.Empty);
                ShowDownLoadPercent(null, false);
                Runner.SetActive(false);
                break;
            // Builds the title from the local and server version numbers, for example "1.12" and
            // "1.15".
            case UpdateStep_Base.Step.DownLoadFiles:
                ShowDownLoadProgress("當前資源版本:1." + localVersionNumber + "    [67ff67]" + "最新資源版本:1." + serverVersionNumber + "");
                break;
            // Disabling the component stops Update, so this is the last frame on which the UI is
            // driven from here.
            case UpdateStep_Base.Step.End:
                Runner.SetActive(false);
                this.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Also passes the address on to UpdateStep_LoadPlatform, which reads it from a static setter.
    /// </summary>
    void SetApkUrl(string apkUrl)
    {
        this.apkUrl = apkUrl;
        UpdateStep_LoadPlatform.SetApkUrl(this.apkUrl);
    }

    /// <summary>
    /// Recomputes all totals from scratch on each call, so bytes are never counted twice across
    /// frames.
    /// </summary>
    public void ShowDownLoadProgress(string title)
    {
        totalFileSize = 0;
        currentCompletedFileSize = 0;
        totalFileCounrt = 0;
        downLoadedFileCount = 0;
        currentDownloadingFileInfo = new StringBuilder();
        currentDownloadingFileInfo.Append(title);
        int i = 0;
        for (; i < downloadManager.downloadingFiles.Count; i++)
        {
            DownloadFilesManager.DownloadFile item = downloadManager.downloadingFiles[i];
            int speed = 0;
            if (item.www != null)
            {
                speed += (int)(item.gameFile.fileSize * item.www.progress);
            }
            else
            {
                speed += item.state == DownloadFilesManager.DownloadState.Success ? item.gameFile.fileSize : 0;
            }
        }
        int j = 0;
        // Summed over every file in the batch. A file with an active request counts its size times
        // the request progress, a finished file counts its full size, and any other file counts
        // zero. Example: two 4 MB files, one done and one at 0.5, give 6 MB of 8 MB.
        for (; j < downloadManager.totalDownloadFiles.Count; j++)
        {
            DownloadFilesManager.DownloadFile item2 = downloadManager.totalDownloadFiles[j];
            totalFileSize += item2.gameFile.fileSize;
            if (item2.www != null)
            {
                currentCompletedFileSize += (int)(item2.gameFile.fileSize * item2.www.progress);
            }
            else
            {
                currentCompletedFileSize += item2.state == DownloadFilesManager.DownloadState.Success ? item2.gameFile.fileSize : 0;
            }
        }
        totalFileCounrt = downloadManager.totalDownloadFiles.Count;
        downLoadedFileCount = downloadManager.downLoadedFileCount;
        if (UpdateProgressBar.gameObject.activeSelf == false)
        {
            UpdateProgressBar.gameObject.SetActive(true);
        }
        ShowTotalProgressLabel(currentDownloadingFileInfo.ToString());
        ShowCurrentProgressLabel("正在更新資源文件：[ffaf46]" + string.Format("{0} MB/{1} MB", (((float)currentCompletedFileSize) / 1024 / 1024).ToString("f2"), (((float)totalFileSize) / 1024 / 1024).ToString("f2")) + "[-](" + downLoadedFileCount.ToString() + "/" + totalFileCounrt.ToString() + ")");
        // The same truncation applies here: 6 MB of 8 MB shows as 75%.
        int tempInt = (int)((currentCompletedFileSize * 1f / (totalFileSize * 1f)) * 100);
        ShowDownLoadPercent(tempInt + "%", true);
        // The child bar wraps back to empty after it fills, so it keeps cycling while the main bar
        // moves.
        if (UpdateProgressBarChild.value >= 1f)
        {
            UpdateProgressBarChild.value = 0f;
        }

        // Random.Range with int arguments excludes the upper bound, so the step is 0.13 to 0.49.
        tempValue = UnityEngine.Random.Range(13, 50) * 0.01f;

        // Compared before the main bar is updated, so the child bar only moves on frames where the
        // overall ratio rose since the previous frame.
        UpdateProgressBarChild.value += currentCompletedFileSize * 1f / (totalFileSize) > UpdateProgressBar.value ? tempValue : 0f;
        UpdateProgressBar.value = currentCompletedFileSize * 1f / totalFileSize;

        if (UpdateProgressBar.value >= 1f)
        {
            UpdateProgressBarChild.value = 1f;
        }
    }

    public void SetServerVersionNum(int Num)
    {
        this.serverVersionNumber = Num;
    }

    public void SetLocalVersionNum(int Num)
    {
        this.localVersionNumber = Num;
    }

    /// <summary>
    /// Runs the first registered step whose CurStep equals the requested step. It does nothing if
    /// StartUpdate has not yet built the list or if no step matches.
    /// </summary>
    public void KipToStep(UpdateStep_Base.Step step)
    {
        for (int i = 0; updateStepsList != null && i < updateStepsList.Count; i++)
        {
            if (updateStepsList[i].CurStep == step)
            {
                // Each step receives the config path and the current assetIp, which by now may
                // hold the address reported by getIp.
                updateStepsList[i].Operation(GameConfigPath, assetIp);
                break;
            }
        }
    }

    /// <summary>
    /// Called through UpdateStep_CompareAndLoadFiles.Event_LoadingFiles with the server's full file
    /// list and the subset still to fetch.
    /// </summary>
    public void StartDownLoadFiles(GameFileVersionConfig[] serverFilesInfor, List<GameFileVersionConfig> waitingUpdateFileList)
    {
        PlatformSdkManager.Instance.SDKEventPoint("Game_Update_Start_Download");
        // Kept until success, when WriteVersionFileToDisk records it as rr.dat.
        this.serverFilesInfor = serverFilesInfor;        
        // Downloads come from ServerPath, which is built from assetIp, not from resAssetIp.
        downloadManager.StartDownload(waitingUpdateFileList, ServerPath);
    }

    /// <summary>
    /// Besides driving ShowUI, reports an analytics point named after the step, such as
    /// "Game_Update_Step_DownLoadFiles".
    /// </summary>
    public void SetCurStep(UpdateStep_Base.Step currentStep)
    {
        this.currentStep = currentStep;
        PlatformSdkManager.Instance.SDKEventPoint("Game_Update_Step_" + currentStep);
        LoggerHelper.Info("UpateManager--->SetCurStep()====>currentStep:" + currentStep);
    }
    /// <summary>
    /// Updates ServerPath, copies the address into GameData and then runs the optional static
    /// callback.
    /// </summary>
    public void SetAssetIp(string assetIp)
    {
        this.assetIp = assetIp;
        GameData.AssetIp = assetIp;
        if (GetAssetIpCallBack != null)
        {
            GetAssetIpCallBack();
        }
    }
    /// <summary>
    /// Appends one CSV row for the given file to CurDownLoad.txt under LocalAssetsPath.
    /// </summary>
    public void WriteCurGameFileVersionConfigInfor(GameFileVersionConfig gameFileVersionConfig)
    {
        string path = LocalAssetsPath + CurDownLoadFileInfor;
        WriteCurGameFileVersionConfigInfor(path, gameFileVersionConfig);
    }
    /// <summary>
    /// Writes a four-column header only when the file does not exist yet, so rows from earlier runs
    /// are appended beneath the existing header.
    /// </summary>
    private void WriteCurGameFileVersionConfigInfor(string str_path, GameFileVersionConfig gameFileVersionConfig)
    {
        if (string.IsNullOrEmpty(str_path))
        {
            LoggerHelper.Error("UpdateManager-->WriteCurGameFileVersionConfigInfor==>str_path:" + str_path);
            return;
        }
        if (gameFileVersionConfig == null)
        {
            LoggerHelper.Error("UpdateManager-->WriteCurGameFileVersionConfigInfor==>gameFileVersionConfig==null");
            return;
        }
        string content = string.Empty;

        if (!File.Exists(str_path))
        {
            string head = "filename,md5text,fileSize,useLocal\n";
            content += head;
        }
        // One row per call, for example "a.ab,<md5>,1024,False" followed by a newline.
        content += string.Format("{0},{1},{2},{3}\n", gameFileVersionConfig.filename, gameFileVersionConfig.md5text, gameFileVersionConfig.fileSize, gameFileVersionConfig.useLocal);

        WriteCurDownLoadInforFileToDisk(str_path, content);
    }
    /// <summary>
    /// Appends content to str_path, creating the directory and file if needed. Write errors are
    /// logged and not passed to the caller.
    /// </summary>
    private void WriteCurDownLoadInforFileToDisk(string str_path, string content)
    {
        Debug.Log("UpdateManager--->WriteCurDownLoadInforFileToDisk()===>str_path:" + str_path
            + "==>content:" + content);
        // The Debug.Log above runs even when file logging is switched off.
        if (!Bl_LogCurDownFile)
        {
            return;
        }
        if (string.IsNullOrEmpty(str_path))
        {
            LoggerHelper.Error("UpdateManager-->WriteCurDownLoadInforFileToDisk==>str_path:" + str_path);
            return;
        }
        try
        {
            UtilityTools.CheckDirectory(Path.GetDirectoryName(str_path));

            // FileMode.Append creates the file if it is missing and otherwise writes at its end.
            FileStream fs = new FileStream(str_path, FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(content);
            sw.Close();
            fs.Dispose();
            fs.Close();
        }
        catch (Exception ex)
        {
            // Failures here never interrupt the update flow.
            LoggerHelper.Except(ex);
        }
    }
    /// <summary>
    /// Shared handler for both UpdateStep_Base.Event_AllComplete and
    /// DownloadFilesManager.Event_AllComplete.
    /// </summary>
    public void AllCompleted(bool allOk)
    {
        ActionCompleted(allOk);
    }

    /// <summary>
    /// Ends the update in either case. On success it chains preload, then the announcement lookup,
    /// then the hotfix download, then the login scene. On failure it offers a retry on the next
    /// host.
    /// </summary>
    void ActionCompleted(bool allOk)
    {
        // The next ShowUI pass sees End and disables this component.
        currentStep = UpdateStep_Base.Step.End;
        string str_path = LocalAssetsPath + CurDownLoadFileInfor;

        if (allOk)
        {
            #region 下载成功
            string content = "=================================>allOk:" + allOk + "===========>time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff") + "\n";
            WriteCurDownLoadInforFileToDisk(str_path, content);
            //写入版本号
            LoggerHelper.Info("Write Version To Disk: " + serverVersionNumber);
            // The stored version is the server number plus the profile's versionAdd; for example
            // 37 + 1 writes "38". This reads CurLvlResInfo chosen in Awake.
            UtilityTools.WriteFileToDisk(LocalAssetsPath + VersionNumberFileName, (serverVersionNumber + CurLvlResInfo.versionAdd).ToString());
            // Writes rr.dat from the server file list received in StartDownLoadFiles.
            WriteVersionFileToDisk();
            UpdateProgressBar.gameObject.SetActive(false);
            ShowCurrentProgressLabel("更新完成,正在初始化資源[67ff67](不消耗流量)");
            ShowDownLoadPercent(null, false);
            // Each stage starts only from the previous stage's completion callback, so the hotfix
            // download waits for preloading and the announcement lookup.
            PreloadObjectManager.Instance.StartPreloadObject(() =>
            {
                StartCoroutine(InitialAnouncementPath(()=>
                {
                    StartDownLoadHotfixFile();
                }));
            });
            PlatformSdkManager.Instance.SDKEventPoint("Game_Update_OK");
            #endregion
        }
        else
        {
            #region 下载失败
            ShowCurrentProgressLabel("更新失敗");
            ShowTotalProgressLabel(string.Empty);
            ShowDownLoadPercent(null, false);
            string content = "没有全部下载";            
            string tempLogContent = "=================================>allOk:" + allOk + "===========>time:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff") + "\n";
            WriteCurDownLoadInforFileToDisk(str_path, tempLogContent);
            LoggerHelper.Info("UpdateManager-->AllCompleted()===>allOk:" + allOk);
            string canelTitle = "更新失敗";
            string canelContent = "更新失敗，請稍候重試。";
            string canelgConfirmText = "重試";

            // Only the retry button is offered; its action rotates the host index and reloads the
            // scene.
            ShowConfirm(canelTitle, canelContent, canelgConfirmText,()=>
            {
                Instance.ChangeAssetIpAndTryAgain();
            }, content);
            PlatformSdkManager.Instance.SDKEventPoint("Game_Update_Fail");
            #endregion
        }
    }


    #region 展示本次版本更新公告
    /// <summary>
    /// Default announcement address; InitialAnouncementPath replaces it when the server config
    /// contains "AnouncementUrl".
    /// </summary>
    public static string anounceMentPath = ServerSettings.Url("/uploads/anouncement.txt");

    /// <remarks>
    /// 根据渠道获取不同的url ,检查url 通用配置
    /// </remarks>
    IEnumerator InitialAnouncementPath(Action doneaction)
    {
        // The random query value (1 to 999) makes the URL differ between requests. Every exit path
        // calls doneaction, so the hotfix stage runs even if this fetch fails.
        string url = string.Format("{0}{1}/Anouncement.txt?{2}", ServerPath, ChannelDir, UnityEngine.Random.Range(1, 1000));
        WWW www1 = new WWW(url);
        yield return www1;
        // A request error skips the lookup and keeps the default anounceMentPath.
        if (www1.error != null)
        {
            www1.Dispose();
            www1 = null;
            UnityEngine.Debug.LogError("AnouncementUrl IsNot Exist " + url);
            if (doneaction != null)
            {
                doneaction();
            }
            yield break;
        }

        string text = www1.text;
        // An empty body is treated like a missing file.
        if (text == string.Empty)
        {
            if (www1.assetBundle != null)
            {
                www1.assetBundle.Unload(false);
            }
            UnityEngine.Debug.LogError("AnouncementUrl IsNot Exist " + url);
            if (doneaction != null)
            {
                doneaction();
            }
            yield break;
        }

        // The response is fully read into text before the request is disposed.
        if (www1.assetBundle != null)
        {
            www1.assetBundle.Unload(false);
        }
        www1.Dispose();
        www1 = null;

        // Malformed JSON is logged and ignored, and anounceMentPath keeps its previous value.
        try
        {
            JsonData urlText = JsonMapper.ToObject(text);
            if (UtilityTools.JsonDataContainsKey(urlText, "AnouncementUrl"))
            {
                anounceMentPath = (string)urlText["AnouncementUrl"];
            }
            else
            {
                UnityEngine.Debug.LogError("AnouncementUrl IsNot Exist " + url);
            }
        }
        catch (Exception ex)
        {
            LoggerHelper.Except(ex);
        }

        // Called once on the normal path as well, after any update to anounceMentPath.
        if (doneaction != null)
        {
            doneaction();
        }
    }
    /// <summary>
    /// With isShow false, this only hides the panel and selects the first tab. With true, it
    /// fetches the announcement location, then the announcement list. It falls back to loading
    /// "LoginStep" when a fetch returns an error or empty text.
    /// </summary>
    IEnumerator ShowAnouncement(bool isShow)
    {
        if (isShow)
        {
            string url = string.Format("{0}{1}/Anouncement.txt?{2}", ServerPath, ChannelDir, UnityEngine.Random.Range(1, 1000));
            WWW www1 = new WWW(url);
            yield return www1;
            if (www1.error != null)
            {
                www1.Dispose();
                www1 = null;
                Application.LoadLevelAsync("LoginStep");
                yield break;
            }

            string text = www1.text;
            if (text == string.Empty)
            {
                if (www1.assetBundle != null)
                {
                    www1.assetBundle.Unload(false);
                }
                Application.LoadLevelAsync("LoginStep");
                yield break;
            }

            if (www1.assetBundle != null)
            {
                www1.assetBundle.Unload(false);
            }
            www1.Dispose();
            www1 = null;

            JsonData urlText = JsonMapper.ToObject(text);
            if (UtilityTools.JsonDataContainsKey(urlText, "AnouncementUrl"))
            {
                anounceMentPath = (string)urlText["AnouncementUrl"];
            }
            else
            {
                UnityEngine.Debug.LogError("AnouncementUrl IsNot Exist " + url);
                Application.LoadLevelAsync("LoginStep");
            }
            // The second request goes to anounceMentPath, which the lookup above may have just
            // replaced.
            string path = anounceMentPath;
            WWW www = new WWW(path); //创建www类

            // Polls once per frame until the request finishes.
            while (!www.isDone)
            {
                yield return null;
            }

            if (www.error != null)
            {
                UnityEngine.Debug.LogError("download announcement + " + www.error.ToString());
                www.Dispose();
                www = null;
                Application.LoadLevelAsync("LoginStep");
                yield break;
            }

            string tempText = www.text;
            if (tempText == string.Empty)
            {
                if (www.assetBundle != null)
                {
                    www.assetBundle.Unload(false);
                }
                Application.LoadLevelAsync("LoginStep");
                yield break;
            }

            if (www.assetBundle != null)
            {
                www.assetBundle.Unload(false);
            }
            www.Dispose();
            www = null;

            try
            {
                JsonData DataText = JsonMapper.ToObject(tempText);
                // Expects a JSON array whose items carry "type" (the tab title) and
                // "anouncement_content"; title[i] and content[i] stay paired by index.
                title = new string[DataText.Count];
                content = new string[DataText.Count];
                for (int i = 0; i < DataText.Count; i++)
                {
                    title[i] = (string)DataText[i]["type"];
                    content[i] = (string)DataText[i]["anouncement_content"];
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Except(ex);
                yield break;
            }

            // Tabs beyond the number of entries stay hidden. With 2 entries and 4 buttons, only
            // the first two appear.
            for (int i = 0; i < ButtonLable.Length; i++)
            {
                ButtonLable[i].transform.parent.gameObject.SetActive(false);
                if (i < title.Length)
                {
                    ButtonLable[i].text = title[i];
                    ButtonLable[i].transform.parent.gameObject.SetActive(true);
                }
            }
        }

        // Runs for both values of isShow; the first tab is selected even when the panel is hidden.
        AnounceMent.SetActive(isShow);
        ClickAnounceButton(ButtonLable[0].transform.parent.gameObject);
    }

    /// <summary>
    /// The tab's GameObject name is read as a 1-based index: a button named "2" shows content[1].
    /// int.Parse throws on a name that is not a number.
    /// </summary>
    public void ClickAnounceButton(GameObject obj)
    {
        int index = int.Parse(obj.name);

        // Scrolls back to the top before swapping the text.
        UIScrollView AnounceScrollPanel = AnounceMentContent.transform.parent.GetComponent<UIScrollView>();
        if (AnounceScrollPanel != null)
        {
            AnounceScrollPanel.SetDragAmount(0, 0, false);
        }

        AnounceMentContent.text = content[index - 1];
        // Switching off and then on makes the property actually change to true on every click, not
        // just get set to the value it already holds.
        AnounceMentContent.autoResizeBoxCollider = false;
        AnounceMentContent.autoResizeBoxCollider = true;
    }

    public GameObject AnounceMent;
    public UILabel AnounceMentContent;
    public UILabel[] ButtonLable;
    /// <summary>
    /// Filled by ShowAnouncement; ClickAnounceButton indexes content by the tab number minus one.
    /// </summary>
    public string[] title;
    public string[] content;
    #endregion

    /// <summary>
    /// Hides the announcement panel and loads the login scene asynchronously.
    /// </summary>
    public void LoadLoginStep()
    {
        StartCoroutine(ShowAnouncement(false));
        ShowCurrentProgressLabel("加載中，請稍候..");
        PlatformSdkManager.Instance.SDKEventPoint("Game_Update_Load_Login");
        SceneManager.LoadSceneAsync("LoginStep");
    }

    #region 写文件

    /// <summary>
    /// Three-column header placed at the top of rr.dat, and also handed to the steps through
    /// StepInfor.
    /// </summary>
    private string head = "filename,md5text,fileSize\n";

    /// <summary>
    /// Writes one "filename,md5text,fileSize" line per server file under the header. It returns
    /// without writing if no list was received or the list is empty.
    /// </summary>
    private void WriteVersionFileToDisk()
    {
        string values = string.Empty;
        if (serverFilesInfor == null)
        {
            return;
        }
        for (int i = 0; i < serverFilesInfor.Length; i++)
        {
            // Lines are joined with "\n" and no newline follows the last: two files give
            // "a.ab,x,10\nb.ab,y,20".
            values += string.Format("{0},{1},{2}", serverFilesInfor[i].filename, serverFilesInfor[i].md5text, serverFilesInfor[i].fileSize);
            if (i < serverFilesInfor.Length - 1)
            {
                values += "\n";
            }
        }
        if (values == string.Empty)
        {
            return;
        }
        try
        {
            UtilityTools.WriteTextToDisk(LocalAssetsPath + LocalRRFileName, head + values);
        }
        catch (Exception ex)
        {
            LoggerHelper.Except(ex);
        }
    }

    #endregion

    /// <summary>
    /// Scratch totals rebuilt by each ShowDownLoadProgress call.
    /// </summary>
    private System.Text.StringBuilder currentDownloadingFileInfo;
    private int totalFileSize;
    private int currentCompletedFileSize;
    private int totalFileCounrt;
    private int downLoadedFileCount;

    /// <summary>
    /// Last random step added to the child progress bar.
    /// </summary>
    private float tempValue;

    #region of UI

    /// <summary>
    /// 全局报错机制
    /// </summary>
    public void ShowConfirm(string title, string content, string confirmText, Action confirmAction, string str_logContent = "update Error")
    {
        // Logs str_logContent, then opens the shared dialog; confirmAction runs when its button is
        // pressed.
        LoggerHelper.Warning(str_logContent);
        ConfirmDialogUpdate.Instance.ShowConfirm(title, content, confirmText, confirmAction);
    }
    #region  UI Info

    /// <summary>
    /// Assigns only on change; ShowUI calls this every frame.
    /// </summary>
    public void ShowCurrentProgressLabel(string text)
    {
        if (text != currentProgressLabel.text)
        {
            currentProgressLabel.text = text;
        }
    }

    public void ShowTotalProgressLabel(string text)
    {
        if (text != totalProgressLabel.text)
        {
            totalProgressLabel.text = text;
        }
    }

    /// <summary>
    /// With show true, the label is made visible and its text updated. With show false, it is
    /// hidden and text is ignored, so null is accepted then.
    /// </summary>
    public void ShowDownLoadPercent(string text, bool show)
    {
        // SetActive(show) is used here so a hidden label only turns on when show is true.
        if (curDownLoadProgressLable.gameObject.activeSelf == false)
        {
            curDownLoadProgressLable.gameObject.SetActive(show);
        }

        if (show)
        {
            if (text != curDownLoadProgressLable.text)
            {
                curDownLoadProgressLable.text = text;
            }
        }
        else
        {
            if (curDownLoadProgressLable.gameObject.activeSelf == true)
            {
                curDownLoadProgressLable.gameObject.SetActive(false);
            }
        }
    }

    #endregion

    #region android call back function
    /// <summary>
    /// Package cancel from the Android side restarts the update by reloading the current scene.
    /// </summary>
    public void AndroidToUnityMessCancel(string log)
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Starts at 1 so the package ratio in ShowUI has a nonzero divisor before the total arrives.
    /// </summary>
    private int platTotalSize = 1;

    /// <summary>
    /// Byte counts arrive as strings and are parsed with int.Parse, which throws on text that is
    /// not a number.
    /// </summary>
    public void AndroidToUnityMessTotalSize(string totalSize)
    {
        platTotalSize = int.Parse(totalSize);
    }

    private int curPlatLoadSize = 0;

    /// <summary>
    /// Byte count received so far for the package; ShowUI converts it to MB.
    /// </summary>
    public void AndroidToUnityMessCurSize(string curSize)
    {
        curPlatLoadSize = int.Parse(curSize);
    }

    #endregion

    /// <summary>
    /// Steps through the three resAssetIp hosts (0 to 1 to 2 and back to 0). The static index
    /// survives the reload that restarts the update.
    /// </summary>
    public void ChangeAssetIpAndTryAgain()
    {
        UpdateManager.assetIpCurrentIndex += 1;
        UpdateManager.assetIpCurrentIndex = UpdateManager.assetIpCurrentIndex % 3;
        Application.LoadLevel(Application.loadedLevel);
    }
    #endregion

    /// <summary>
    /// Recursively deletes every file under deleteDirectory; the directories themselves are left in
    /// place.
    /// </summary>
    public void DeleteFolder(string deleteDirectory)
    {
        try
        {
            if (Directory.Exists(deleteDirectory))
            {
                // Entries that are not files are treated as subdirectories and emptied by
                // recursion.
                foreach (string fl in Directory.GetFileSystemEntries(deleteDirectory))
                {
                    if (File.Exists(fl))
                        File.Delete(fl);
                    else
                        DeleteFolder(fl);
                }
            }
        }
        catch (Exception ex)
        {
            string str_erLog = "删除旧资源异常==>deleteDirectory:" + deleteDirectory + "==>ex:" + ex.ToString();
            LoggerHelper.Error("UpdateStep_CheckVersionNum-->CheckVersionNumber()==>str_erLog:" + str_erLog);
            string canelTitle = "異常";
            string canelContent = "删除舊資源異常，請稍候重試。";
            string canelgConfirmText = "重試";
            ShowConfirm(canelTitle, canelContent, canelgConfirmText, () =>
            {
                Application.LoadLevel(Application.loadedLevel);
            }, str_erLog);
            // Rethrows after the dialog so the caller also sees the failure.
            throw;
        }
    }
    /// <summary>
    /// 进度估计
    /// </summary>
    public void UpdateLoadResStep(float add)
    {
        // Adds an estimated amount to the main bar, capped at 1: 0.9 plus 0.25 gives 1. It also
        // makes the runner and the bar visible.
        if (this.Runner != null && !this.Runner.gameObject.activeSelf)
            this.Runner.gameObject.SetActive(true);
        if (this.UpdateProgressBar != null && !this.UpdateProgressBar.gameObject.activeSelf)
            this.UpdateProgressBar.gameObject.SetActive(true);
        if (this.UpdateProgressBar.value + add > 1)
            this.UpdateProgressBar.value = 1;
        else
            this.UpdateProgressBar.value += add;
    }
    /// <summary>
    /// 检查文件加载超时
    /// </summary>
    public IEnumerator CheckFileDownloadingProgress(DownloadFilesManager.DownloadFile item)
    {
        // Checks once, 60 seconds after starting. A request counts as stalled if it is unfinished
        // and has gained at most 0.3 over item.progress.
        yield return new WaitForSeconds(60);
        if (item.www != null && !item.www.isDone)
        {
            //资源下载超时
            LoggerHelper.Error("超过60s未下载完成==>Filename:" + item.gameFile.filename + "==prg ==" + item.www.progress);
            float newProgress = item.www.progress;
            if ((newProgress - item.progress) <= 0.3f)
            {
                // Restarts happen while the counter is 1 to 3. When it reaches 3, the request
                // restarts and the failure dialog also appears; its retry reloads the scene.
                item.retryTime++;
                if (item.retryTime <= 3)
                {
                    LoggerHelper.Error("下载超时-->Checktimes()==>Filename:" + item.gameFile.filename + "重试次数：" + item.retryTime);
                    item.www.Dispose();
                    item.www = null;
                    item.StartDownload();
                }
                if (item.retryTime >= 3)
                {
                    LoggerHelper.Error("下载超时-->Checktimes()==>Filename:" + item.gameFile.filename);
                    ShowConfirm("異常", "下載超時，請檢查網絡后重試。", "重試", () =>
                    {
                        Application.LoadLevel(Application.loadedLevel);
                    });
                }
            }
        }
    }
    /// <summary>
    /// 开始下载热更新文件
    /// </summary>
    private void StartDownLoadHotfixFile()
    {
        // Final stage of a successful update: configures HotfixManager with the server path, patch
        // folder and release version, then loads "LoginStep" when the download finishes.
        LoggerHelper.Info("StartDownLoadHotfixFile"+releaseVersion);
        HotfixManager.Instance.SetConfig(ServerPath, pathDir, releaseVersion);
        StartCoroutine(HotfixManager.Instance.DownLoadHotfixFile(() =>
        {
            SceneManager.LoadScene("LoginStep");
        }));   
    }
}
