/// <summary>
/// 房间里其他玩家信息的缓存项（TeamData._plyInfo）：玩家信息与缓存到期的服务器时间（毫秒）
/// </summary>
public class PlayerInfoC
{
    /// <summary>缓存到期时间（NetSocket.Connection.cur_server_tm 的毫秒数）</summary>
    public long tm;
    public RoleInfo playerInfo;
}
