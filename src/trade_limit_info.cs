/*
 * The items dictionary starts empty, so callers can add to it at once without a null check.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家交易中一方放上来的东西：物品（物品id → 物品）、铜钱，以及是否已锁定（锁定后不能再改）
/// </summary>
public class trade_limit_info
{
    public uint cid;
    public Dictionary<uint, EquipInfo> items = new Dictionary<uint, EquipInfo>();
    public uint gold;
    public bool locked;
}
