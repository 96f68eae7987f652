using NetSocket;
using NetSocket.Request;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天信息记录缓存起来
/// </summary>
public class RemberMessage
{
    /// <summary>
    /// 0.普通聊天,1.超链接聊天
    /// </summary>
    public UInt32 type;
    /// <summary>
    /// Text of the cached entry; null until assigned, like data.
    /// </summary>
    public string msg;
    public UInt32 cid;
    /// <summary>
    /// 是否超链接对象还为个人
    /// </summary>
    public bool withtid;
    /// <summary>
    /// 该次聊天显示的那个窗口
    /// </summary>
    public uint backshowtp;
    /// <summary>
    /// 来自于充值奖励的goodsid跳转
    /// </summary>
    public c2s_chat_msg data;
}
