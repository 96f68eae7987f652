/*
 * One row of the item tip panel table: the tip box size and background, where and whether the
 * icon, name and explanation appear, and flags for sale, origin and the equip, inlay and use
 * actions. Every field carries a ColumnMapping attribute naming its column, and the class has no
 * logic.
 */
using System;
using LitJson;

/// <summary>
/// item提示面板的配置表
/// </summary>
[System.Serializable]
public class ItemTipConfig
{
    [ColumnMapping("展示类型")]
    public int ShowType;
    [ColumnMapping("名称")]
    public string Name;
    [ColumnMapping("英文名")]
    public string EnglishName;
    [ColumnMapping("展示框宽")]
    public int TipWidth;
    [ColumnMapping("展示框高")]
    public int TipHight;
    [ColumnMapping("背景图片名称")]
    public string BgPicName;
    /// <summary>
    /// The Is* flags are ints, not bools, and nothing here converts them, so the code reading the
    /// row decides which values count as on.
    /// </summary>
    [ColumnMapping("是否显示小图标")]
    public int IsShowIcon;
    [ColumnMapping("小图标位置X")]
    public int IconPositionX;
    [ColumnMapping("小图标位置Y")]
    public int IconPositionY;


    [ColumnMapping("是否显示名称")]
    public int IsShowName;
    [ColumnMapping("名称位置X")]
    public int NamePositionX;
    [ColumnMapping("名称位置Y")]
    public int NamePositionY;

    [ColumnMapping("是否显示说明")]
    public int IsShowExplain;
    [ColumnMapping("说明位置X")]
    public int ExplainPositionX;
    [ColumnMapping("说明位置Y")]
    public int ExplainPositionY;
    [ColumnMapping("说明宽")]
    public int ExplainWidth;
    [ColumnMapping("说明高")]
    public int ExplainHight;

    [ColumnMapping("是否显示出售")]
    public int IsShowSale;
    [ColumnMapping("是否显示来源")]
    public int IsShowOrigion;  //显示来源
    [ColumnMapping("是否进入装备")]
    public int IsEnterEquip; 
    [ColumnMapping("是否进入镶嵌")]
    public int IsEnterAdd;
    [ColumnMapping("是否使用")]
    public int IsEnterUse;
    [ColumnMapping("是否装备")]
    public int IsUseEquip;

}
