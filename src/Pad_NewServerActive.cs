/*
 * Shows the new-server activity pad at a main type and a sub type. SetCurrentType stores the pair
 * before opening, and ShowPad and setIndex then redraw. Only the page for currentType and the
 * toggle for currentSmallType are turned on; all others are turned off. Both types count from 1.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 开服活动（含首充、投资计划）：按大类（openType）与小类（smallType）打开对应的页
/// </summary>
public class Pad_NewServerActive : PadBase
{
    /// <summary>投资计划的一档</summary>
    public class InvestMent
    {
    }

    /// <summary>大类的页</summary>
    public GameObject[] typePages = new GameObject[0];
    /// <summary>小类的页签</summary>
    public UIToggle[] smallToggles = new UIToggle[0];

    public int currentType = 1;
    public int currentSmallType = 1;
    /// <summary>从聊天链接打开时带的参数</summary>
    public int currentUrlType;

    public void SetCurrentType(int openType, int smallType, int urlType)
    {
        currentType = openType;
        currentSmallType = smallType;
        currentUrlType = urlType;
    }

    /// <summary>选中第 index 个小类</summary>
    public void setIndex(int index)
    {
        currentSmallType = index;
        RefreshPage();
    }

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            RefreshPage();
        }
    }

    private void RefreshPage()
    {
        for (int i = 0; i < typePages.Length; i++)
        {
            // currentType 2 shows typePages[1]. A type of 0, or one past the end, hides every
            // page.
            NGUITools.SetActive(typePages[i], i == currentType - 1);
        }
        for (int i = 0; i < smallToggles.Length; i++)
        {
            if (smallToggles[i] != null)
            {
                // A sub type out of range leaves every toggle off.
                smallToggles[i].value = i == currentSmallType - 1;
            }
        }
    }
}
