/*
 * Common base for the update steps. Each step reports itself through SetCurStep, does its work,
 * then moves the flow with SkipToStep, ends it with AllComplete, or shows a retry dialog through
 * Fail. The steps reach the update manager only through these static events and the shared
 * stepInfor, so InitState has to run before any Operation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源更新的一步。UpdateManager 依次驱动：取服务器配置(GetIp) → 检查安装包(LoadPlatform)
/// → 比较版本号(CheckVersionNum) → 比较文件列表并下载(CompareAndLoadFiles)
/// </summary>
public abstract class UpdateStep_Base
{
    public enum Step
    {
        GetServerIp,
        LoadPlatform,
        CheckVersionNumber,
        CompareAndLoadFiles,
        WaitForDownLoadFiles,
        DownLoadFiles,
        Decompression,
        End,
    }

    /// <summary>当前步骤变化</summary>
    public static event Action<Step> Event_CurStepInfor;
    /// <summary>更新全部结束（是否成功）</summary>
    public static event Action<bool> Event_AllComplete;
    /// <summary>跳到某一步</summary>
    public static event Action<Step> Event_SkipToStep;

    protected static StepInfor stepInfor;

    public static void InitState(StepInfor info)
    {
        stepInfor = info;
    }

    public abstract Step CurStep { get; }

    /// <summary>执行这一步</summary>
    public abstract void Operation(string gameConfigPath, string assetIp);

    protected static void SetCurStep(Step step)
    {
        if (Event_CurStepInfor != null)
        {
            Event_CurStepInfor(step);
        }
    }

    protected static void SkipToStep(Step step)
    {
        if (Event_SkipToStep != null)
        {
            Event_SkipToStep(step);
        }
    }

    protected static void AllComplete(bool ok)
    {
        if (Event_AllComplete != null)
        {
            Event_AllComplete(ok);
        }
    }

    /// <summary>资源服务器上资源包目录的地址</summary>
    protected static string ServerPath(string assetIp)
    {
        return "http://" + assetIp + stepInfor.ABDir;
    }

    /// <summary>加随机参数，避免取到缓存</summary>
    protected static string NoCache(string url)
    {
        // Range with int arguments excludes the upper bound, so the number is between 1 and 99999.
        return url + "?" + UnityEngine.Random.Range(1, 100000);
    }

    /// <summary>出错提示，确定后换资源服务器重试</summary>
    protected static void Fail(string content, string log)
    {
        if (UpdateManager.Instance != null)
        {
            // The retry button switches to another asset server through UpdateManager; without an
            // UpdateManager the error is only logged.
            UpdateManager.Instance.ShowConfirm("更新失敗", content, "重試", () =>
            {
                UpdateManager.Instance.ChangeAssetIpAndTryAgain();
            }, log);
        }
        else
        {
            Debug.LogError(log);
        }
    }

    /// <summary>
    /// 解析文件列表：首行表头 filename,md5text,fileSize[,useLocal]，之后每行一个文件
    /// </summary>
    public static List<GameFileVersionConfig> ParseFileList(string text, int useLocal)
    {
        List<GameFileVersionConfig> list = new List<GameFileVersionConfig>();
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        string[] lines = text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        // Starts at 1 to skip the header. For the row a.ab,abc,1024 the entry gets filename a.ab,
        // md5text abc, fileSize 1024 and the useLocal argument; a numeric fourth column overrides
        // that argument.
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split(',');
            if (cells.Length < GameFileVersionConfig.Length)
            {
                continue;
            }
            GameFileVersionConfig c = new GameFileVersionConfig();
            c.filename = cells[0].Trim();
            c.md5text = cells[1].Trim();
            int size;
            // A size that fails to parse leaves 0 instead of dropping the row.
            int.TryParse(cells[2].Trim(), out size);
            c.fileSize = size;
            int local;
            c.useLocal = cells.Length > 3 && int.TryParse(cells[3].Trim(), out local) ? local : useLocal;
            list.Add(c);
        }
        return list;
    }
}
