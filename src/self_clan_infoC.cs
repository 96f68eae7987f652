/// <summary>
/// 本人在军团中的信息（ClanData.GetSelfInfo）：职位、历史贡献、当天已捐的金币和元宝、领取工资的时间
/// </summary>
public class self_clan_infoC
{
    public uint clanid;
    /// <summary>职位（ClanData.NORMAL … LEADER）</summary>
    public uint clanc;
    /// <summary>历史贡献</summary>
    public uint clana;
    /// <summary>当天已捐金币</summary>
    public uint cur_clanagld;
    /// <summary>当天已捐元宝</summary>
    public uint cur_clanayb;
    /// <summary>上次领取每日工资的时间（秒）</summary>
    public uint suplyfetch;
}
