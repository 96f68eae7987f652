/*
 * One monster table row: type, id, name, model, level, radius, boss icon and description, plus
 * appearance settings such as sex, class, weapon, clothing, faction and weapon enhancement, and
 * scaling. The fields are plain data with no logic.
 */
using System;
using LitJson;

/// <summary>
/// 怪物配置数据信息
/// </summary>
[System.Serializable]
public class Monster
{
    [ColumnMapping("怪物类型")]
    public int type;

    [ColumnMapping("怪物ID")]
    public int id;

    [ColumnMapping("怪物名称")]
    public string name;

    [ColumnMapping("模型ID")]
    public int modelId;

    [ColumnMapping("等级")]
    public int monLvl;

    [ColumnMapping("怪物半径")]
    public int monsterRadius;

    [ColumnMapping("BOSS头像")]
    public string BossIcon;

    [ColumnMapping("怪物描述")]
    public string monsterdes;

    [ColumnMapping("是否出生播放动画")]
    public int playBornAnim;

    [ColumnMapping("是否穿戴装备")]
    public int needEquip;

    [ColumnMapping("性别")]
    public int monSex;

    [ColumnMapping("职业")]
    public int monCarr;

	[ColumnMapping("武器")]
	public int weaponTpid;

	[ColumnMapping("衣服")]
	public int clothTpid;

	[ColumnMapping("势力")]
	public int camp;

	[ColumnMapping("武勋等级")]
	public int wuxunLevel;

	[ColumnMapping("武器附属种类")]
	public int fushukind;

    [ColumnMapping("武器强化等级")]
    public int wpnstronglevel;


	/// <summary>
	/// ChangeScale is an int flag kept beside scaleSize; this class does not combine them, so the
	/// code using the row decides when scaleSize applies.
	/// </summary>
	[ColumnMapping("是否调整大小")]
	public int ChangeScale;


	[ColumnMapping("Scale")]
	public float scaleSize;
}
