/*
 * Holds one buff or state row filled from named columns: duration, stacking and replacement flags,
 * ordering, trigger interval, three effects each with a type, value and cap, removal on death or
 * logout, and display hook names. Duration and TriggerInterval scale the stored tenths, effectIds
 * caches the three effect ids, and HasEffect tests whether an id is among them.
 */
using System;

[Serializable]
public class buffs
{

    /// <summary>
    /// Built on the first read of effectIds and reused afterwards, so later edits to effectId1
    /// through effectId3 do not update it.
    /// </summary>
    private int[] _effectIds;	   // buff/状态的所有效果ID
    [ColumnMapping("状态类ID")]
    public int StateID;
    [ColumnMapping("状态ID")]
    public int id;						// buff/状态ID,唯一
    /// <summary>
    /// Two fields read the ICON-ID column: this one through an ImportParam format, and IconIDName
    /// as the raw name.
    /// </summary>
    [ColumnMapping("ICON-ID", ImportParam = "{0}")]
    public UnityEngine.Texture2D IconID;
    [ColumnMapping("ICON-ID")]
    public string IconIDName;
    /// <summary>
    /// buff/状态持续时间  小于0 表示永久
    /// </summary>
    [ColumnMapping("状态持续时间")]
    public int _Duration;
    [ColumnMapping("是否叠加")]
    public int stack;		 // 是否能叠加（同一个id的buff绑定的特效）
    [ColumnMapping("是否同类替换")]
    public int ReplaceSameClassify;
    [ColumnMapping("状态名称")]
    public string name;					// 名称
    [ColumnMapping("状态描述")]
    public string desc;					// 描述
    [ColumnMapping("状态优先顺序")]
    public int StateClassifyOrder;		// 优先顺序
    [ColumnMapping("类次序")]
    public int ClassOrder;				// 类别中的次序
    [ColumnMapping("触发间隔")]
    public float _triggerInterval;		// 两次触发的时间间隔
    [ColumnMapping("结束触发状态")]
    public int BuffEndTrigerFlag;		// buff的结束是否触发效果脚本
    [ColumnMapping("效果ID1")]
    public int effectId1;				// 效果ID表ID
    [ColumnMapping("效果1类型")]
    public int EffectId1Type;			// 1表示固定值，2表示百分比
    [ColumnMapping("效果1值")]
    public int EffectId1Value;
    [ColumnMapping("效果1值上限")]
    public int EffectId1MaxValue;
    [ColumnMapping("效果2ID")]
    public int effectId2;
    [ColumnMapping("效果2类型")]
    public int EffectId2Type;			// 1表示固定值，2表示百分比
    [ColumnMapping("效果2值")]
    public int EffectId2Value;
    [ColumnMapping("效果2值上限")]
    public int EffectId2MaxValue;
    [ColumnMapping("效果3ID")]
    public int effectId3;
    [ColumnMapping("效果3类型")]
    public int EffectId3Type;			// 1表示固定值，2表示百分比
    [ColumnMapping("效果3值")]
    public int EffectId3Value;
    [ColumnMapping("效果3值上限")]
    public int EffectId3MaxValue;
    [ColumnMapping("状态特效")]
    public string effectName;			// 效果挂点名称
    [ColumnMapping("死亡去除")]
    public int DeadRemove;				// 死亡时是否去除Buff(=0为死亡时不去除，=1死亡时去除)
    [ColumnMapping("离线去除")]
    public int OfflineRemove;    			// 离线时是否去除（=0离线不去除，=1离线去除）
    [ColumnMapping("特效显示方式")]
    public int EffectShowStyle; 			// 特效显示方式（=1毫秒级，=2半秒级，=3秒级）
    [ColumnMapping("特效挂点1")]
    public string effectParentName;		// 实体1的挂点名称
    [ColumnMapping("特效挂点2")]
    public string effectParentName2;		// 实体2的挂点名称
    [ColumnMapping("地面特效")]
    public string groundShowId;			// 地面特效显示的ID

    public buffs()
    {
    }

    /// <summary>
    /// Scales tenths into whole units, so a stored 25 gives 2.5. A negative stored value stays
    /// negative, which the field's doc comment treats as permanent.
    /// </summary>
    public float Duration
    {
        get { return 0.1f * _Duration; }
        private set
        {
        }
    }

    public float TriggerInterval
    {
        // Applies the same 0.1 factor, so a stored 5 gives 0.5.
        get { return 0.1f * _triggerInterval; }
        private set
        {
        }
    }

    public int[] effectIds
    {

        get
        {
            if (this._effectIds == null)
            {
                this._effectIds = new int[3];
                this._effectIds[0] = effectId1;
                this._effectIds[1] = effectId2;
                this._effectIds[2] = effectId3;
            }
            return this._effectIds;
        }
    }

    /// <summary>
    /// Compares against the three fields directly rather than the cached array. An effId of 0
    /// returns true whenever any slot holds 0.
    /// </summary>
    public bool HasEffect(int effId)
    {
        return this.effectId1 == effId || this.effectId2 == effId || this.effectId3 == effId;
    }
}
