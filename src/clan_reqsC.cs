/// <summary>
/// 一条入团申请（s2c_join_clan_req 推给团长等，applyListprefab 显示，ClanData.remove_clan_req 移除）
/// </summary>
public class clan_reqsC
{
    public uint cid;
    public uint carr;
    public uint carrlvl;
    public uint sex;
    public uint lvl;
    public string name;
    public uint camp;
    public uint tm;
}
