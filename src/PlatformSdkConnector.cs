using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 平台 SDK 的桥（手机上由原生 SDK 实现）。这里没有平台 SDK：
/// 没有 SDK 登录（ParamLogin 为空，Login 交回游戏自己的账号登录界面），
/// 支付一律回答未支付。
/// </summary>
public class PlatformSdkConnector
{
    public const string PayResultUnpaid = "unpaid";

    /// <summary>SDK 登录返回的参数（json：uid、token、channelid…）；没有 SDK 登录时为空</summary>
    public string ParamLogin = string.Empty;

    /// <summary>最近一次支付请求的结果</summary>
    public string LastPayResult = string.Empty;

    /// <summary>支付结果回调（参数为结果）</summary>
    public Action<string> OnPayResult;

    /// <summary>最近一次上报的角色信息</summary>
    public string LastRoleInfo = string.Empty;

    /// <summary>
    /// 请求 SDK 登录：没有 SDK，登录不可用，交回游戏自己的账号登录（显示登录界面的账号表单），并回调取消
    /// </summary>
    public void Login(Action onSuccess, Action onCancel)
    {
        Debug.Log("PlatformSdkConnector: no platform SDK sign-in, using the game's account login");
        LoginPanel panel = LoginPanel.Instance;
        if (panel != null)
        {
            panel.sdklogin.SetActive(false);
            panel.bg.SetActive(true);
            panel.login.SetActive(true);
        }
        if (onCancel != null)
        {
            onCancel();
        }
    }

    /// <summary>
    /// 购买：没有支付渠道，回答未支付
    /// </summary>
    public void ExchangeGoods(string json)
    {
        Debug.Log("PlatformSdkConnector: ExchangeGoods " + json + " -> " + PayResultUnpaid);
        LastPayResult = PayResultUnpaid;
        if (OnPayResult != null)
        {
            OnPayResult(PayResultUnpaid);
        }
    }

    /// <summary>
    /// 上报角色信息给 SDK：只记录
    /// </summary>
    public void UpdateRoleInfo(string json)
    {
        LastRoleInfo = json ?? string.Empty;
        Debug.Log("PlatformSdkConnector: UpdateRoleInfo " + LastRoleInfo);
    }

    /// <summary>
    /// 注销 SDK 账号：清掉登录参数
    /// </summary>
    public void Logout()
    {
        ParamLogin = string.Empty;
    }
}
