/*
 * Defines item table rows as an abstract base of column-tagged fields plus three subclasses that
 * differ in isEquipent. Only the equipment subclass adds further columns: stats, requirements,
 * evolution, excellent and extend attributes, and repair data. CheckItemClassifyType matches the
 * item's Generalities text against a static map of five classify types. That map is filled on
 * first use and shared by every instance of every subclass. forbidTrading turns the raw
 * _forbidTrading number into a flag. IsMoneyItem checks an item id against a fixed range without
 * needing an instance.
 */
using System;
using System.Collections.Generic;

[Serializable]
public abstract class BaseItemTemplate
{
	/// <summary>
	/// CheckItemClassifyType reads this text against the five mapped values; which classify types
	/// fit an item depends only on this field.
	/// </summary>
	[ColumnMappingAttribute("总类")] 
	public string Generalities;
	
	[ColumnMappingAttribute("道具名称", "名称")] 
	public string name;
	
	[ColumnMappingAttribute("物品ID", "元素ID")] 
	public int id;
	
	[ColumnMappingAttribute("模型ID")] 
	public int modelId;
	
	[ColumnMappingAttribute("icon id", "icon ID")] 
	public string IconName;
	
	[ColumnMappingAttribute("特性类型1")] 
	public int specialityType1;
	
	[ColumnMappingAttribute("特性类型1值")] 
	public int specialityValue1;
	
	[ColumnMappingAttribute("限制职业类别1")] 
	public int UseableClassifyType1;
	
	[ColumnMappingAttribute("限制职业类别2")] 
	public int UseableClassifyType2;
	
	[ColumnMappingAttribute("限制等级")] 
	public int ItemUseNeedLevel;
	
	[ColumnMappingAttribute("存在时间","绝对存在时间")] 
	public int ExistenceTime;
	
	/// <summary>
	/// The base's only bool column and the only tag here that sets ImportParam.
	/// </summary>
	[ColumnMappingAttribute("是否堆叠", ImportParam = 1)] 
	public bool foldable;
	
	[ColumnMappingAttribute("堆叠上限")] 
	public int lays;
	
	[ColumnMappingAttribute("背包使用触发脚本")] 
	public string sItemUsed;
	
	[ColumnMappingAttribute("装备说明","物品描述")] 
	public string note;
	
	[ColumnMappingAttribute("拾取音效ID")] 
	public int SoundId;
	
	[ColumnMappingAttribute("商店卖出价格")] 
	public int npcSellPrice;
	
	[ColumnMappingAttribute("商店收购价格")] 
	public int npcBuyPrice;
	
	[ColumnMappingAttribute("ICON_ID2")] 
	public string equipIconName;
	
	[ColumnMappingAttribute("贴图ID")] 
	public string textureName;
	
	[ColumnMappingAttribute("类别", "道具类型", "局部")] 
	public string type;
	
	[ColumnMappingAttribute("对应技能ID", "默认技能id", "装备对应默认技能ID")] 
	public int skillId;
	
	[ColumnMappingAttribute("装备对应受击技能ID")] 
	public int hittedSkillId;
	
	/// <summary>
	/// The raw number behind forbidTrading: 0 means tradable, and any other value forbids trading.
	/// </summary>
	[ColumnMappingAttribute("不可交易","不可卖给npc")] 
	public int _forbidTrading;
	
	[ColumnMappingAttribute("制造替代金币单价")] 
	public int InsteadGoldPrice;
	
	[ColumnMappingAttribute("公共描述")] 
	public string tip;
	
	[ColumnMappingAttribute("卖出数量")] 
	public int sellCount;
	
	[ColumnMappingAttribute("不可销毁")] 
	public int IsCanNotDestroy;
	
	[ColumnMappingAttribute("市场子目录ID1")] 
	public int fairSubItemID1;
	
	[ColumnMappingAttribute("市场子目录ID2")] 
	public int fairSubItemID2;
	
	[ColumnMappingAttribute("市场子目录ID3")] 
	public int fairSubItemID3;
	
	[ColumnMappingAttribute("是否稀缺道具")] 
	public int isRareItem;
	
	/// <summary>
	/// Has no column tag, unlike the fields around it, so it keeps its default 0 unless code
	/// assigns it.
	/// </summary>
	public int isGuide;
	//--------- 物品来源---------
	//来源类型
	[ColumnMappingAttribute("物品来源类型1")]
    public int sourceType1;

    /// <summary>
    /// Source columns come as twelve numbered type and id pairs, 1 to 6 here and 7 to 12 further
    /// down, each with a matching sourceIconId column.
    /// </summary>
    [ColumnMappingAttribute("来源类型1ID")]
    public int sourceId1;

    [ColumnMappingAttribute("物品来源类型2")]
    public int sourceType2;

    [ColumnMappingAttribute("来源类型2ID")]
    public int sourceId2;
    
    [ColumnMappingAttribute("物品来源类型3")]
    public int sourceType3;

    [ColumnMappingAttribute("来源类型3ID")]
    public int sourceId3;

    [ColumnMappingAttribute("物品来源类型4")]
    public int sourceType4;

    [ColumnMappingAttribute("来源类型4ID")]
    public int sourceId4;

    [ColumnMappingAttribute("物品来源类型5")]
    public int sourceType5;

    [ColumnMappingAttribute("来源类型5ID")]
    public int sourceId5;

    [ColumnMappingAttribute("物品来源类型6")]
    public int sourceType6;

    [ColumnMappingAttribute("来源类型6ID")]
    public int sourceId6;

    //来源图标
    [ColumnMappingAttribute("来源图标ID1")]
    public string sourceIconId1;

    [ColumnMappingAttribute("来源图标ID2")]
    public string sourceIconId2;

    [ColumnMappingAttribute("来源图标ID3")]
    public string sourceIconId3;

    [ColumnMappingAttribute("来源图标ID4")]
    public string sourceIconId4;

    [ColumnMappingAttribute("来源图标ID5")]
    public string sourceIconId5;

    [ColumnMappingAttribute("来源图标ID6")]
    public string sourceIconId6;


    //扩张 物品来源-来源类型
    [ColumnMappingAttribute("物品来源类型7")]
    public int sourceType7;

    [ColumnMappingAttribute("来源类型7ID")]
    public int sourceId7;

    [ColumnMappingAttribute("物品来源类型8")]
    public int sourceType8;

    [ColumnMappingAttribute("来源类型8ID")]
    public int sourceId8;

    [ColumnMappingAttribute("物品来源类型9")]
    public int sourceType9;

    [ColumnMappingAttribute("来源类型9ID")]
    public int sourceId9;

    [ColumnMappingAttribute("物品来源类型10")]
    public int sourceType10;

    [ColumnMappingAttribute("来源类型10ID")]
    public int sourceId10;

    [ColumnMappingAttribute("物品来源类型11")]
    public int sourceType11;

    [ColumnMappingAttribute("来源类型11ID")]
    public int sourceId11;

    [ColumnMappingAttribute("物品来源类型12")]
    public int sourceType12;

    [ColumnMappingAttribute("来源类型12ID")]
    public int sourceId12;

    //扩张 物品来源-来源图标
    [ColumnMappingAttribute("来源图标ID7")]
    public string sourceIconId7;

    [ColumnMappingAttribute("来源图标ID8")]
    public string sourceIconId8;

    [ColumnMappingAttribute("来源图标ID9")]
    public string sourceIconId9;

    [ColumnMappingAttribute("来源图标ID10")]
    public string sourceIconId10;

    [ColumnMappingAttribute("来源图标ID11")]
    public string sourceIconId11;

    [ColumnMappingAttribute("来源图标ID12")]
    public string sourceIconId12;

    /// <summary>
    /// 物品展示界面ID
    /// </summary>
    [ColumnMappingAttribute("物品展示界面ID")]
    public string tipTypeId;

    /// <summary>
    /// EquipmentTemplate answers true; GenericItemTemplate and SpecialItemTemplate answer false.
    /// </summary>
    public abstract bool isEquipent { get; }
    /// <summary>
    /// Static, so one map serves every template. It maps the five concrete classify types to the
    /// Generalities text each one matches; None, All and Others are absent from it.
    /// </summary>
    private static Dictionary<eBagItemClassifyType, string> totalTypeDic = new Dictionary<eBagItemClassifyType, string>();

    /// <summary>
    /// Returns true when any requested type fits. All always fits. A mapped type fits when
    /// Generalities equals its text, and Others fits when Generalities equals none of the mapped
    /// texts. For example, Equip plus Others with a Generalities value outside the map fails the
    /// first loop and passes the second.
    /// </summary>
    public bool CheckItemClassifyType(params eBagItemClassifyType[] classifyTypes)
    {
        // Filled on the first call only; afterwards the Count check skips the five Adds, which
        // would throw on duplicate keys.
        if (totalTypeDic.Count == 0)
        {
            totalTypeDic.Add(eBagItemClassifyType.Equip, "装备");
            totalTypeDic.Add(eBagItemClassifyType.Material, "合成材料");
            totalTypeDic.Add(eBagItemClassifyType.Medicine, "药品");
            totalTypeDic.Add(eBagItemClassifyType.Gem, "宝石");
            totalTypeDic.Add(eBagItemClassifyType.Food, "食品");
        }

        // The first pass looks for direct matches only. Others waits for the second pass because
        // it is defined by the absence of a match.
        foreach (eBagItemClassifyType item in classifyTypes)
        {
            if (item == eBagItemClassifyType.None) continue;
            // All returns true at once, without reading Generalities.
            if (item == eBagItemClassifyType.All) return true;
            
            // Types outside the map, such as Others, are skipped here.
            if (totalTypeDic.ContainsKey(item))
            {
                // CompareTo gives 0 for text the current culture treats as equal. Generalities
                // must be non-null here or the call throws.
                if (Generalities.CompareTo(totalTypeDic[item]) == 0)
                    return true;
            }
        }

        // This pass is reached only when no direct match returned, so Others never overrides a
        // mapped type that matched.
        foreach (eBagItemClassifyType item2 in classifyTypes)
        {
            if (item2 == eBagItemClassifyType.Others)
            {
                bool isOthersTotleType = true;
                // Generalities equal to any of the five mapped values rules out Others; every
                // other text counts as Others.
                if (totalTypeDic.ContainsValue(Generalities))
                    isOthersTotleType = false;

                if (isOthersTotleType)
                    return isOthersTotleType;
            }
            
        }

        // Reached when nothing matched, including for an empty array.
        return false;
    }

	/// <summary>
	/// Nonzero means forbidden, so negative values also return true.
	/// </summary>
	public bool forbidTrading
	{
		get
		{
			if (_forbidTrading == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	//金币，金砖，比卡，比因
    public static bool IsMoneyItem(int itemId)
    {
        // An inclusive range of four ids, 13037 to 13040; 13036 and 13041 both return false.
        return itemId >= 13037 && itemId <= 13040;
    }
}

/// <summary>
/// Adds the equipment-only columns to the base row; it is the only subclass shown whose isEquipent
/// is true.
/// </summary>
[Serializable]
public class EquipmentTemplate : BaseItemTemplate
{
    [ColumnMappingAttribute("进化图纸ID")]
	public int EvolutionPlanId;
    [ColumnMappingAttribute("进化需要宝石数量")]
	public int EvolutionNeedGemCount;
	
	[ColumnMappingAttribute("卓越进化图纸ID")] 
	public int ExcellentEvolutionPlanId;
	
	[ColumnMappingAttribute("卓越进化需要材料ID")] 
	public int ExcellentEvolutionNeedItemId;
	
	[ColumnMappingAttribute("卓越进化需要材料数量")] 
	public int ExcellentEvolutionNeedItemCount;
	
	[ColumnMappingAttribute("是否双手")] 
	public int IsDoubleHanded;
	
	[ColumnMappingAttribute("T几")] 
	public int Tlevel;
    [ColumnMappingAttribute("进化为物品", "下级物品ID")]
	public int EvolutionEquipmentId;
	
	[ColumnMappingAttribute("套装ID")] 
	public int SuitId;
	
	[ColumnMappingAttribute("是否神兵")] 
	public int IsLegend;
	
	/// <summary>
	/// Two job classify columns are followed by three job id columns.
	/// </summary>
	[ColumnMappingAttribute("可用职业类ID1")] 
	public int UseableJobClassifyType1;
	
	[ColumnMappingAttribute("可用职业类ID2")] 
	public int UseableJobClassifyType2;
	
	[ColumnMappingAttribute("可用职业ID1")] 
	public int JobCanUse1;
	
	[ColumnMappingAttribute("可用职业ID2")] 
	public int JobCanUse2;
	
	[ColumnMappingAttribute("可用职业ID3")] 
	public int JobCanUse3;
	
	[ColumnMappingAttribute("等级要求")] 
	public int NeedLevel;
	
	[ColumnMappingAttribute("游戏使用时间")] 
	public int BeyondRepair;
	
	[ColumnMappingAttribute("基础战斗分数")] 
	public int BaseFightScore;
	
	[ColumnMappingAttribute("攻击力")] 
	public int Attack;
	
	/// <summary>
	/// Two numbered base attribute pairs follow, each an attribute type id with its value.
	/// </summary>
	[ColumnMappingAttribute("基础属性1属性类型ID")] 
	public int BaseAttribute1Id;
	
	[ColumnMappingAttribute("基础属性1值")] 
	public int BaseAttribute1Value;
	
	[ColumnMappingAttribute("基础属性2属性类型ID")] 
	public int BaseAttribute2Id;
	
	[ColumnMappingAttribute("基础属性2值")] 
	public int BaseAttribute2Value;
	
	[ColumnMappingAttribute("杖魔攻上升")] 
	public int UpMagicAttack;
	
	[ColumnMappingAttribute("攻击速度")] 
	public int AttackSpeed;
	
	[ColumnMappingAttribute("装备固定技能ID")] 
	public int FixedSkillId;
	
	[ColumnMappingAttribute("固定技能获取概率")] 
	public int RateGetSkill;
	
	[ColumnMappingAttribute("装备对应默认技能ID")] 
	public int DefaultSkillId;
	
	[ColumnMappingAttribute("装备说明")] 
	public string Description;
	
	[ColumnMappingAttribute("使用音效ID")] 
	public int AudioId;
	
	[ColumnMappingAttribute("栏位ID")] 
	public int columnID;
	
	[ColumnMappingAttribute("栏位ID2")] 
	public int columnID2;
	
	/// <summary>
	/// Six numbered excellent attribute id and value pairs start here.
	/// </summary>
	[ColumnMappingAttribute("卓越属性1ID")] 
	public int ExcellentAttribute1Id;
	
	[ColumnMappingAttribute("卓越属性1值")] 
	public int ExcellentAttribute1Value;
	
	[ColumnMappingAttribute("卓越属性2ID")] 
	public int ExcellentAttribute2Id;
	
	[ColumnMappingAttribute("卓越属性2值")] 
	public int ExcellentAttribute2Value;
	
	[ColumnMappingAttribute("卓越属性3ID")] 
	public int ExcellentAttribute3Id;
	
	[ColumnMappingAttribute("卓越属性3值")] 
	public int ExcellentAttribute3Value;
	
	[ColumnMappingAttribute("卓越属性4ID")] 
	public int ExcellentAttribute4Id;
	
	[ColumnMappingAttribute("卓越属性4值")] 
	public int ExcellentAttribute4Value;
	
	[ColumnMappingAttribute("卓越属性5ID")] 
	public int ExcellentAttribute5Id;
	
	[ColumnMappingAttribute("卓越属性5值")] 
	public int ExcellentAttribute5Value;
	
	[ColumnMappingAttribute("卓越属性6ID")] 
	public int ExcellentAttribute6Id;
	
	[ColumnMappingAttribute("卓越属性6值")] 
	public int ExcellentAttribute6Value;
	
	[ColumnMappingAttribute("禁止强化")] 
	public int CanotStrengthen;
	
	[ColumnMappingAttribute("禁止追加")] 
	public int cannotAppend;
	
	[ColumnMappingAttribute("强化属性组ID")] 
	public int StrengthenTeamId;
	
	[ColumnMappingAttribute("金币基本修理费用")] 
	public int baseRepairNeedMoney;

    [ColumnMappingAttribute("局部")]
    public string sitePart;

    [ColumnMappingAttribute("部件ID")]
    public int partId;
	
	[ColumnMappingAttribute("防御力")] 
	public int Defend;
	
	[ColumnMappingAttribute("卓越初始防御力")] 
	public int ExcellentBaseDefend;
	
	[ColumnMappingAttribute("基础防御率")] 
	public int BaseDefendRate;
	
	[ColumnMappingAttribute("卓越初始防御率")] 
	public int ExcellentBaseDefendRate;
	
	[ColumnMappingAttribute("力量")] 
	public int Power;
	
	[ColumnMappingAttribute("敏捷")] 
	public int Dex;
	
	[ColumnMappingAttribute("追加属性ID1")] 
	public int appendAttributeID;
	
	[ColumnMappingAttribute("卓越基础属性1值")] 
	public int ExcellentBaseAttribute1Value;
	
	[ColumnMappingAttribute("卓越杖魔攻初始")] 
	public int ExcellentUpMagicAttack;
	
	[ColumnMappingAttribute("卓越基础属性2值")] 
	public int ExcellentBaseAttribute2Value;
	
	[ColumnMappingAttribute("攻击力MIN")] 
	public int MinAttack;
	
	[ColumnMappingAttribute("攻击力MAX")] 
	public int MaxAttack;
	
	[ColumnMappingAttribute("魔法攻击力MIN")] 
	public int MinMagicAttack;
	
	[ColumnMappingAttribute("魔法攻击力MAX")] 
	public int MaxMagicAttack;
	
	[ColumnMappingAttribute("卓越初始攻击力MIN")] 
	public int ExcellentMinAttack;
	
	[ColumnMappingAttribute("卓越初始攻击力MAX")] 
	public int ExcellentMaxAttack;
	
	[ColumnMappingAttribute("原始耐久度")] 
	public int maxDurable;
	
	[ColumnMappingAttribute("基础力量要求")] 
	public int NeedBasePower;
	
	[ColumnMappingAttribute("基础敏捷要求")] 
	public int NeedBaseDex;
	
	[ColumnMappingAttribute("卓越初始力量要求")] 
	public int ExcellentNeedBasePower;
	
	[ColumnMappingAttribute("卓越初始敏捷要求")] 
	public int ExcellentNeedBaseDex;
	
	/// <summary>
	/// Six numbered pairs follow: ExtendAttributeId1 to 6, each with ExtendAttributeProb1 to 6.
	/// </summary>
	[ColumnMappingAttribute("扩展属性1ID")] 
	public int ExtendAttributeId1;
	
	[ColumnMappingAttribute("扩展属性1产生概率")] 
	public int ExtendAttributeProb1;
	
	[ColumnMappingAttribute("扩展属性2ID")] 
	public int ExtendAttributeId2;
	
	[ColumnMappingAttribute("扩展属性2产生概率")] 
	public int ExtendAttributeProb2;
	
	[ColumnMappingAttribute("扩展属性3ID")] 
	public int ExtendAttributeId3;
	
	[ColumnMappingAttribute("扩展属性3产生概率")] 
	public int ExtendAttributeProb3;
	
	[ColumnMappingAttribute("扩展属性4ID")] 
	public int ExtendAttributeId4;
	
	[ColumnMappingAttribute("扩展属性4产生概率")] 
	public int ExtendAttributeProb4;
	
	[ColumnMappingAttribute("扩展属性5ID")] 
	public int ExtendAttributeId5;
	
	[ColumnMappingAttribute("扩展属性5产生概率")] 
	public int ExtendAttributeProb5;
	
	[ColumnMappingAttribute("扩展属性6ID")] 
	public int ExtendAttributeId6;
	
	[ColumnMappingAttribute("扩展属性6产生概率")] 
	public int ExtendAttributeProb6;
	
	[ColumnMappingAttribute("修复上限")] 
	public int Repairlimit;
	
	[ColumnMappingAttribute("装备品阶")] 
	public int PinJieNum;
	
	[ColumnMappingAttribute("修复上限")] 
	public int maxRepaires;

    [ColumnMappingAttribute("装备条件")]
    public int EquipmentCondition;

    [ColumnMappingAttribute("参数1定义值")]
    public int DefinedValues;

    [ColumnMappingAttribute("材质ID")]
    public int materialID;


	/// <summary>
	/// Fixed true. CheckItemClassifyType does not use it and matches on Generalities text instead.
	/// </summary>
	public override bool isEquipent
    {
        get { return true; }
    }
}

/// <summary>
/// Adds no columns of its own and differs from the base only by answering false to isEquipent.
/// </summary>
[Serializable]
public class GenericItemTemplate : BaseItemTemplate
{
    #region Method
    public override bool isEquipent
    {
        get { return false; }
    }
    #endregion
}

/// <summary>
/// The same shape as GenericItemTemplate: no added columns, and isEquipent is false.
/// </summary>
[Serializable]
public class SpecialItemTemplate : BaseItemTemplate
{
    #region Method

    public override bool isEquipent
    {
        get { return false; }
    }
    #endregion

}
