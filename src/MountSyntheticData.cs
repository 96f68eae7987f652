/*
 * One mount crafting row: the mount and model ids, the coin and two item costs to craft it, a
 * renewal cost and a movement speed factor.
 */
using System;

[System.Serializable]
public class MountSyntheticData
{
    [ColumnMapping("坐骑名称")]
    public string MountName;

    [ColumnMapping("坐骑ID")]
    public int MountID;

    [ColumnMapping("模型id")]
    public int ModelID;

    [ColumnMapping("合成消耗金币数量")]
    public int CostGameCoin;

    [ColumnMapping("合成消耗物品1")]
    public int CostItemId1;

    [ColumnMapping("物品1数量")]
    public int CostItemNum1;

    [ColumnMapping("合成消耗物品2")]
    public int CostItemId2;

    [ColumnMapping("物品2数量")]
    public int CostItemNum2;

    [ColumnMapping("坐骑续费金额")]
    public int MountCost;

	[ColumnMapping("移动速度倍率")]
	public float SpeedFactor;
}
