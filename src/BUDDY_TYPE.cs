/// <summary>
/// 好友分组（c2s_get_buddy / c2s_get_buddy_ol / c2s_rmv_buddy 的 type，s2c_get_buddy_res 等的 type）：
/// 1 好友，2 仇人，3 黑名单（与 BuddyData.addBuddy 中 case 1/2/3 的分组一致）；
/// 4 是客户端的“申请成为好友”列表（becomeBuddy_list），只在本地查询用。
/// </summary>
public enum BUDDY_TYPE : uint
{
    BUDDY_TYPE_FRIEND = 1,
    BUDDY_TYPE_ENEMY = 2,
    BUDDY_TYPE_BLACKLIST = 3,
    BUDDY_TYPE_BECOMEBUDDY = 4,
}
