using NetSocket.Request;

/// <summary>
/// 好友消息中由 BuddyData 的普通方法处理的那些：删除好友/仇人/黑名单的结果（s2c_rmv_buddy_res，成功时 res 为 1，
/// 带被删者的分组与 cid；否则 res 为错误码）。构造时向 MessageDispatch 注册，由 GameDataManager 与 BuddyData 一同创建。
/// </summary>
public class BuddyMsgHandler
{
    public BuddyMsgHandler()
    {
        MessageDispatch.Dispatcher.Register<s2c_rmv_buddy_res>(OnRmvBuddyRes);
    }

    public void OnRmvBuddyRes(s2c_rmv_buddy_res msg)
    {
        if (msg.res == 1)
        {
            GameDataManager.buddyData.rmvBuddy(msg.cid, msg.type);
            return;
        }
        string err = SystemManager.database != null ? SystemManager.database.GetSystemErrorMsg(msg.res) : msg.res.ToString();
        UIToolTipManager.Instance.ShowPopTipMessage(err, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
    }
}
