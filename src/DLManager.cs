/*
 * Runs a queue of file downloads for UpManager. DownLoadFile fetches one file from the resource
 * URL and writes it under the local asset path. DLManager runs the queued files one after another
 * on UpManager's coroutines and appends each success to the local file list.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 一个要从资源服务器下载到本地资源目录的文件（UpManager 用）
/// </summary>
public class DownLoadFile
{
    public GameFileVersionConfig file;
    public bool done;
    public string error;

    public DownLoadFile(GameFileVersionConfig file)
    {
        this.file = file;
    }

    public IEnumerator Download(string resPath, string localPath)
    {
        WWW www = new WWW(resPath + file.filename);
        yield return www;
        // A null error means success; only then is the directory created and the file written.
        // done is set either way.
        error = www.error;
        if (error == null)
        {
            string path = localPath + file.filename;
            UtilityTools.CheckDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, www.bytes);
        }
        www.Dispose();
        done = true;
    }
}

/// <summary>
/// UpManager 的下载队列：逐个下载，全部完成后把成功的记进本地文件列表
/// </summary>
public class DLManager
{
    private static DLManager _instance;
    public static DLManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DLManager();
            }
            return _instance;
        }
    }

    private readonly List<DownLoadFile> files = new List<DownLoadFile>();

    public void Add(DownLoadFile df)
    {
        files.Add(df);
    }

    public void StartDownLoad()
    {
        // Without an UpManager nothing starts, and the queue is kept for a later call.
        if (UpManager.Instance != null)
        {
            UpManager.Instance.StartCoroutine(DownloadAll());
        }
    }

    private IEnumerator DownloadAll()
    {
        // The queue is copied and cleared, so files added during this run wait for the next
        // StartDownLoad.
        List<DownLoadFile> list = new List<DownLoadFile>(files);
        files.Clear();
        string listPath = UpManager.LocalAssetsPath + UpManager.LocalFileListName;
        for (int i = 0; i < list.Count; i++)
        {
            // If UpManager goes away mid-run, the rest of this batch is dropped, since it is no
            // longer queued.
            if (UpManager.Instance == null)
            {
                yield break;
            }
            yield return UpManager.Instance.StartCoroutine(list[i].Download(UpManager.Instance.ResPath, UpManager.LocalAssetsPath));
            if (list[i].error == null)
            {
                GameFileVersionConfig f = list[i].file;
                // Each success adds one line of filename,md5,size; failures are only logged and
                // not retried.
                File.AppendAllText(listPath, string.Format("{0},{1},{2}\n", f.filename, f.md5text, f.fileSize));
            }
            else
            {
                Debug.LogError("UpManager download " + list[i].file.filename + " failed: " + list[i].error);
            }
        }
    }
}
