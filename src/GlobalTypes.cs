/// <summary>
/// Value type with two unsigned fields and a name string, copied on assignment.
/// </summary>
public struct top
{
    public uint cid;
    public uint rnkv;
    public string name;
}

public enum trade_panel_type
{
    Apply = 0,
    Trade = 1,
    SeeTip = 2,
}
