/*
 * Describes one slot's contents in bags, warehouses or shops. BagItemInfo is a flat copy of the
 * server fields plus the config quality, and BagItem pairs it with the full server data and the
 * config entry. Create sets the kind first. One Init overload then fills info and data from a
 * template id, an ItemInfo, an EquipInfo or a BaseItemInfo, and each overload ends in _loadTemp.
 * _loadTemp looks up the item or skill config and copies conf.qual into info. The name and icon
 * accessors read info and the loaded config, and they return empty strings until Init has run.
 */
using System;
using Cross;

/// <summary>
/// 格子里放的东西：物品，或技能（技能图标也用物品格子显示）
/// </summary>
public enum BagItemType
{
    Generic,    //物品（按物品模板id）
    Skill,      //技能（按技能id）
}

/// <summary>
/// 物品所在的位置
/// </summary>
public enum PositionType
{
    None,       //不在自己的包裹里（商店、拍卖、展示）
    WareHouse,  //仓库
    TempWare,   //临时仓库
}

/// <summary>
/// 格子物品的数据：服务器给的物品数据（id、模板id、数量、绑定、到期……）加上配置里的品质
/// </summary>
public class BagItemInfo
{
    public uint id;         //物品id（服务器上唯一），只按模板显示的物品为0
    public uint tpid;       //模板id（技能时为技能id）
    /// <summary>
    /// Defaults to 1, and each Init overload that copies a server count turns a count of 0 into 1.
    /// </summary>
    public uint cnt = 1;
    public bool bnd;
    public uint expire;     //到期时间，0为不到期
    public uint flvl;       //强化等级
    public uint qual;       //品质（配置 conf.qual）
    public uint avatar_expire;
}

/// <summary>
/// 包裹、仓库、商店等格子里的一个物品：数据（info）与它的配置（baseItemTemp = svr_item 里的 {tp, conf}）
/// </summary>
public class BagItem
{
    public BagItemType type;
    public BagItemInfo info;
    /// <summary>物品配置：{tp, conf:{id,qual,yb,cdtm,...}}；技能时为技能配置</summary>
    public Variant baseItemTemp;
    public PositionType posType = PositionType.None;
    /// <summary>物品数据（服务器给的完整数据：装备的强化、宝石等；只按模板显示时只有模板id与数量）</summary>
    public ItemInfo data;

    public static BagItem Create(BagItemType type)
    {
        BagItem item = new BagItem();
        item.type = type;
        return item;
    }

    /// <summary>按模板id（技能时按技能id）初始化，数量为1</summary>
    public void Init(uint tpid)
    {
        info = new BagItemInfo();
        info.tpid = tpid;
        data = new ItemInfo();
        data.tpid = tpid;
        data.cnt = 1;
        _loadTemp();
    }

    /// <summary>按服务器的物品数据初始化</summary>
    public void Init(ItemInfo item)
    {
        info = new BagItemInfo();
        // A null item still gets an empty ItemInfo, so data is never null after Init; info then
        // keeps its defaults, with tpid 0.
        data = item ?? new ItemInfo();
        if (item != null)
        {
            info.id = item.id;
            info.tpid = item.tpid;
            info.cnt = item.cnt > 0 ? item.cnt : 1;
            info.bnd = item.bnd;
            info.expire = item.expire;
            info.flvl = item.flvl;
        }
        _loadTemp();
    }

    /// <summary>按服务器的装备数据初始化（多了外观到期时间）</summary>
    public void Init(EquipInfo eqp)
    {
        info = new BagItemInfo();
        // Storing the EquipInfo itself keeps data an EquipInfo, which BagPacks.Equip relies on
        // when it casts data back.
        data = eqp ?? new EquipInfo();
        if (eqp != null)
        {
            info.id = eqp.id;
            info.tpid = eqp.tpid;
            info.cnt = eqp.cnt > 0 ? eqp.cnt : 1;
            info.bnd = eqp.bnd;
            info.expire = eqp.expire;
            info.flvl = eqp.flvl;
            info.avatar_expire = eqp.avatar_expire;
        }
        _loadTemp();
    }

    /// <summary>按可堆叠物品的基本数据初始化</summary>
    public void Init(BaseItemInfo item)
    {
        info = new BagItemInfo();
        // BaseItemInfo carries no equipment fields, so a fresh ItemInfo is built. It is filled
        // from info after the count is normalised, which keeps data.cnt equal to info.cnt.
        data = new ItemInfo();
        if (item != null)
        {
            info.id = item.id;
            info.tpid = item.tpid;
            info.cnt = item.cnt > 0 ? item.cnt : 1;
            info.bnd = item.bnd;
            info.expire = item.expire;
        }
        data.id = info.id;
        data.tpid = info.tpid;
        data.cnt = info.cnt;
        data.bnd = info.bnd;
        data.expire = info.expire;
        _loadTemp();
    }

    private void _loadTemp()
    {
        if (type == BagItemType.Skill)
        {
            baseItemTemp = LoadConfigManager.svrSkillConfig.get_skill_conf((int)info.tpid);
        }
        else
        {
            baseItemTemp = LoadConfigManager.svrItemConfig.get_item_conf(info.tpid);
        }
        if (baseItemTemp == null)
        {
            // An unknown id gives an empty Variant, so later lookups find no conf instead of
            // hitting a null reference.
            baseItemTemp = new Variant();
        }
        // Quality is read only for generic items, so info.qual stays 0 for skills.
        if (type == BagItemType.Generic && baseItemTemp.ContainsKey("conf") && baseItemTemp["conf"].ContainsKey("qual"))
        {
            info.qual = baseItemTemp["conf"]["qual"]._uint;
        }
    }

    /// <summary>名字（语言包：物品 itemname、技能 skillName）</summary>
    public string itemName
    {
        get
        {
            if (info == null || SystemManager.database == null)
            {
                return string.Empty;
            }
            // Skills and items use different language tables, both keyed by the id as text.
            return SystemManager.database.GetLanguagePark(type == BagItemType.Skill ? "skillName" : "itemname", info.tpid.ToString());
        }
    }

    /// <summary>配置 conf 里的一项，没有时为空值（数值为0）</summary>
    public Variant GetBaseItemTempValue(string key)
    {
        if (baseItemTemp != null && baseItemTemp.ContainsKey("conf") && baseItemTemp["conf"].ContainsKey(key))
        {
            return baseItemTemp["conf"][key];
        }
        // Returns an empty Variant instead of null, so callers can read _str or _uint directly.
        return new Variant();
    }

    /// <summary>物品图标名：配置 conf.icon，没有时为模板id；技能为技能图标</summary>
    public string iconName
    {
        get
        {
            if (info == null)
            {
                return string.Empty;
            }
            if (type == BagItemType.Skill)
            {
                return LoadConfigManager.svrSkillConfig.GetSkillIconName((int)info.tpid);
            }
            Variant icon = GetBaseItemTempValue("icon");
            // Falls back to the template id. For example, an item with tpid 1001 and no icon uses
            // the icon name "1001".
            return string.IsNullOrEmpty(icon._str) ? info.tpid.ToString() : icon._str;
        }
    }
}
