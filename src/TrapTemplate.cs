/*
 * Holds one trap row filled from named columns: its id, its alias, and up to three particle effect
 * ids together with the delays before the second and third effects.
 */
using System;

using UnityEngine;

[Serializable]
public class TrapTemplate
{

	#region 数据变量

    [ColumnMapping("陷阱ID")]
    public int TrapId;			// 陷阱ID
    [ColumnMapping("陷阱别名")]
    public string effectName;		// 名称

    [ColumnMapping("调用特效ID1")]
    public int ParticleId1;		// 调用的特效1ID
    [ColumnMapping("执行特效ID2间隔时间")]
    public int Particle2Gap;		// 执行特效2间隔时间
    [ColumnMapping("调用特效ID2")]
    public int ParticleId2;		// 调用的特效2ID
    [ColumnMapping("执行特效ID3间隔时间")]
    public int Particle3Gap;		// 执行特效3间隔时间
    [ColumnMapping("调用特效ID3")]
    public int ParticleId3;		// 调用的特效3ID

	#endregion
}
