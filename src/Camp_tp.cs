/// <summary>
/// 阵营选择：1 正、2 邪，3 为随机（由客户端随机出 1 或 2，并告诉服务器是随机选的）
/// </summary>
public enum Camp_tp
{
    ct_random = 3,
}
