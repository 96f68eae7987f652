/*
 * Keeps a static list of recent chat messages and shows them filtered by the selected channel tab.
 * OnChatMsg appends each incoming message, drops the oldest past MaxMsgs, and redraws if the chat
 * panel is showing; opening the panel or switching tabs also redraws. Each redraw destroys all
 * line objects and clones the template once for each matching message. Sending takes the channel
 * from the current tab, and a leading slash sends the text as a private message.
 */
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 聊天界面：频道页签、私聊对象、输入框；服务器推来的聊天行（s2c_chat_msg）记在最近列表里，打开时按页签的频道逐行显示
/// </summary>
public class ChatRoom : PadBase
{
    /// <summary>频道页签（世界、帮会、队伍、场景、私聊…）</summary>
    public UIToggle[] radios = new UIToggle[0];
    public UIInput UIInputText;
    public UILabel privateTargetLabel;
    /// <summary>聊天行的排列与一行的模板（template_main_chat）</summary>
    public UIGrid lineGrid;
    public GameObject lineTemplate;

    /// <summary>
    /// Index into both radios and radioTps; it is clamped to radioTps' range wherever it is used.
    /// </summary>
    public int currentRadio;
    /// <summary>私聊过的人（最近的在前）</summary>
    public List<string> privateChats = new List<string>();

    /// <summary>各页签的频道（s2c_chat_msg.tp）：综合（0，全部）、世界、帮会、队伍、场景、私聊</summary>
    public static readonly uint[] radioTps = { 0, 1, 2, 8, 4, 7 };
    public const uint WorldTp = 1;
    public const uint PrivateTp = 7;
    /// <summary>
    /// When a 51st message arrives, the oldest one is removed.
    /// </summary>
    public const int MaxMsgs = 50;

    /// <summary>最近的聊天行（最早的在前），聊天界面没打开时也记着</summary>
    public static readonly List<s2c_chat_msg> recentMsgs = new List<s2c_chat_msg>();

    /// <summary>收到一行聊天：记下（超出 MaxMsgs 去掉最早的），界面开着就重新显示</summary>
    public static void OnChatMsg(s2c_chat_msg msg)
    {
        // Messages are stored even while the panel is closed, so opening it shows them.
        recentMsgs.Add(msg);
        if (recentMsgs.Count > MaxMsgs)
        {
            recentMsgs.RemoveAt(0);
        }
        ChatRoom room = GUIManager.chattingroomPanel;
        if (room != null && room.IsShow())
        {
            room.ShowLines();
        }
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            ShowLines();
        }
    }

    /// <summary>
    /// type is used as the tab index, and setClickRadio also redraws.
    /// </summary>
    public override void ShowPad(bool isShow, int type)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            setClickRadio(type);
        }
    }

    /// <summary>选中第 index 个频道</summary>
    public void setClickRadio(int index)
    {
        // currentRadio is set first, so if a toggle change calls OnClickRadio, its index check
        // skips a second redraw.
        currentRadio = index;
        for (int i = 0; i < radios.Length; i++)
        {
            if (radios[i] != null)
            {
                radios[i].value = i == index;
            }
        }
        ShowLines();
    }

    /// <summary>页签的 onChange：选中的页签成为当前频道</summary>
    public void OnClickRadio()
    {
        int index = System.Array.IndexOf(radios, UIToggle.current);
        // Ignores toggles that turn off and reselection of the current tab.
        if (index >= 0 && UIToggle.current.value && index != currentRadio)
        {
            currentRadio = index;
            ShowLines();
        }
    }

    /// <summary>当前频道的聊天行，每行由 template_main_chat 显示（行里的 [url=…] 由 UrlTrigger 响应）</summary>
    public void ShowLines()
    {
        if (lineGrid == null || lineTemplate == null)
        {
            return;
        }
        lineGrid.transform.DestroyChildren();
        // tp 0 is the combined tab and matches every message.
        uint tp = radioTps[Mathf.Clamp(currentRadio, 0, radioTps.Length - 1)];
        int n = 0;
        for (int i = 0; i < recentMsgs.Count; i++)
        {
            s2c_chat_msg msg = recentMsgs[i];
            if (tp != 0 && msg.tp != tp)
            {
                continue;
            }
            GameObject line = NGUITools.AddChild(lineGrid.gameObject, lineTemplate);
            line.name = "line" + n++;
            line.SetActive(true);
            line.GetComponent<template_main_chat>().UpdateMsg(msg);
        }
        // The grid lays out the new lines on its next update.
        lineGrid.repositionNow = true;
    }

    /// <summary>发送：输入框的文字按当前频道发出（/名字 开头为私聊，综合页签发到世界），空的不发</summary>
    public void OnClickSend()
    {
        string text = UIInputText.value;
        // Whitespace-only input is not sent and stays in the box.
        if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
        {
            return;
        }
        c2s_chat_msg req = new c2s_chat_msg();
        uint tp = radioTps[Mathf.Clamp(currentRadio, 0, radioTps.Length - 1)];
        // A leading slash overrides the tab, and the combined tab sends to world. For example, tab
        // 2 sends tp 2, and "/name hi" sends tp 7.
        req.tp = text.StartsWith("/") ? PrivateTp : (tp == 0 ? WorldTp : tp);
        req.msg = text;
        NetworkManager.ClientHandle.Send(req);
        UIInputText.value = string.Empty;
    }

    /// <summary>和 name 私聊：记下对象，输入框以 /名字 开头</summary>
    public void AddPrivateChat(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        // Removing first keeps each name once, moved to the front.
        privateChats.Remove(name);
        privateChats.Insert(0, name);
        if (privateTargetLabel != null)
        {
            privateTargetLabel.text = name;
        }
        if (UIInputText != null)
        {
            UIInputText.value = "/" + name + " ";
        }
    }
}
