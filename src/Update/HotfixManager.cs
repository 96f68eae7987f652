/*
 * Downloads and runs Lua patches for the current release. DownLoadHotfixFile fetches a patch list
 * from the folder that PatchUrl builds, then downloads each listed script in turn, saves it under
 * persistentDataPath/hotfix/ and runs it in one lazily created XLua.LuaEnv. SetConfig must be
 * called first, because every URL comes from its three values. A missing list, a failed download
 * or a script error is logged and skipped, and done runs at the end in every case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 热修复：更新完成后从资源服务器的补丁目录（pathDir/发布版本号/）取补丁列表 hotfix.txt，
/// 逐个下载 Lua 补丁存到本地并在 Lua 环境里执行（xlua.hotfix 替换 C# 方法）
/// </summary>
public class HotfixManager
{
    public const string PatchListName = "hotfix.txt";

    private static HotfixManager _instance;
    public static HotfixManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HotfixManager();
            }
            return _instance;
        }
    }

    private string serverPath;
    private string pathDir;
    private int releaseVersion;
    private XLua.LuaEnv luaEnv;

    public void SetConfig(string serverPath, string pathDir, int releaseVersion)
    {
        this.serverPath = serverPath;
        this.pathDir = pathDir;
        this.releaseVersion = releaseVersion;
    }

    private string PatchUrl(string file)
    {
        // With pathDir patch, releaseVersion 12 and file a.lua, the result is serverPath followed
        // by patch/12/a.lua.
        return string.Format("{0}{1}/{2}/{3}", serverPath, pathDir, releaseVersion, file);
    }

    /// <summary>
    /// 下载并执行补丁，结束后回调（没有补丁也回调）
    /// </summary>
    public IEnumerator DownLoadHotfixFile(Action done)
    {
        WWW list = new WWW(PatchUrl(PatchListName));
        yield return list;
        List<string> files = new List<string>();
        if (list.error == null)
        {
            // Splits on both line-break characters; lines that are blank after trimming or that
            // start with # are not taken as patch names.
            string[] lines = list.text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                string name = lines[i].Trim();
                if (name.Length > 0 && !name.StartsWith("#"))
                {
                    files.Add(name);
                }
            }
        }
        else
        {
            Mogo.Util.LoggerHelper.Info("no hotfix for version " + releaseVersion + ": " + list.error);
        }
        list.Dispose();

        string localDir = Application.persistentDataPath + "/hotfix/";
        for (int i = 0; i < files.Count; i++)
        {
            WWW www = new WWW(PatchUrl(files[i]));
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("hotfix " + files[i] + " download failed: " + www.error);
                www.Dispose();
                continue;
            }
            string script = www.text;
            www.Dispose();
            try
            {
                UtilityTools.WriteFileToDisk(localDir + files[i], script);
                // One environment is created on first use and kept in the field, so later scripts
                // see globals left by earlier ones.
                if (luaEnv == null)
                {
                    luaEnv = new XLua.LuaEnv();
                    // 生成的 XLua_Gen_Initer_Register__ 不在构建内：补丁会调用的 ForgePanel 的 wrap 在此登记
                    luaEnv.translator.DelayWrapLoader(typeof(ForgePanel), CSObjectWrap.ForgePanelWrap.__Register);
                }
                // The file name is passed as the chunk name, so Lua error messages name the patch.
                luaEnv.DoString(script, files[i]);
                Mogo.Util.LoggerHelper.Info("hotfix applied " + files[i]);
            }
            catch (Exception ex)
            {
                Debug.LogError("hotfix " + files[i] + " failed: " + ex.Message);
            }
        }

        if (done != null)
        {
            done();
        }
    }
}
