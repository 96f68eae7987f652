/// <summary>
/// 邀请入队面板（UIToolInvitePanel：附近玩家、在线好友、同帮成员）的一项。
/// 与队伍面板的附近玩家项相同：名字、职业、等级，已在队伍中的显示灰色按钮，否则可点邀请（inviteJoinTeam）。
/// </summary>
public class inviteItem : nearplayerrefab
{
}
