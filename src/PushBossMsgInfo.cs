/// <summary>
/// 一条 BOSS 复活推送：主键、标题、类型（3 为 BOSS 复活）、内容、复活的时刻（DateTime.ToFileTime）
/// </summary>
public class PushBossMsgInfo
{
    public int id;
    public string title;
    public int type;
    public string content;
    public long deletaseconds;
}
