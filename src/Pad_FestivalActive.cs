/*
 * Keeps the server's list of open festival activities and shows one tab per activity, with an
 * empty tip when there are none. The list is copied when it arrives, and the tabs are redrawn at
 * once only if the pad is showing.
 */
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 节日活动：开放中的活动列表（服务器告知），特惠礼包活动
/// </summary>
public class Pad_FestivalActive : TabPad
{
    /// <summary>特惠礼包活动的 id</summary>
    public uint ThlbActId;
    /// <summary>没有开放的活动时的提示</summary>
    public GameObject emptyTip;

    protected List<msg_app_act> openActs = new List<msg_app_act>();

    /// <summary>服务器告知开放中的活动</summary>
    public void SetFesOpenStatusValue(List<msg_app_act> acts)
    {
        // Copied so later changes to the caller's list do not change what is shown. A null list
        // becomes an empty one.
        openActs = acts != null ? new List<msg_app_act>(acts) : new List<msg_app_act>();
        if (IsShow())
        {
            RefreshFestival();
        }
    }

    public void RefreshFestival()
    {
        NGUITools.SetActive(emptyTip, openActs.Count == 0);
        for (int i = 0; i < tabs.Length; i++)
        {
            // Tab i shows only when there is an i-th open activity. With 2 activities and 4 tabs,
            // tabs 0 and 1 show and tabs 2 and 3 hide.
            NGUITools.SetActive(tabs[i] != null ? tabs[i].gameObject : null, i < openActs.Count);
        }
    }
}
