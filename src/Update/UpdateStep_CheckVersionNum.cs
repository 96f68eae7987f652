/*
 * Compares the asset version number on the server with the local one. Check downloads the version
 * file with a cache-busting query, parses it, reports both numbers through events, and then either
 * ends the update or skips to the file comparison. Download and parse errors go through Fail.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 第三步：比较资源服务器与本地的资源版本号，本地已是最新则更新结束，否则去比较文件列表
/// </summary>
public class UpdateStep_CheckVersionNum : UpdateStep_Base
{
    public static event Action<int> Event_SetServerVersionNum;
    public static event Action<int> Event_SetLocalVersionNum;

    public override Step CurStep
    {
        get { return Step.CheckVersionNumber; }
    }

    public override void Operation(string gameConfigPath, string assetIp)
    {
        SetCurStep(Step.CheckVersionNumber);
        stepInfor.Mono.StartCoroutine(Check(assetIp));
    }

    /// <summary>本地版本号：已下载的优先，其次随包的，都没有为 0</summary>
    private static int LocalVersion()
    {
        // The downloaded copy under LocalAssetsPath wins over the bundled one. A missing or
        // non-numeric file falls through to the next path, and 0 is returned when neither works.
        string[] paths = new string[]
        {
            stepInfor.LocalAssetsPath + stepInfor.VersionNumberFileName,
            stepInfor.StreamingAssetsPath + stepInfor.VersionNumberFileName,
        };
        for (int i = 0; i < paths.Length; i++)
        {
            int v;
            if (File.Exists(paths[i]) && int.TryParse(File.ReadAllText(paths[i]).Trim(), out v))
            {
                return v;
            }
        }
        return 0;
    }

    private IEnumerator Check(string assetIp)
    {
        string url = NoCache(ServerPath(assetIp) + stepInfor.VersionNumberFileName);
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Fail("獲取版本號失敗，請稍候重試。", "UpdateStep_CheckVersionNum: " + url + " " + www.error);
            www.Dispose();
            yield break;
        }
        int serverVersion;
        string text = www.text.Trim();
        www.Dispose();
        if (!int.TryParse(text, out serverVersion))
        {
            Fail("版本號錯誤，請稍候重試。", "UpdateStep_CheckVersionNum: bad version " + text);
            yield break;
        }
        int localVersion = LocalVersion();
        if (Event_SetServerVersionNum != null)
        {
            Event_SetServerVersionNum(serverVersion);
        }
        if (Event_SetLocalVersionNum != null)
        {
            Event_SetLocalVersionNum(localVersion);
        }
        Mogo.Util.LoggerHelper.Info("version local " + localVersion + " server " + serverVersion);
        // Local 7 against server 6 ends the update as successful. Local 5 against server 6 goes on
        // to CompareAndLoadFiles, as does any server version above 0 when no local file exists.
        if (localVersion >= serverVersion)
        {
            AllComplete(true);
        }
        else
        {
            SkipToStep(Step.CompareAndLoadFiles);
        }
    }
}
