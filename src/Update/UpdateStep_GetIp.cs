/*
 * Reads the channel config JSON from the asset server and publishes its values. The asset address
 * and package URL go out through events; the SDK login URL and package version are kept in static
 * fields for later steps; then the flow skips to LoadPlatform. Connection and JSON errors stop the
 * step through Fail.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// 第一步：从资源服务器取渠道配置（GameConfig.txt），得到资源地址、安装包地址、SDK 登录地址和最新安装包版本
/// </summary>
public class UpdateStep_GetIp : UpdateStep_Base
{
    public static event Action<string> Event_SetAssetIp;
    public static event Action<string> Event_SetApkUrl;

    /// <summary>配置里的 SDK 登录地址，空则用 SystemManager 的设置</summary>
    public static string Sdk_Login_url = string.Empty;

    /// <summary>配置里的最新安装包版本</summary>
    public static int ApkVersion;

    public override Step CurStep
    {
        get { return Step.GetServerIp; }
    }

    public override void Operation(string gameConfigPath, string assetIp)
    {
        SetCurStep(Step.GetServerIp);
        stepInfor.Mono.StartCoroutine(LoadConfig(gameConfigPath, assetIp));
    }

    private IEnumerator LoadConfig(string gameConfigPath, string assetIp)
    {
        // The config path is fetched from the address passed in, not from the one the config may
        // supply.
        string url = NoCache(ServerPath(assetIp) + gameConfigPath);
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Fail("無法連接資源伺服器，請稍候重試。", "UpdateStep_GetIp: " + url + " " + www.error);
            www.Dispose();
            yield break;
        }
        string text = www.text;
        www.Dispose();
        JsonData config;
        try
        {
            config = JsonMapper.ToObject(text);
        }
        catch (Exception ex)
        {
            Fail("伺服器配置錯誤，請稍候重試。", "UpdateStep_GetIp: bad config " + ex.Message);
            yield break;
        }

        // Without AssetIp the caller's address is passed on, so later steps still receive one.
        string newAssetIp = UtilityTools.JsonDataContainsKey(config, "AssetIp") ? (string)config["AssetIp"] : assetIp;
        if (Event_SetAssetIp != null)
        {
            Event_SetAssetIp(newAssetIp);
        }
        string apkUrl = UtilityTools.JsonDataContainsKey(config, "ApkUrl") ? (string)config["ApkUrl"] : string.Empty;
        if (Event_SetApkUrl != null)
        {
            Event_SetApkUrl(apkUrl);
        }
        Sdk_Login_url = UtilityTools.JsonDataContainsKey(config, "SdkLoginUrl") ? (string)config["SdkLoginUrl"] : string.Empty;
        // Defaults to 0 when absent; with ApkVersion 0 and ReleaseVersion 3, LoadPlatform's test 0
        // > 3 is false and the update goes on.
        ApkVersion = UtilityTools.JsonDataContainsKey(config, "ApkVersion") ? int.Parse(config["ApkVersion"].ToString()) : 0;

        SkipToStep(Step.LoadPlatform);
    }
}
