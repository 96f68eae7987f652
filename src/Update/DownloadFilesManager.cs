/*
 * Downloads a batch of update files with at most maxDownloading requests in flight. The class is
 * not a MonoBehaviour, so its owner must call Update repeatedly. StartDownload queues every file;
 * Update moves files from the queue into downloadingFiles, and Finish handles each completed
 * request by checking its md5, writing it under localPath and reporting it to UpdateManager. A
 * failed file is restarted until MaxRetry attempts are used. When the queue and the active list
 * are both empty, Event_AllComplete reports whether every file ended in Success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 下载更新文件：同时下载若干个，存到本地资源目录并校验 md5，失败重试；全部结束时报告是否都成功
/// </summary>
public class DownloadFilesManager
{
    public enum DownloadState
    {
        Waiting,
        Downloading,
        Success,
        Failed,
    }

    /// <summary>一个待下载的文件</summary>
    public class DownloadFile
    {
        public GameFileVersionConfig gameFile;
        public WWW www;
        public DownloadState state = DownloadState.Waiting;
        /// <summary>上次检查超时时的进度</summary>
        public float progress;
        public int retryTime;
        public string url;

        public DownloadFile(GameFileVersionConfig gameFile, string url)
        {
            this.gameFile = gameFile;
            this.url = url;
        }

        public void StartDownload()
        {
            state = DownloadState.Downloading;
            // The md5 goes in as a query string, so a changed file gets a different URL. Each
            // start also resets progress and launches UpdateManager's progress coroutine for this
            // file.
            www = new WWW(url + "?" + gameFile.md5text);
            progress = 0f;
            if (UpdateManager.Instance != null)
            {
                UpdateManager.Instance.StartCoroutine(UpdateManager.Instance.CheckFileDownloadingProgress(this));
            }
        }
    }

    /// <summary>
    /// This counts attempts: retryTime reaches 1 and 2 with a restart each time, and on the third
    /// failure 3 &lt; 3 is false, so each file gets three tries in total.
    /// </summary>
    public const int MaxRetry = 3;
    public int maxDownloading = 3;

    public static event Action<bool> Event_AllComplete;

    public List<DownloadFile> downloadingFiles = new List<DownloadFile>();
    public List<DownloadFile> totalDownloadFiles = new List<DownloadFile>();
    public int downLoadedFileCount;

    private readonly Queue<DownloadFile> waitingFiles = new Queue<DownloadFile>();
    private string localPath;
    private string streamingPath;
    private string curDownLoadFileInfor;
    private bool running;

    /// <summary>
    /// Must run before any file finishes, because Finish builds the save path from localPath.
    /// </summary>
    public void InitState(string localPath, string streamingPath, string curDownLoadFileInfor)
    {
        this.localPath = localPath;
        this.streamingPath = streamingPath;
        this.curDownLoadFileInfor = curDownLoadFileInfor;
    }

    public void StartDownload(List<GameFileVersionConfig> files, string serverPath)
    {
        // Clears the previous batch so the manager can be reused; requests only start on the next
        // Update.
        downloadingFiles.Clear();
        totalDownloadFiles.Clear();
        waitingFiles.Clear();
        downLoadedFileCount = 0;
        for (int i = 0; i < files.Count; i++)
        {
            DownloadFile f = new DownloadFile(files[i], serverPath + files[i].filename);
            totalDownloadFiles.Add(f);
            waitingFiles.Enqueue(f);
        }
        running = true;
    }

    public void Update()
    {
        if (!running)
        {
            return;
        }
        while (downloadingFiles.Count < maxDownloading && waitingFiles.Count > 0)
        {
            DownloadFile f = waitingFiles.Dequeue();
            downloadingFiles.Add(f);
            f.StartDownload();
        }
        // Walks backwards because finished entries are removed with RemoveAt during the loop.
        for (int i = downloadingFiles.Count - 1; i >= 0; i--)
        {
            DownloadFile f = downloadingFiles[i];
            if (f.www == null || !f.www.isDone)
            {
                continue;
            }
            if (Finish(f))
            {
                downloadingFiles.RemoveAt(i);
            }
        }
        // Clearing running makes the completion event fire once per batch; an empty file list
        // fires it on the first Update with true.
        if (downloadingFiles.Count == 0 && waitingFiles.Count == 0)
        {
            running = false;
            bool allOk = true;
            for (int i = 0; i < totalDownloadFiles.Count; i++)
            {
                allOk &= totalDownloadFiles[i].state == DownloadState.Success;
            }
            if (Event_AllComplete != null)
            {
                Event_AllComplete(allOk);
            }
        }
    }

    /// <summary>处理下载完的文件，返回是否结束（成功或不再重试）</summary>
    private bool Finish(DownloadFile f)
    {
        WWW www = f.www;
        string error = www.error;
        byte[] bytes = error == null ? www.bytes : null;
        www.Dispose();
        f.www = null;
        // An empty md5 skips the check. Md5 returns lowercase hex, so the expected value is
        // lowercased before comparing.
        if (error == null && !string.IsNullOrEmpty(f.gameFile.md5text) && Md5(bytes) != f.gameFile.md5text.ToLower())
        {
            error = "md5 mismatch";
        }
        if (error != null)
        {
            Debug.LogError("download " + f.gameFile.filename + " failed: " + error);
            f.retryTime++;
            if (f.retryTime < MaxRetry)
            {
                // Returns false so the entry stays in downloadingFiles with its new request.
                f.StartDownload();
                return false;
            }
            f.state = DownloadState.Failed;
            return true;
        }
        try
        {
            string path = localPath + f.gameFile.filename;
            UtilityTools.CheckDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }
        catch (Exception ex)
        {
            Mogo.Util.LoggerHelper.Except(ex);
            f.state = DownloadState.Failed;
            return true;
        }
        f.state = DownloadState.Success;
        // Sets useLocal to 0, the value LocalFileList gives the downloaded list (the bundled list
        // gets 1), before the record is written.
        f.gameFile.useLocal = 0;
        downLoadedFileCount++;
        if (UpdateManager.Instance != null)
        {
            UpdateManager.Instance.WriteCurGameFileVersionConfigInfor(f.gameFile);
        }
        return true;
    }

    private static string Md5(byte[] bytes)
    {
        using (MD5 md5 = MD5.Create())
        {
            // Each hash byte becomes two lowercase hex digits, giving a 32-character string.
            byte[] hash = md5.ComputeHash(bytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
