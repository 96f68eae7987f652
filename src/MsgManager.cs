/*
 * A singleton created on first use that handles a few requests after login. Requie_WorldCount
 * sends a line-info request. Requie_ServerVer downloads the server's version number, compares it
 * with the one saved under persistentDataPath, and offers to go back to updating when the server's
 * is higher. The class also holds one refresh callback, run once when remote player info arrives.
 */
using System;
using System.Collections;
using UnityEngine;
using NetSocket.Request;

/// <summary>
/// 登录后的杂项请求：各分线（世界）的人数、服务器资源版本检查；以及远程玩家信息返回后的界面刷新回调
/// </summary>
public class MsgManager
{
    private static MsgManager _instance;
    public static MsgManager instance
    {
        get
        {
            if (_instance == null)
            {
                // Created on first access to instance.
                _instance = new MsgManager();
            }
            return _instance;
        }
    }

    private Action funRefresh;

    /// <summary>请求各分线的人数</summary>
    public void Requie_WorldCount()
    {
        NetworkManager.ClientHandle.Send(new c2s_get_line_info());
    }

    /// <summary>
    /// 检查资源服务器上的资源版本：比本地新时提示玩家回到更新
    /// </summary>
    public void Requie_ServerVer()
    {
        // The check is skipped when there is no SystemManager to run the coroutine or no asset
        // host is set.
        if (SystemManager.instance != null && !string.IsNullOrEmpty(GameData.AssetIp))
        {
            SystemManager.instance.StartCoroutine(CheckServerVer());
        }
    }

    private IEnumerator CheckServerVer()
    {
        string dir = AssetBundles.AssetBundleManagerNew.AssetBundleDir;
        // The random query number makes each URL different, so a cache does not return an old
        // version file.
        WWW www = new WWW("http://" + GameData.AssetIp + dir + UpManager.VersionNumberFileName + "?" + UnityEngine.Random.Range(1, 100000));
        yield return www;
        // Any download error ends the check without a message.
        if (www.error != null)
        {
            www.Dispose();
            yield break;
        }
        int server;
        // Text that does not parse leaves 0, and a missing local file also leaves local at 0. For
        // example, server "12" with no local file shows the prompt.
        int.TryParse(www.text.Trim(), out server);
        www.Dispose();
        int local = 0;
        string path = Application.persistentDataPath + dir + UpManager.VersionNumberFileName;
        if (System.IO.File.Exists(path))
        {
            int.TryParse(System.IO.File.ReadAllText(path).Trim(), out local);
        }
        if (server > local && UIToolTipManager.Instance != null)
        {
            UIToolTipManager.Instance.ShowDialogTip("伺服器資源已更新，請更新後再進入遊戲", delegate()
            {
                // Confirming runs OnClickChangeRole with "UpdateStep".
                SystemManager.instance.StartCoroutine(SystemManager.instance.OnClickChangeRole("UpdateStep"));
            }, null, true, "確 定", "取 消");
        }
    }

    /// <summary>设置远程玩家信息返回后要执行的刷新</summary>
    public void SetFunRefresh(Action fun)
    {
        // Replaces any pending callback; only one is kept.
        funRefresh = fun;
    }

    /// <summary>远程玩家信息返回了：执行一次刷新</summary>
    public void RunFunRefresh()
    {
        // The field is cleared before the call, so each callback runs at most once and may
        // register a new one.
        Action f = funRefresh;
        funRefresh = null;
        if (f != null)
        {
            f();
        }
    }
}
