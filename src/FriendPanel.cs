using UnityEngine;

/// <summary>
/// 好友界面：好友、最近、黑名单等页；加好友/拉黑
/// </summary>
public class FriendPanel : TabPad
{
    public UIGrid friendGrid;

    /// <summary>好友数据变了：重新排列列表</summary>
    public void UpdatePanel()
    {
        if (friendGrid != null)
        {
            friendGrid.repositionNow = true;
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
