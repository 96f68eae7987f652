/*
 * Holds one jump action row, with timing, speed, acceleration, effect and follow-up action fields
 * taken from table columns, and builds the list of candidate next actions when the row is marked
 * random.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class JumpActionConfig
{
    [ColumnMapping("跳跃动作id")]
    public int JumpId;
    [ColumnMapping("动作名称")]
    public int JumpName;
    [ColumnMapping("职业类型")]
    public int CarrType;
    [ColumnMapping("技能种类")]
    public int FlyActionType;
    [ColumnMapping("附加类型")]
    public int SpecialType;
    [ColumnMapping("不可移动开始时间")]
    public float CanNotMoveStartTm;
    [ColumnMapping("不可移动结束时间")]
    public float CanNotMoveEndTm;
    [ColumnMapping("可位移时间")]
    public float CanMoveTime;
    [ColumnMapping("动画总时间")]
    public float JumpActionTotalTime;
    [ColumnMapping("动作id")]
    public int ActionID;
    [ColumnMapping("同状态下一个动作是否随机")]
    public int IsRandomNext;  
	[ColumnMapping("同状态下一个跳跃id")]
	public int NextJumpActionid;
    [ColumnMapping("下一个随机动作1")]
    public int NextRandomFlyAction1;
    [ColumnMapping("下一个随机动作2")]
    public int NextRandomFlyAction2;
    [ColumnMapping("下一个随机动作3")]
    public int NextRandomFlyAction3;
    [ColumnMapping("下一个随机动作4")]
    public int NextRandomFlyAction4;
    [ColumnMapping("水平速度")]
    public float HorizontalSpeed;
    [ColumnMapping("垂直速度")]
    public float VerticleSpeed;
    [ColumnMapping("垂直位移")]
    public float VerticleDis;
    [ColumnMapping("是否减速")]
    public int IfSlowDown;
    [ColumnMapping("到预定速度时间")]
    public float ToTagetSpeedTm;
    [ColumnMapping("加速开始时间")]
    public float AccStartTm;
    [ColumnMapping("加速结束时间")]
    public float AccEndTm;
    [ColumnMapping("水平加速度大小")]
    public float HAccSpeed;
    [ColumnMapping("竖直加速度大小")]
    public float VAccSpeed;
    [ColumnMapping("特效名称")]
    public string effectname;
    [ColumnMapping("特效绑点")]
    public string effectbindparent;
    [ColumnMapping("震动类型")]
    public int shaketype;
    [ColumnMapping("状态id")]
    public int stateid;
	/// <summary>
	/// Cache filled by GetRandomNextActionIds; it is public and the method hands out this same
	/// instance, so changes made by a caller persist for later calls.
	/// </summary>
	public List<int> randomNextActionIds = new List<int>();
	/// <summary>
	/// Only when IsRandomNext is 1 does it fill the cache, once while it is empty, from the four
	/// NextRandomFlyAction slots with duplicates skipped; slots 5, 5, 7, 0 give [5, 7, 0], zero
	/// included. Later calls return the cached list even if the slot fields change. Any other
	/// IsRandomNext value logs an error with JumpId and returns null, so callers must check for
	/// null.
	/// </summary>
	public List<int> GetRandomNextActionIds()
	{
		if(IsRandomNext ==1)
		{
			if (randomNextActionIds.Count <= 0)
			{
				if (!randomNextActionIds.Contains(NextRandomFlyAction1))
				{
					randomNextActionIds.Add(NextRandomFlyAction1);
				}
				if (!randomNextActionIds.Contains(NextRandomFlyAction2))
				{
					randomNextActionIds.Add(NextRandomFlyAction2);
				}
				if (!randomNextActionIds.Contains(NextRandomFlyAction3))
				{
					randomNextActionIds.Add(NextRandomFlyAction3);
				}
				if (!randomNextActionIds.Contains(NextRandomFlyAction4))
				{
					randomNextActionIds.Add(NextRandomFlyAction4);
				}
			}
			if(randomNextActionIds.Count==0)
			{
				UnityEngine.Debug.LogError("jumpconfig error  random" + JumpId);
			}
			return randomNextActionIds;
		}
		UnityEngine.Debug.LogError("jumpconfig error  IsRandomNext ==0"+JumpId);
		return null;
	}
}
