/*
 * Level end panel: on show it turns on the win or the lose root according to isdead and hides the
 * add-friend buttons of players already in buddy list 1. Exit hides the panel and asks the level
 * data to leave the level. UpdateFriendMsg lets callers refresh the buttons when the friend list
 * changes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 副本结束：胜负、退出副本；同副本的玩家可以加好友
/// </summary>
public class CopyEndPanel : PadBase
{
    /// <summary>是否是死亡结束</summary>
    public bool isdead;
    public GameObject winRoot;
    public GameObject loseRoot;
    /// <summary>同副本玩家的加好友按钮，按钮名为玩家 cid</summary>
    public GameObject[] addFriendBtns = new GameObject[0];

    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // isdead must be set before ShowPad(true), because it is only read at show time.
            NGUITools.SetActive(winRoot, !isdead);
            NGUITools.SetActive(loseRoot, isdead);
            SetButtonState();
        }
    }

    /// <summary>退出副本</summary>
    public void OnClickExit()
    {
        ShowPad(false);
        GameDataManager.levelData.leave_lvl();
    }

    /// <summary>好友列表变了：更新加好友按钮</summary>
    public void UpdateFriendMsg()
    {
        SetButtonState();
    }

    /// <summary>已经是好友的玩家不再显示加好友</summary>
    public void SetButtonState()
    {
        for (int i = 0; i < addFriendBtns.Length; i++)
        {
            uint cid;
            // A null button or one whose name is not a uint is left unchanged.
            if (addFriendBtns[i] != null && uint.TryParse(addFriendBtns[i].name, out cid))
            {
                NGUITools.SetActive(addFriendBtns[i], !GameDataManager.buddyData.isBuddyInList(1, cid));
            }
        }
    }
}
