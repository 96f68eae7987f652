/*
 * Holds one row of particle effect data, with each public field filled from the column named in
 * its attribute: model, trigger type with three parameters, level, attack and defence values,
 * size, and the skill ids used on attack, on being hit, on death and on birth.
 */
using System;

using UnityEngine;

[Serializable]
public class ParticleTemplate
{
	#region 数据变量

    [ColumnMapping("特效ID")]
    public int Id;				// 特效ID
    [ColumnMapping("特效名称")]
    public int Name;				// 特效名称
    [ColumnMapping("模型ID")]
    public string ModelId;			// 特效加载的模型ID
    [ColumnMapping("触发类型")]
    public int TriggerTypeId;		// 特效的触发类型
    [ColumnMapping("触发参数1")]
    public int TriggerParam1;		// 特效触发类型参数
    [ColumnMapping("触发参数2")]
    public int TriggerParam2;
    [ColumnMapping("触发参数3")]
    public int TriggerParam3;
    [ColumnMapping("等级")]
    public int Level;				// 特效等级
    [ColumnMapping("最小攻击力")]
    public int MinAttack;			// 最小攻击力
    [ColumnMapping("最大攻击力")]
    public int MaxAttack;			// 最大攻击力
    [ColumnMapping("防御力")]
    public int Defend;			// 防御力
    /// <summary>
    /// Kept as a string, so any parsing of the size happens where it is used.
    /// </summary>
    [ColumnMapping("特效尺寸")]
    public string ParticleSize;	// 特效尺寸
    [ColumnMapping("默认攻击技能")]
    public int AttackSkillId;		// 对应的技能ID
    [ColumnMapping("受击技能ID")]
    public int UnderAttackSkillId;	// 受击技能
    [ColumnMapping("死亡技能ID")]
    public int DeadSkillId;		// 死亡技能
    [ColumnMapping("出生技能ID")]
    public int BornSkillId;		// 出生技能
	
	#endregion
}
