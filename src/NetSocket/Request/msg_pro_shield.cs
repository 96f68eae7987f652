/// <summary>主角的护盾（结界）：当前的线、线内等级与积累的点数。线格式：line uint(8) line_lvl uint(16) pt uint(32)</summary>
public class msg_pro_shield
{
    public uint line;
    public uint line_lvl;
    public uint pt;
}
