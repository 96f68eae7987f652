/// <summary>
/// 添加好友请求的类型（c2s_add_buddy.type，s2c_add_buddy_res.type）：
/// 1~3 加入好友/仇人/黑名单分组（同 BUDDY_TYPE），RECOMMEND 为请求推荐好友（回复的 plys 为推荐列表）。
/// </summary>
public enum APPLYBUDDY_TYPE : uint
{
    APPLYBUDDY_TYPE_FRIEND = 1,
    APPLYBUDDY_TYPE_ENEMY = 2,
    APPLYBUDDY_TYPE_BLACKLIST = 3,
    APPLYBUDDY_TYPE_RECOMMEND = 4,
}
