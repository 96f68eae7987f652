/*
 * Works out which files need downloading. Compare fetches the server file list and builds a
 * name-to-md5 map from the local list. It collects every server entry whose name is missing
 * locally or whose md5 differs. An empty result ends the update as successful; otherwise it
 * switches to DownLoadFiles and hands the full server list and the pending entries to
 * Event_LoadingFiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 第四步：取资源服务器的文件列表，与本地（已下载的，否则随包的）列表按文件名和 md5 比较，
/// 有不同的交给下载；没有则更新结束
/// </summary>
public class UpdateStep_CompareAndLoadFiles : UpdateStep_Base
{
    /// <summary>服务器文件列表名</summary>
    public const string RemoteFileListName = "rr.unity3d";
    /// <summary>本地文件列表名</summary>
    public const string LocalFileListName = "rr.dat";

    /// <summary>开始下载（服务器全部文件，待下载的文件）</summary>
    public static event Action<GameFileVersionConfig[], List<GameFileVersionConfig>> Event_LoadingFiles;

    public override Step CurStep
    {
        get { return Step.CompareAndLoadFiles; }
    }

    public override void Operation(string gameConfigPath, string assetIp)
    {
        SetCurStep(Step.CompareAndLoadFiles);
        stepInfor.Mono.StartCoroutine(Compare(assetIp));
    }

    private static List<GameFileVersionConfig> LocalFileList()
    {
        string local = stepInfor.LocalAssetsPath + LocalFileListName;
        if (File.Exists(local))
        {
            // The downloaded list gets useLocal 0 and the bundled list gets 1, unless a row
            // carries its own fourth column.
            return ParseFileList(File.ReadAllText(local), 0);
        }
        string streaming = stepInfor.StreamingAssetsPath + LocalFileListName;
        if (File.Exists(streaming))
        {
            return ParseFileList(File.ReadAllText(streaming), 1);
        }
        return new List<GameFileVersionConfig>();
    }

    private IEnumerator Compare(string assetIp)
    {
        string url = NoCache(ServerPath(assetIp) + RemoteFileListName);
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Fail("獲取資源列表失敗，請稍候重試。", "UpdateStep_CompareAndLoadFiles: " + url + " " + www.error);
            www.Dispose();
            yield break;
        }
        List<GameFileVersionConfig> serverFiles = ParseFileList(www.text, 0);
        www.Dispose();

        Dictionary<string, string> localMd5 = new Dictionary<string, string>();
        List<GameFileVersionConfig> localFiles = LocalFileList();
        for (int i = 0; i < localFiles.Count; i++)
        {
            // Uses indexer assignment, so a duplicate name keeps the md5 of its last row instead
            // of throwing.
            localMd5[localFiles[i].filename] = localFiles[i].md5text;
        }

        List<GameFileVersionConfig> waiting = new List<GameFileVersionConfig>();
        for (int i = 0; i < serverFiles.Count; i++)
        {
            string md5;
            // A plain string comparison, so md5 values that differ only in letter case count as
            // changed. Local files absent from the server list are ignored.
            if (!localMd5.TryGetValue(serverFiles[i].filename, out md5) || md5 != serverFiles[i].md5text)
            {
                waiting.Add(serverFiles[i]);
            }
        }
        Mogo.Util.LoggerHelper.Info("files on server " + serverFiles.Count + ", to download " + waiting.Count);

        if (waiting.Count == 0)
        {
            AllComplete(true);
            yield break;
        }
        SetCurStep(Step.DownLoadFiles);
        if (Event_LoadingFiles != null)
        {
            Event_LoadingFiles(serverFiles.ToArray(), waiting);
        }
    }
}
