/// <summary>
/// 按地图id取到的一张地图的信息（只经由热修复桥传递）
/// </summary>
public class mapInfo
{
}
