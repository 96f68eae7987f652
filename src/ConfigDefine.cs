/*
 * Declares the row types for the game's spreadsheet-style configuration tables, plus a few
 * Unity-serialized types for authored skill data. Each table class tags its public fields with the
 * header of the column they correspond to through ColumnMapping. Several types keep a raw column
 * value in an underscored field and expose a scaled value through a read-only property, so callers
 * should read the property (for example skillUseDistance) rather than the raw field.
 * SystemSettingData turns a SystemSettingConfig row into runtime booleans and a quality level.
 * LevelInfo picks per-class stats by class ID, and StateConfig lazily regroups its five effect
 * columns into particle entries. SkillsData is a scene component that holds authored skill arrays
 * and publishes itself as a static instance once Unity runs its Start.
 */
using UnityEngine;
using System;

#region 配置定义



#region 震屏设置
/// <summary>
/// One screen-shake entry keyed by ShakeLevel; the per-axis columns are stored as separate floats
/// and recombined into vectors by the ShakeAmount and RotationAmount properties.
/// </summary>
[Serializable]
public class ShakeParamConfig
{
    [ColumnMapping("震屏分类ID")]
    public int ShakeLevel;
    [ColumnMapping("震动延迟")]
    public int ShakeDelay;
    [ColumnMapping("震动量X")]
    public float ShakeAmountX;
    [ColumnMapping("震动量Y")]
    public float ShakeAmountY;
    [ColumnMapping("震动量Z")]
    public float ShakeAmountZ;
    [ColumnMapping("旋转量X")]
    public float RotationAmountX;
    [ColumnMapping("旋转量Y")]
    public float RotationAmountY;
    [ColumnMapping("旋转量Z")]
    public float RotationAmountZ;
    [ColumnMapping("距离")]
    public float Distance;
    [ColumnMapping("速度")]
    public float Speed;
    [ColumnMapping("衰减")]
    public float Decay;
    /// <summary>
    /// Raw repeat count exactly as read from the column; read ShakeNum instead, which replaces
    /// non-positive values.
    /// </summary>
    [ColumnMapping("震动次数")]
    public int _shakeNum;

    /// <summary>
    /// Never returns less than 1: a stored 0 or a negative entry such as -2 yields 1, while 3 stays
    /// 3.
    /// </summary>
    public int ShakeNum
    {
        get
        {
            if (_shakeNum <= 0)
                return 1;
            return _shakeNum;
        }
    }

    /// <summary>
    /// Builds a new Vector3 on every read from the three translation columns, so later changes to
    /// ShakeAmountX, Y or Z show up at the next access.
    /// </summary>
    public Vector3 ShakeAmount
    {
        get
        {
            return new Vector3(ShakeAmountX, ShakeAmountY, ShakeAmountZ);
        }
    }
    /// <summary>
    /// Same pattern as ShakeAmount, using the three rotation columns.
    /// </summary>
    public Vector3 RotationAmount
    {
        get
        {
            return new Vector3(RotationAmountX, RotationAmountY, RotationAmountZ);
        }
    }
}
#endregion

#region SkillAnimConfig
/// <summary>
/// Maps a skill class ID to the animation state names for standing and mounted use, plus a length
/// stored as an integer.
/// </summary>
[Serializable]
public class SkillAnimConfig
{
    [ColumnMapping("技能类ID")]
    public int classfiyID;
    [ColumnMapping("站立动画名")]
    public string normalAnimStateName;
    [ColumnMapping("坐骑动画名")]
    public string mountAnimStateName;
    [ColumnMapping("动画长度")]
    public int _animLength;

    /// <summary>
    /// Scales the integer column by 0.01666667, so a stored 60 gives about 1.0 and 30 gives about
    /// 0.5; the unscaled value stays in _animLength.
    /// </summary>
    public float animLength
    {
        get { return 0.01666667f * _animLength; }
    }


}

#endregion

#region 技能详细配置

/// <summary>
/// Detail row for one skill; several numeric columns are kept raw in underscored fields and exposed
/// as scaled float properties at the end of the class, so consumers must use the properties to get
/// the scaled units.
/// </summary>
[Serializable]
public class SkillDetailTemplate
{

    [ColumnMapping("技能名称")]
    public string skillName = null;
    [ColumnMapping("技能ID")]
    public int skillID = 0;
    [ColumnMapping("技能位置")]
    public int skillposition = 0;
    [ColumnMapping("技能作用目标")]
    public string skillUseTarget;
    [ColumnMapping("技能作用目标ID")]
    public int targetTypeId;
    [ColumnMapping("友方适用")]
    public int useOnFriend = 0;
    [ColumnMapping("范围类型")]
    public int rangeType;
    [ColumnMapping("技能系数")]
    public int _caculateFactor;
    [ColumnMapping("作用距离")]
    public float _attackRange = 0;
    [ColumnMapping("作用半径")]
    public int _effectRadius = 0;
    [ColumnMapping("额外伤害")]
    public int extraDamage = 0;
    [ColumnMapping("目标拥有状态类ID")]
    public int targeOwnBuffId = 0;
    [ColumnMapping("追加伤害")]
    public int extraDamageByBuff = 0;
    [ColumnMapping("攻击吸取生命")]
    public int skillAttackAbsorbHp = 0;

    [ColumnMapping("击退类型")]
    public int BeatbackType = 0;
    [ColumnMapping("击退概率")]
    public int knockbackProb = 0;
    [ColumnMapping("击退距离")]
    public float _knockbackDistance = 0;
    [ColumnMapping("牵引时长")]
    public float towTimeSpan = 0;
    [ColumnMapping("牵引时目标速度")]
    public int towSpeed = 0;


    [ColumnMapping("技能冲刺距离")]
    public int _skillSprintDistance = 0;

    /// <summary>
    /// Three parallel ID/probability pairs; the numeric suffix ties each probability to the state
    /// ID with the same number.
    /// </summary>
    [ColumnMapping("击中目标触发状态ID1")]
    public int skillHitTargetActivateStateId1 = 0;
    [ColumnMapping("状态1概率")]
    public int skillHitTargetStateProbability1 = 0;
    [ColumnMapping("击中目标触发状态ID2")]
    public int skillHitTargetActivateStateId2 = 0;
    [ColumnMapping("状态2概率")]
    public int skillHitTargetStateProbability2 = 0;
    [ColumnMapping("击中目标触发状态ID3")]
    public int skillHitTargetActivateStateId3 = 0;
    [ColumnMapping("状态3概率")]
    public int skillHitTargetStateProbability3 = 0;
    [ColumnMapping("伤害次数")]
    public int skillDamageTimes = 0;
    [ColumnMapping("状态1几率是否受对方等级影响")]
    public int isBuffProbAffectByLevel = 0;
    [ColumnMapping("状态1几率影响系数")]
    public int levelAffectFactor = 0;
    [ColumnMapping("死亡效果类型")]
    public int dieType;
    [ColumnMapping("击退BOSS类型")]
    public int BeatbackBossType;

    /// <summary>
    /// Thousandths scale: a raw _caculateFactor of 1500 gives 1.5, and 250 gives 0.25.
    /// </summary>
    public float caculateFactor
    {
        get { return 0.001f * _caculateFactor; }
    }

    /// <summary>
    /// Quarters the raw range, so _attackRange 20 gives 5.
    /// </summary>
    public float skillUseDistance
    {
        get { return 0.25f * _attackRange; }
    }
    /// <summary>
    /// rangeType 3 uses the radius column unscaled while every other range type quarters it; with
    /// _effectRadius 8, type 3 returns 8 and type 1 returns 2.
    /// </summary>
    public float skillEffectRadius
    {
        get
        {
            if (rangeType == 3)
            {
                return _effectRadius;
            }
            return 0.25f * _effectRadius;
        }
    }

    /// <summary>
    /// Alias for skillUseDistance, so it carries the same quarter scaling; the private setter has
    /// an empty body, so an assignment from inside the class stores nothing.
    /// </summary>
    public float attackRange
    {
        get { return skillUseDistance; }
        private set { }
    }
    /// <summary>
    /// Quarter scale, so a raw 6 becomes 1.5.
    /// </summary>
    public float knockbackDistance
    {
        get { return 0.25f * _knockbackDistance; }
    }

    /// <summary>
    /// Tenth scale: _skillSprintDistance 35 gives 3.5; as with attackRange, the empty private
    /// setter stores nothing.
    /// </summary>
    public float skillSprintDistance
    {
        get { return 0.1f * _skillSprintDistance; }
        private set { }
    }

}

#endregion



#region 新技能配置

/// <summary>
/// Newer skill table row; unlike SkillDetailTemplate it exposes its columns directly with no
/// scaling properties, so every value is used in the units stored in the sheet.
/// </summary>
[Serializable]
public class SkillTemplate
{
    [ColumnMapping("技能名称")]
    public string skillName;
    [ColumnMapping("技能ID")]
    public int skillID;
    [ColumnMapping("技能位置")]
    public int skillPos;
    [ColumnMapping("技能作用目标类型")]
    public int skillUseTarget;
    [ColumnMapping("范围类型")]
    public int rangeType;
    [ColumnMapping("作用距离")]
    public float _attackRange;
    [ColumnMapping("作用半径")]
    public float effectRadius;
    [ColumnMapping("突进速度")]
    public float dartSpeed;
    [ColumnMapping("突进时间")]
    public float dartTime;
    [ColumnMapping("击杀死亡类型")]
    public int KillDieType;
    [ColumnMapping("击退距离")]
    public float _knockbackDistance;
    [ColumnMapping("牵引时长")]
    public float towTimeSpan;
    [ColumnMapping("技能飞行速度")]
    public float skilltime;
    [ColumnMapping("击中目标触发受击动作")]
    public int HitActionType;
    [ColumnMapping("受击概率")]
    public float triggerProb1;
    [ColumnMapping("击中目标触发状态ID2")]
    public float triggerID2;
    [ColumnMapping("状态2概率")]
    public float triggerProb2;
    [ColumnMapping("击中目标触发状态ID3")]
    public float triggerID3;
    [ColumnMapping("状态3概率")]
    public float triggerProb3;
    [ColumnMapping("下一个技能ID")]
    public int nextSkillid;
    [ColumnMapping("资源ID")]
    public int resourceId;
    [ColumnMapping("资源终结id")]
    public int endresID;
    [ColumnMapping("连续技最大有效时间")]
    public float ComboMaxEffectTime;
    [ColumnMapping("动作cd")]
    public float actionCd;
    [ColumnMapping("CD组")]
    public int cdgroup;
    [ColumnMapping("技能CD时间")]
    public float SkillCooldown;
    [ColumnMapping("消耗MP")]
    public int mp;
    [ColumnMapping("动作名称")]
    public string actionName;
    [ColumnMapping("动作ID")]
    public int actionId;
    [ColumnMapping("等待指令时间")]
    public float waitTime;
    [ColumnMapping("终结动作")]
    public int endActionId;
    [ColumnMapping("震屏类型")]
    public int ShakeType;
    [ColumnMapping("震屏类型1")]
    public int ShakeType1;
    [ColumnMapping("震屏类型2")]
    public int ShakeType2;
    [ColumnMapping("镜头类型")]
    public int CameraMoveType;
    [ColumnMapping("技能突进距离")]
    public float DartDis;
    [ColumnMapping("Z轴位移类型")]
    public int CameraCureveType;
}

#endregion




#region 技能伤害列表

/// <summary>
/// Per-skill table of up to four delay/percentage pairs plus a loop count, read as plain fields
/// with no derived values.
/// </summary>
[System.Serializable]
public class SkillDamageShowConfig
{
    [ColumnMapping("技能ID")]
    public int skillId;
    [ColumnMapping("伤害类型")]
    public int SkDamageShowType;
    [ColumnMapping("伤害1延迟")]
    public float damage1Delay;
    [ColumnMapping("伤害1伤害比例")]
    public float damage1Percent;
    [ColumnMapping("循环伤害次数")]
    public int loopDamageCount;
    [ColumnMapping("伤害2延迟")]
    public float damage2Delay;
    [ColumnMapping("伤害2伤害比例")]
    public float damage2Percent;
    [ColumnMapping("伤害3延迟")]
    public float damage3Delay;
    [ColumnMapping("伤害3伤害比例")]
    public float damage3Percent;
    [ColumnMapping("伤害4延迟")]
    public float damage4Delay;
    [ColumnMapping("伤害4伤害比例")]
    public float damage4Percent;
}

#endregion




#region 技能编辑器
/// <summary>
/// Authored effect entry rather than a table row: it carries no ColumnMapping tags and reaches the
/// inspector through Skill.data inside SkillsData, which Unity serializes because these classes are
/// marked Serializable.
/// </summary>
[Serializable]
public class SkillEffect
{
    public string name;
    public BindPointType srcCharacterPoint;
    public BindPointType targetCharacterPoint;   //绑点
    public float startTime;
    public float lifeTime;
    public MoveType moveType;  //移动特效类型
    public TargetType targetType;//目标特效类型
    public string particleName;
    public int hitSkillId; //接在该特效下面的技能特效id
	public BindPointType hitPoint; //挂点
	public string hitAudio;   //音效
    public Vector3 offset; //特效位置偏移
	public string audioName;
    public float audioStartTime;

    public bool isWorld;

}


/// <summary>
/// Authored skill entry stored in SkillsData's arrays; data lists the effects attached to it.
/// </summary>
[Serializable]
public class Skill
{
    public string name;
    public int id;
    public int id1;
    public int id2;
    public int id3;
 
    public int MoveId1;
    public int MoveId2;
    public int MoveId3;


    public string AnimationName;
    public string MountAnimationName;
    public float HitTime;

    
    public SkillEffect[] data;
}

//技能数据
public class SkillsData : MonoBehaviour
{
    /// <summary>
    /// Player and monster skills are kept in separate inspector-filled arrays, so a lookup must
    /// search the right one.
    /// </summary>
    public Skill[] skills;
    public Skill[] MonsterSkills;

    /// <summary>
    /// Static handle assigned in Start; it stays null until some SkillsData component's Start has
    /// run.
    /// </summary>
    private static SkillsData _instance;

    /// <summary>
    /// Returns the SkillsData whose Start ran most recently, or null before any has run; with two
    /// such components in a scene the later Start replaces the earlier instance.
    /// </summary>
    public static SkillsData Instance() { return _instance; }

    public void Start()
    {
        _instance = this;
    }
}

#endregion
#region 状态系统定义

/// <summary>
/// Row for one state entry; five effect-name and mount-point column pairs are flattened into fields
/// and regrouped on demand by ParticleInfos.
/// </summary>
[Serializable]
public class StateConfig
{
    [ColumnMapping("状态类ID")]
    public int StateClassId;
    [ColumnMapping("状态ID")]
    public int State_id;
    /// <summary>
    /// IconID and IconIDName both read the ICON-ID column: one as a Texture2D with the ImportParam
    /// format string, the other as the plain text value.
    /// </summary>
    [ColumnMapping("ICON-ID", ImportParam = "{0}")]
    public Texture2D IconID;
    [ColumnMapping("ICON-ID")]
    public string IconIDName;
    /// <summary>
    /// Stored in tenths; read TriggerInterval for the scaled value.
    /// </summary>
    [ColumnMapping("触发间隔")]
    public float _triggerInterval;


    /// <summary>
    /// Cache behind ParticleInfos, null until its first read.
    /// </summary>
    private StatesParticleInfo[] _particleinfos;



    [ColumnMapping("状态特效1名称")]
    public string effectName1 = null;
    [ColumnMapping("特效挂点1")]
    public string effectParentName1 = null;
    [ColumnMapping("状态特效2名称")]
    public string effectName2 = null;
    [ColumnMapping("特效挂点2")]
    public string effectParentName2 = null;
    [ColumnMapping("状态特效3名称")]
    public string effectName3 = null;
    [ColumnMapping("特效挂点3")]
    public string effectParentName3 = null;
    [ColumnMapping("状态特效4名称")]
    public string effectName4 = null;
    [ColumnMapping("特效挂点4")]
    public string effectParentName4 = null;
    [ColumnMapping("状态特效5名称")]
    public string effectName5 = null;
    [ColumnMapping("特效挂点5")]
    public string effectParentName5 = null;
    [ColumnMapping("地面特效")]
    public string groundShowId;
    [ColumnMapping("状态名称")]
    public string name;
    [ColumnMapping("状态描述")]
    public string desc;

    /// <summary>
    /// Tenth scale: _triggerInterval 15 gives 1.5; the setter body is empty, so it never changes
    /// the stored value.
    /// </summary>
    public float TriggerInterval
    {
        get { return 0.1f * _triggerInterval; }
        private set { }
    }


    /// <summary>
    /// Built on first access and then reused, so it always holds exactly five entries in column
    /// order. Entries whose fields were never set keep the null initializers. Changes to
    /// effectName1 through effectName5 after the first read are not seen, because the cached array
    /// keeps the strings copied at that time.
    /// </summary>
    public StatesParticleInfo[] ParticleInfos
    {
        get
        {
            if (_particleinfos == null)
            {
                _particleinfos = new StatesParticleInfo[5] {
                    new StatesParticleInfo(){effectName=effectName1,effectParentName=effectParentName1 },

                    new StatesParticleInfo(){effectName=effectName2,effectParentName=effectParentName2 },

                    new StatesParticleInfo(){effectName=effectName3,effectParentName=effectParentName3 },

                    new StatesParticleInfo(){effectName=effectName4,effectParentName=effectParentName4 },

                    new StatesParticleInfo(){effectName=effectName5,effectParentName=effectParentName5 }
            };

            }

            return _particleinfos;
        }

    }




}

/// <summary>
/// Plain pair of effect and mount-point names; it is not marked Serializable, so Unity does not
/// serialize it.
/// </summary>
public class StatesParticleInfo
{
    public string effectName;
    public string effectParentName;

}
#endregion




#region 起名数据

[Serializable]
public class SurnameLibrary
{
    [ColumnMapping("姓")]
    public string Surname;
    [ColumnMapping("男名")]
    public string boy_name;
    [ColumnMapping("女名")]
    public string girl_name;
}
#endregion

#region 系统错误代码
/// <summary>
/// Key/value row for error codes; key is an int, so lookups need the numeric code rather than text.
/// </summary>
[Serializable]
public class SystemErrorCode
{
    [ColumnMapping("key")]
    public int key;
    [ColumnMapping("val")]
    public string val;
}
#endregion

#region SystemSettingConfig
/// <summary>
/// Preset row of display options in which on/off flags are stored as integers;
/// SystemSettingData.SetGraphicLevel converts them, treating only 1 as on.
/// </summary>
[System.Serializable]
public class SystemSettingConfig
{

    [ColumnMapping("效果等级")]
    public int GraphicLevel;
    [ColumnMapping("周围显示其他玩家模型")]
    public int ShowOtherPlayerModelAround;
    [ColumnMapping("周围显示其他玩家宠物")]
    public int ShowOtherPlayerPetAround;
    [ColumnMapping("周围显示玩家数量")]
    public int ShowPlayerNumAround;
    [ColumnMapping("显示模型特效")]
    public int ShowEffectOnModel;
    [ColumnMapping("显示他人特效")]
    public int ShowOtherParticles;
    [ColumnMapping("显示特效等级")]
    public int ParticleLevel;
    [ColumnMapping("显示bloom特效")]
    public int ShowBloom;
    [ColumnMapping("显示场景特效")]
    public int ShowSceneParticle;
    [ColumnMapping("显示雾效果")]
    public int ShowFog;
    [ColumnMapping("同时显示特效的数量")]
    public int maxParticleNum;
    [ColumnMapping("是否显示状态特效")]
    public int ShowStateParticle;
    [ColumnMapping("是否显示强化附属特效")]
    public int ShowWpnSpcEff;



}

/// <summary>
/// Runtime display settings; the field initializers act as defaults until SetGraphicLevel copies a
/// preset row over them.
/// </summary>
public class SystemSettingData
{
    /// <summary>
    /// Derived from GraphicLevel by SetGraphicLevel and stays 0 until that method runs.
    /// </summary>
    public int QualityLevel;

    public int GraphicLevel = 2;
    public bool ShowOtherPlayerModel = true;
    public bool ShowOtherPlayerPet = true;
    public int ShowPlayerNumArround = 50;
    public bool ShowEffectOnModel = true;
    public bool ShowOtherParticles = true;
    public int ShowParticleLevel = 3;
    public bool ShowBloom = true;
    public int MaxParticleShowNum = 30;
    public bool ShowStateParticle = true;
    public bool ShowWpnSpcEff = true;
    public bool ShowSceneParticle = true;
    public bool ShowFog = true;


    /// <summary>
    /// Overwrites the settings from cfg, which must not be null or the first line throws
    /// NullReferenceException. ShowPlayerNumArround is not read from cfg and keeps its current
    /// value, 50 unless set elsewhere.
    /// </summary>
    public void SetGraphicLevel(SystemSettingConfig cfg)
    {
        GraphicLevel = cfg.GraphicLevel;
        // Folds the level into three quality buckets: 0 and 1 give 0, 2 gives 1, and 3 or any
        // other value, including negatives, gives 2.
        switch (GraphicLevel)
        {
            case 0:
            case 1:
                QualityLevel = 0; break;
            case 2:
                QualityLevel = 1; break;
            case 3:
                QualityLevel = 2; break;
            default:
                QualityLevel = 2; break;
        }

        // Each flag becomes true only for exactly 1; a stored 0, 2 or -1 all give false.
        ShowOtherPlayerModel = cfg.ShowOtherPlayerModelAround == 1;
        ShowOtherPlayerPet = cfg.ShowOtherPlayerPetAround == 1;

        ShowEffectOnModel = cfg.ShowEffectOnModel == 1;
        ShowOtherParticles = cfg.ShowOtherParticles == 1;
        // ParticleLevel and maxParticleNum are copied as they are, with no range check.
        ShowParticleLevel = cfg.ParticleLevel;
        ShowBloom = cfg.ShowBloom == 1;

        MaxParticleShowNum = cfg.maxParticleNum;

        ShowStateParticle = cfg.ShowStateParticle==1;
        
        ShowWpnSpcEff = cfg.ShowWpnSpcEff==1;
        ShowSceneParticle = cfg.ShowSceneParticle == 1;
        ShowFog = cfg.ShowFog == 1;
    }
}
#endregion

#region TalkWordsConfig
[System.Serializable]
public class TalkWordsConfig
{
    [ColumnMapping("音效名称")]
    public string audioName;
    [ColumnMapping("音效文字")]
    public string speakWords;
    [ColumnMapping("持续时间")]
    public float speakTime;
}

#endregion

#region 称号配置表
/// <summary>
/// Title row with five property ID/value pairs side by side; the numeric suffix pairs each ID with
/// its count.
/// </summary>
[System.Serializable]
public class  TitleConfigData
{
    [ColumnMapping("称号ID")]
     public int TitleID;
    [ColumnMapping("称号名称")]
     public string TitleName;
    [ColumnMapping("称号ICON")]
     public string TitleIcon;
    [ColumnMapping("称号类型")]
     public int TitleType;
    [ColumnMapping("称号获取类型")]
     public int TitleGetType;
    [ColumnMapping("称号时限")]
     public int TitleTime;
    [ColumnMapping("称号达成条件类型")]
     public int TitleCondition;
    [ColumnMapping("称号达成条件描述")]
     public string TitleDes;
    [ColumnMapping("点击按钮前往")]
     public int GotoType;
    [ColumnMapping("称号属性1ID")]
     public int Property1ID;
    [ColumnMapping("称号属性1数值")]
     public int Property1Count;
    [ColumnMapping("称号属性2ID")]
     public int Property2ID;
    [ColumnMapping("称号属性2数值")]
     public int Property2Count;
    [ColumnMapping("称号属性3ID")]
     public int Property3ID;
    [ColumnMapping("称号属性3数值")]
     public int Property3Count;
    [ColumnMapping("称号属性4ID")]
     public int Property4ID;
    [ColumnMapping("称号属性4数值")]
     public int Property4Count;
    [ColumnMapping("称号属性5ID")]
     public int Property5ID;
    [ColumnMapping("称号属性5数值")]
     public int Property5Count;
    [ColumnMapping("战斗力")]
    public int Power;
    

}

#endregion

#region ShortcutKey

[System.Serializable]
public class ShortcutKey
{

    [ColumnMapping("功能")]
    public string keyValue = null;
    [ColumnMapping("按键")]
    public string theKey = null;

}
#endregion

#region CarryShopItem

[System.Serializable]
public class CarryShopItem
{
    [ColumnMapping("物品")]
    public string ItemName;
    [ColumnMapping("物品ID")]
    public int ItemId;
    [ColumnMapping("物品出售价格")]
    public int ItemPrice;
}
#endregion

#region 共鸣
/// <summary>
/// Resonance bonuses keyed by class ID and level; the six color floats are two RGB triples kept as
/// separate columns with no combining property in this class.
/// </summary>
[System.Serializable]
public class AttributeResonance
{
    [ColumnMapping("职业类ID")]
    public int JobClassifyID;
    [ColumnMapping("共鸣等级")]
    public int Level;
    [ColumnMapping("共鸣增加攻击力")]
    public int Attack;
    [ColumnMapping("共鸣增加生命值")]
    public int HP;
    [ColumnMapping("共鸣增加防御力")]
    public int Defence;
    [ColumnMapping("共鸣增加命中")]
    public int HitRate;
    [ColumnMapping("共鸣增加闪避")]
    public int Dodge;
    [ColumnMapping("共鸣增加力量")]
    public int Power;
    [ColumnMapping("共鸣增加敏捷")]
    public int Dex;
    [ColumnMapping("共鸣增加智力")]
    public int Inte;

    [ColumnMapping("战斗力")]
    public int FightValue;

    [ColumnMapping("color_outside_r")]
    public float color_outside_r;

    [ColumnMapping("color_outside_g")]
    public float color_outside_g;

    [ColumnMapping("color_outside_b")]
    public float color_outside_b;

    [ColumnMapping("color_in_r")]
    public float color_in_r;

    [ColumnMapping("color_in_g")]
    public float color_in_g;

    [ColumnMapping("color_in_b")]
    public float color_in_b;
}
#endregion

#region 职业
/// <summary>
/// Base stats and per-level growth for one job; the attribute growth columns are floats while the
/// base values and HP/MP gains are ints.
/// </summary>
[System.Serializable]
public class AttributeJob
{
    [ColumnMapping("职业")]
    public string Name;
    [ColumnMapping("职业类ID")]
    public int JobClassifyID;
    [ColumnMapping("职业ID")]
    public int Id;
    [ColumnMapping("初始力量")]
    public int PowerBase;
    [ColumnMapping("初始敏捷")]
    public int DexBase;
    [ColumnMapping("初始体质")]
    public int ConBase;
    [ColumnMapping("初始智力")]
    public int InteBase;
    [ColumnMapping("初始HP")]
    public int HpBase;
    [ColumnMapping("初始MP")]
    public int MpBase;
    [ColumnMapping("升级力量成长")]
    public float PowerAdd;
    [ColumnMapping("升级体质成长")]
    public float ConAdd;
    [ColumnMapping("升级敏捷成长")]
    public float DexAdd;
    [ColumnMapping("升级智力成长")]
    public float InteAdd;
    [ColumnMapping("升级获得HP")]
    public int HpAdd;
    [ColumnMapping("升级获得MP")]
    public int MpAdd;
    [ColumnMapping("出生技能")]
    public int BornSkillId;
    [ColumnMapping("死亡技能")]
    public int DieSkillId;
    [ColumnMapping("受击技能")]
    public int HitSkillId;
    [ColumnMapping("击飞技能")]
    public int KnockDownSkillId;
}
#endregion

#region 等级
/// <summary>
/// One row per level holding per-class stat columns side by side; the Get methods choose a column
/// by class ID.
/// </summary>
[System.Serializable]
public class LevelInfo
{
    [ColumnMapping("等级")]
    public int level;
    [ColumnMapping("升级消耗经验")]
    public int experience;
    [ColumnMapping("体力上限")]
    public int spirit;
    [ColumnMapping("升级获得体力")]
    public int spiritAdd;

    [ColumnMapping("战士战斗力")]
    public int WarriorFightValue;
    [ColumnMapping("战士生命")]
    public int WarriorHp;
    [ColumnMapping("战士攻击")]
    public int WarriorAttack;
    [ColumnMapping("战士防御")]
    public int WarriorDef;
    [ColumnMapping("战士命中")]
    public int WarriorHit;
    [ColumnMapping("战士闪避")]
    public int WarriorDodge;

    [ColumnMapping("弓箭手战斗力")]
    public int ArcherFightValue;
    [ColumnMapping("弓箭手攻击")]
    public int ArcherAttack;
    [ColumnMapping("弓箭手防御")]
    public int ArcherDef;
    [ColumnMapping("弓箭手生命")]
    public int ArcherHp;
    [ColumnMapping("弓箭手命中")]
    public int ArcherHit;
    [ColumnMapping("弓箭手闪避")]
    public int ArcherDodge;

    [ColumnMapping("法师战斗力")]
    public int WizardFightValue;
    [ColumnMapping("法师攻击")]
    public int WizardAttack;
    [ColumnMapping("法师防御")]
    public int WizardDef;
    [ColumnMapping("法师生命")]
    public int WizardHp;
    [ColumnMapping("法师命中")]
    public int WizardHit;
    [ColumnMapping("法师闪避")]
    public int WizardDodge;

    /// <summary>
    /// Class ID 1 selects the Warrior column, 2 the Archer column and 3 the Wizard column; any
    /// other ID, including 0, returns 0 instead of throwing. For example, GetAttack(2) returns
    /// ArcherAttack.
    /// </summary>
    public int GetAttack(int JobClassifyID)
    {
       
        switch (JobClassifyID)
        {
            case 1:
                return this.WarriorAttack;
            case 2:
                return this.ArcherAttack;
            case 3:
                return this.WizardAttack;
            default:
                return 0;

        }
    }
    /// <summary>
    /// Same 1/2/3 mapping as GetAttack; unknown IDs yield 0.
    /// </summary>
    public int GetDef(int JobClassifyID)
    {
        switch (JobClassifyID)
        {
            case 1:
                return this.WarriorDef;
            case 2:
                return this.ArcherDef;
            case 3:
                return this.WizardDef;
            default:
                return 0;

        }
    }
    /// <summary>
    /// Same mapping; an unknown class ID yields 0 HP rather than an error.
    /// </summary>
    public int GetHp(int JobClassifyID)
    {
        switch (JobClassifyID)
        {
            case 1:
                return this.WarriorHp;
            case 2:
                return this.ArcherHp;
            case 3:
                return this.WizardHp;
            default:
                return 0;

        }
    }
    /// <summary>
    /// Same mapping as the other getters, with 0 for unknown IDs.
    /// </summary>
    public int GetHit(int JobClassifyID)
    {
        switch (JobClassifyID)
        {
            case 1:
                return this.WarriorHit;
            case 2:
                return this.ArcherHit;
            case 3:
                return this.WizardHit;
            default:
                return 0;

        }
    }

    /// <summary>
    /// Same mapping as the other getters, with 0 for unknown IDs.
    /// </summary>
    public int GetDodge(int JobClassifyID)
    {
        switch (JobClassifyID)
        {
            case 1:
                return this.WarriorDodge;
            case 2:
                return this.ArcherDodge;
            case 3:
                return this.WizardDodge;
            default:
                return 0;

        }
    }

    /// <summary>
    /// Same mapping; GetFightValue(3) returns WizardFightValue and GetFightValue(4) returns 0.
    /// </summary>
    public int GetFightValue(int JobClassifyID)
    {
        switch (JobClassifyID)
        {
            case 1:
                return this.WarriorFightValue;
            case 2:
                return this.ArcherFightValue;
            case 3:
                return this.WizardFightValue;
            default:
                return 0;

        }
    }
}
#endregion
#region 角色搭建组件配置
/// <summary>
/// Default appearance for a job: one model ID column per body part and weapon hand, plus two
/// animation names and a description.
/// </summary>
[System.Serializable]
public class CharBuilderInfo
{
    [ColumnMapping("职业")]
    public string jobName;
    [ColumnMapping("职业类ID")]
    public int job;
    [ColumnMapping("头部模型ID")]
    public int hair;
    [ColumnMapping("上衣模型ID")]
    public int cloth;
    [ColumnMapping("裤子模型ID")]
    public int trousers;
    [ColumnMapping("手套模型ID")]
    public int gloves;
    [ColumnMapping("脚部模型ID")]
    public int foot;
    [ColumnMapping("右手武器ID")]
    public int rightWeapon;
    [ColumnMapping("左手武器ID")]
    public int leftWeapon;
    [ColumnMapping("特殊动作名")]
    public string animSpecial;
    [ColumnMapping("普通动作名")]
    public string animCommon;
    [ColumnMapping("职业描述")]
    public string desc;
}
#endregion
#region 界面大图对应图集信息
/// <summary>
/// Maps a window id to the name of an atlas.
/// </summary>
[System.Serializable]
public class PadAtlasInfo
{ 
    [ColumnMapping("窗口id")]
    public int id;
    [ColumnMapping("图集名字")]
    public string atlasName;
}
#endregion
#endregion
