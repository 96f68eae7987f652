/// <summary>
/// One unsigned version per server data set; every field starts at 0 until assigned.
/// </summary>
public class ResVerInfo
{
    public uint sver;     // version of skill
    public uint rpcver;   // version of rpc
    public uint tilver;   // version of tile
    public uint mpver;    // version of map
    public uint npcver;
    public uint monver;
    public uint mitmver;
    public uint sklver;
    public uint itmver;
    public uint lver;     // level exp ver
    public uint meriver;  // merit
    public uint misver;
    public uint petver;
    public uint lvlver;   // carr lvl info
    public uint mktver;   // shop info
    public uint genver;   // level reward
    public ResVerInfo()
    {
    }
}
