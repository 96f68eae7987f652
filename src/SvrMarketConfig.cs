/*
 * Reads market entries by item id: bound-currency and honour prices, a copy of the whole bnd
 * section, and an item's market type.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 服务器商城配置（svr_market）
/// bnd 表：物品id -> {bndyb}（绑定元宝商城）；hexp 表：物品id -> {honer}（荣誉商城）
/// multitype 表：物品id -> 商城类型
/// </summary>
public class SvrMarketConfig : BaseConfig
{
    public Variant get_market_bnd_by_tpid(int tpid)
    {
        return Item("bnd", tpid);
    }

    public Variant get_market_hexp_by_tpid(int tpid)
    {
        return Item("hexp", tpid);
    }

    /// <summary>
    /// 绑定元宝商城的全部物品：整数键字典（IntKeys 为物品id，_dct 为对应配置）
    /// </summary>
    public Variant get_bndsell_items()
    {
        Variant ret = new Variant();
        ret.setToIntkeyDct();
        Variant sec = Section("bnd");
        // Entries are copied only from a uint-keyed bnd dictionary; a missing or differently
        // shaped section yields an empty dictionary.
        if (sec != null && sec.isuintdct)
        {
            foreach (KeyValuePair<int, Variant> kv in sec._uintdct)
            {
                ret[kv.Key] = kv.Value;
            }
        }
        return ret;
    }

    /// <summary>
    /// 物品所在商城类型，不在时为0
    /// </summary>
    public int IsMultiType(int tpid)
    {
        Variant v = Item("multitype", tpid);
        // Returns the type number, not a flag, and 0 when absent.
        return v == null ? 0 : v._int;
    }
}
