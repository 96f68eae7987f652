/*
 * Friend list panel: enabling it asks the server for friends, and UpdatePanel redraws one row per
 * friend from the locally held buddy data. changeFriendType forwards add or remove requests.
 */
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;

/// <summary>
/// 好友界面：打开时向服务器取好友列表，回复（及其在线状态）到了每个好友一行（名字、等级、在线与否）；加好友/拉黑
/// </summary>
public class FriendPanel : TabPad
{
    public UIGrid friendGrid;
    /// <summary>好友一行的模板：子节点 name、level、state 为标签</summary>
    public GameObject friendItem;

    protected override void OnEnable()
    {
        base.OnEnable();
        GameDataManager.buddyData.c2sGetBuddy((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND);
    }

    /// <summary>好友数据变了：重新列出好友</summary>
    public void UpdatePanel()
    {
        if (friendGrid == null || !gameObject.activeInHierarchy)
        {
            return;
        }
        List<msg_buddy> buddies = GameDataManager.buddyData.getBuddyList((uint)BUDDY_TYPE.BUDDY_TYPE_FRIEND);
        if (buddies == null)
        {
            buddies = new List<msg_buddy>();
        }
        // Fill gives one row per friend, and rows index into buddies by the same i, so the row
        // count must match buddies.Count; an empty list gives no rows.
        List<Transform> rows = UIRows.Fill<Transform>(friendGrid.transform, friendItem, buddies.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].Find("name").GetComponent<UILabel>().text = buddies[i].name;
            rows[i].Find("level").GetComponent<UILabel>().text = "Lv." + buddies[i].lvl;
            // Only online == 1 counts as online; the bracketed hex codes are NGUI color tags.
            rows[i].Find("state").GetComponent<UILabel>().text = buddies[i].online == 1 ? "[00ff00]在線[-]" : "[959595]離線[-]";
        }
    }

    /// <summary>操作 op 为 3 时把 cid 加进 type 类（1 好友，3 黑名单），否则从 type 类移除</summary>
    public void changeFriendType(uint op, uint type, uint cid)
    {
        if (op == 3)
        {
            GameDataManager.buddyData.add_buddy(cid, type);
        }
        else
        {
            GameDataManager.buddyData.rmv_buddy(cid, type);
        }
    }
}
