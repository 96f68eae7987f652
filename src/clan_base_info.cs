/// <summary>
/// 本人所在军团的基本信息（ClanData.getBaseInfo / GetClanBaseInfo）：
/// 创建时来自 s2c_create_clan_res，之后由 s2c_clan_info_change、成员列表和成员进出更新
/// </summary>
public class clan_base_info
{
    public uint id;
    public uint lvl;
    public uint yb;
    public uint gold;
    public uint clan_pt;
    /// <summary>团长 cid</summary>
    public uint pcid;
    /// <summary>成员数</summary>
    public uint plycnt;
    public uint rankidx;
    public uint combpt;
    public uint depd;
    public uint camp;
    /// <summary>团长名字</summary>
    public string name;
    /// <summary>军团名字</summary>
    public string clname;
    public string slogen;
    public string board;
    /// <summary>1 可直接加入，其它须团长批准</summary>
    public uint direct_join = 2;
}
