/*
 * Reads item entries by template id and the equipment slot stored at conf.pos.
 */
using System;
using Cross;

/// <summary>
/// 服务器物品配置（svr_item）
/// item 表：物品id -> {tp, conf:{id,pos,qual,type,yb,cdtm,attchk,...}}
/// </summary>
public class SvrItemConfig : BaseConfig
{
    public Variant get_item_conf(long tpid)
    {
        return Item("item", tpid);
    }

    /// <summary>
    /// 装备的部位，不是装备时为0
    /// </summary>
    public int getEqpPosByTpid(long tpid)
    {
        Variant item = get_item_conf(tpid);
        // An absent entry, conf or pos all give 0, the same value used for non-equipment.
        if (item == null || !item.ContainsKey("conf") || !item["conf"].ContainsKey("pos"))
        {
            return 0;
        }
        return item["conf"]["pos"]._int;
    }
}
