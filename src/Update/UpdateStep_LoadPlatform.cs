/*
 * Stops the update when the config asks for a newer install package, showing a dialog that opens
 * apkUrl; otherwise it skips to CheckVersionNumber.
 */
using UnityEngine;

/// <summary>
/// 第二步：配置要求的安装包比当前发布版本新时，需要先下载新安装包；否则继续检查资源版本
/// </summary>
public class UpdateStep_LoadPlatform : UpdateStep_Base
{
    private static string apkUrl = string.Empty;

    public static void SetApkUrl(string url)
    {
        apkUrl = url ?? string.Empty;
    }

    public override Step CurStep
    {
        get { return Step.LoadPlatform; }
    }

    public override void Operation(string gameConfigPath, string assetIp)
    {
        SetCurStep(Step.LoadPlatform);
        if (UpdateStep_GetIp.ApkVersion > stepInfor.ReleaseVersion)
        {
            // The return below leaves the flow at this step, so only the dialog's download button
            // acts, and an empty URL makes that button do nothing.
            string url = apkUrl;
            UpdateManager.Instance.ShowConfirm("版本更新", "發現新版本的安裝包，請下載安裝後再進入遊戲。", "下載", () =>
            {
                if (!string.IsNullOrEmpty(url))
                {
                    Application.OpenURL(url);
                }
            }, "need apk version " + UpdateStep_GetIp.ApkVersion + " have " + stepInfor.ReleaseVersion);
            return;
        }
        SkipToStep(Step.CheckVersionNumber);
    }
}
