using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 聊天界面：频道页签、私聊对象、输入框
/// </summary>
public class ChatRoom : PadBase
{
    /// <summary>频道页签（世界、帮会、队伍、场景、私聊…）</summary>
    public UIToggle[] radios = new UIToggle[0];
    public UIInput UIInputText;
    public UILabel privateTargetLabel;

    public int currentRadio;
    /// <summary>私聊过的人（最近的在前）</summary>
    public List<string> privateChats = new List<string>();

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
        currentRadio = index;
        for (int i = 0; i < radios.Length; i++)
        {
            if (radios[i] != null)
            {
                radios[i].value = i == index;
            }
        }
    }

    /// <summary>和 name 私聊：记下对象，输入框以 /名字 开头</summary>
    public void AddPrivateChat(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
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
