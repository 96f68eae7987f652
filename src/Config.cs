using System;

/// <summary>
/// Art Res.
/// </summary>
[Serializable]
public class ArtRes
{
    /// <summary>
    /// 材质名
    /// </summary>
    [ColumnMapping("材质名")]
    public string matName;

    /// <summary>
    /// 贴图名
    /// </summary>
    [ColumnMapping("贴图名")]
    public string texName;

    /// <summary>
    /// 可以删除
    /// </summary>
    [ColumnMapping("可以删除")]
    public int canDel;
}

/// <summary>
/// Atlas control config.
/// </summary>
[Serializable]
public class AtlasCtrlConfig
{
    /// <summary>
    /// 编号
    /// </summary>
    [ColumnMapping("编号")]
    public int id;

    /// <summary>
    /// 图集名称
    /// </summary>
    [ColumnMapping("图集名称")]
    public string atlasName;

    /// <summary>
    /// 图集(AB包名)路径
    /// </summary>
    [ColumnMapping("图集路径")]
    public string atlasPath;

    /// <summary>
    /// 卸载相关图集是否为当无ui关联时
    /// </summary>
    [ColumnMapping("是否卸载")]
    public int unloadWhenClosed;

    /// <summary>
    /// Gets a value indicating whether this <see cref="AtlasCtrlConfig"/>
    /// unload when ui closed.
    /// </summary>
    /// <value><c>true</c> if unload; otherwise, <c>false</c>.</value>
    public bool Unload{ get { return unloadWhenClosed == 1; } }
}

/// <summary>
/// 模型和界面信息表基类
/// </summary>
[Serializable]
public abstract class BaseModelTemplate
{
    /// <summary>
    /// 模型类别
    /// </summary>
    [ColumnMapping("模型类别")]
    public string modelType;

    /// <summary>
    /// 模型ID
    /// </summary>
    [ColumnMapping("模型ID")]
    public int id;

    /// <summary>
    /// 贴图bundle名称
    /// </summary>
    [ColumnMapping("贴图文件名称", "模型贴图名")]
    public string bundlelName;

    /// <summary>
    /// 界面贴图名称
    /// </summary>
    [ColumnMapping("界面贴图文件名称")]
    public string uiBundleName;

    /// <summary>
    /// 绑定点
    /// </summary>
    [ColumnMapping("绑定点")]
    public string bindPoint;

    /// <summary>
    /// 左手绑定点
    /// </summary>
    [ColumnMapping("左手绑定点")]
    public string leftBindPoint;
}

/// <summary>
/// 物品信息表
/// </summary>
[Serializable]
public class ItemModel : BaseModelTemplate
{
}

/// <summary>
/// 玩家与装备信息表
/// </summary>
[Serializable]
public class PlayerAndEquipModel : BaseModelTemplate
{
    /// <summary>
    /// File name of the effect triggered when the target is hit.
    /// </summary>
    [ColumnMapping("击中目标触发特效文件名")]
    public string hitParticleName;

    /// <summary>
    /// lgUp and lgDown are the upper and lower streamer textures used at +7. Both are stored as
    /// ints.
    /// </summary>
    [ColumnMapping("加七流光图上")]
    public int lgUp;

    [ColumnMapping("加七流光图下")]
    public int lgDown;

    /// <summary>
    /// The value comes from the column named here. Take its meaning from that header, and keep it a
    /// bool so the cell parses as one.
    /// </summary>
    [ColumnMapping("强化是否颜色不变化")]
    public bool changeColor;

    /// <summary>
    /// ID of a related equipment entry.
    /// </summary>
    [ColumnMapping("关联装备id")]
    public int relatedEquip;
}

/// <summary>
/// 怪物信息表
/// </summary>
[Serializable]
public class MonsterModel : BaseModelTemplate
{
}

/// <summary>
/// NPC信息表
/// </summary>
[Serializable]
public class NpcModel : BaseModelTemplate
{
}

/// <summary>
/// 坐骑信息表
/// </summary>
[Serializable]
public class MountModel : BaseModelTemplate
{
}

/// <summary>
/// Maps a bind point ID to its English name.
/// </summary>
[Serializable]
public class BindPoint
{
    /// <summary>
    /// 绑定点ID
    /// </summary>
    [ColumnMapping("绑定点ID")]
    public int id;

    /// <summary>
    /// 英文
    /// </summary>
    [ColumnMapping("英文")]
    public string name;
}

/// <summary>
/// 战宠信息表
/// </summary>
[Serializable]
public class BattlePetData
{
    /// <summary>
    /// 战宠ID
    /// </summary>
    [ColumnMapping("战宠ID")]
    public int Id;

    /// <summary>
    /// 战宠名称
    /// </summary>
    [ColumnMapping("战宠名称")]
    public string Name;

    /// <summary>
    /// 战宠图标
    /// </summary>
    [ColumnMapping("战宠图标")]
    public string IconId;

    /// <summary>
    /// 模型ID
    /// </summary>
    [ColumnMapping("模型ID")]
    public int ModelId;

    /// <summary>
    /// 召唤所需物品ID
    /// </summary>
    [ColumnMapping("召唤所需物品ID")]
    public int SummonItemId;

    /// <summary>
    /// 所需物品数量
    /// </summary>
    [ColumnMapping("所需物品数量")]
    public int CostNum;

    /// <summary>
    /// 初始攻击力
    /// </summary>
    [ColumnMapping("初始攻击力")]
    public int Attack;

    /// <summary>
    /// 初始生命值
    /// </summary>
    [ColumnMapping("初始生命值")]
    public int MaxHp;

    /// <summary>
    /// 移动速度
    /// </summary>
    [ColumnMapping("移动速度")]
    public int MoveSpeed;

    /// <summary>
    /// 攻击速度
    /// </summary>
    [ColumnMapping("攻击速度")]
    public int AttackSpeed;

    /// <summary>
    /// 给予技能ID1
    /// </summary>
    [ColumnMapping("给予技能ID1")]
    public int SkillId1;

    /// <summary>
    /// 技能1解锁战宠等阶
    /// </summary>
    [ColumnMapping("技能1解锁战宠等阶")]
    public int UnlockSkill1Level;

    /// <summary>
    /// 给予技能ID2
    /// </summary>
    [ColumnMapping("给予技能ID2")]
    public int SkillId2;

    /// <summary>
    /// 技能2解锁战宠等阶
    /// </summary>
    [ColumnMapping("技能2解锁战宠等阶")]
    public int UnlockSkill2Level;

    /// <summary>
    /// 给予技能ID3
    /// </summary>
    [ColumnMapping("给予技能ID3")]
    public int SkillId3;

    /// <summary>
    /// 技能3解锁战宠等阶
    /// </summary>
    [ColumnMapping("技能3解锁战宠等阶")]
    public int UnlockSkill3Level;

    /// <summary>
    /// 战魂技ID
    /// </summary>
    [ColumnMapping("战魂技ID")]
    public int SoulSkill;

    /// <summary>
    /// 战魂技解锁人物等级
    /// </summary>
    [ColumnMapping("战魂技解锁人物等级")]
    public int UnlockSoulSkillLevel;

    /// <summary>
    /// 出生技能ID
    /// </summary>
    [ColumnMapping("出生技能ID")]
    public int BornSkillId;

    /// <summary>
    /// 死亡技能ID
    /// </summary>
    [ColumnMapping("死亡技能ID")]
    public int DieSkillId;

    /// <summary>
    /// 受击技能ID
    /// </summary>
    [ColumnMapping("受击技能ID")]
    public int UnderAttackSkillId;

    /// <summary>
    /// 战斗力提升
    /// </summary>
    [ColumnMapping("战斗力提升")]
    public int FightValue;
}

/// <summary>
/// 战宠强化信息表
/// </summary>
[Serializable]
public class BattlePetUpgradeData
{
    /// <summary>
    /// 强化ID
    /// </summary>
    [ColumnMapping("强化ID")]
    public int Id;

    /// <summary>
    /// 战宠ID
    /// </summary>
    [ColumnMapping("战宠ID")]
    public int BattlePetId;

    /// <summary>
    /// 强化类型
    /// </summary>
    [ColumnMapping("强化类型")]
    public int Type;

    /// <summary>
    /// 强化等阶
    /// </summary>
    [ColumnMapping("强化等阶")]
    public int rank;

    /// <summary>
    /// 强化等级
    /// </summary>
	[ColumnMapping("强化等级")]
    public int Level;

    /// <summary>
    /// 强化消耗金币
    /// </summary>
    [ColumnMapping("强化消耗金币")]
    public int CostGameCoin;

    /// <summary>
    /// 强化消耗物品1ID
    /// </summary>
    [ColumnMapping("强化消耗物品1ID")]
    public int CostItemId;

    /// <summary>
    /// 强化消耗物品1数量
    /// </summary>
    [ColumnMapping("强化消耗物品1数量")]
    public int CostItemNum;

    /// <summary>
    /// 战宠攻击力加值
    /// </summary>
    [ColumnMapping("战宠攻击力加值")]
    public int AttackAdd;

    /// <summary>
    /// 战宠生命值加值
    /// </summary>
    [ColumnMapping("战宠生命值加值")]
    public int MaxHpAdd;

    /// <summary>
    /// 战斗力
    /// </summary>
    [ColumnMapping("战斗力")]
    public int fightvalue;
}

/// <summary>
/// 战宠进化表
/// </summary>
[Serializable]
public class BattlePetAdvancedData
{
    /// <summary>
    /// 进化ID
    /// </summary>
    [ColumnMapping("进化ID")]
    public int Id;

    /// <summary>
    /// 战宠ID
    /// </summary>
    [ColumnMapping("战宠ID")]
    public int BattlePetId;

    /// <summary>
    /// 进化等阶
    /// </summary>
    [ColumnMapping("进化等阶")]
    public int Rank;
 
    /// <summary>
    /// 进化消耗物品1ID
    /// </summary>
    [ColumnMapping("进化消耗物品1ID")]
    public int CostItemId;

    /// <summary>
    /// 强化消耗物品1数量
    /// </summary>
    [ColumnMapping("强化消耗物品1数量")]
    public int CostItemNum;

    /// <summary>
    /// 战宠攻击力加值
    /// </summary>
    [ColumnMapping("战宠攻击力加值")]
    public int AttackAdd;

    /// <summary>
    /// 战宠生命值加值
    /// </summary>
    [ColumnMapping("战宠生命值加值")]
    public int MaxHpAdd;

    /// <summary>
    /// 共鸣主角属性ID1
    /// </summary>
    [ColumnMapping("共鸣主角属性ID1")]
    public int AttrId1;

    /// <summary>
    /// 属性1加值
    /// </summary>
    [ColumnMapping("属性1加值")]
    public int AttrValue1;

    /// <summary>
    /// 共鸣主角属性ID2
    /// </summary>
    [ColumnMapping("共鸣主角属性ID2")]
    public int AttrId2;

    /// <summary>
    /// 属性2加值
    /// </summary>
    [ColumnMapping("属性2加值")]
    public int AttrValue2;

    /// <summary>
    /// 共鸣宠物ID
    /// </summary>
    [ColumnMapping("共鸣宠物ID")]
    public int ResonanceBattlePetId;

    /// <summary>
    /// 宠物生命值加值
    /// </summary>
    [ColumnMapping("宠物生命值加值")]
    public int ResonanceMaxHpAdd;

    /// <summary>
    /// 宠物攻击力加值
    /// </summary>
    [ColumnMapping("宠物攻击力加值")]
    public int ResonanceAttack;

    /// <summary>
    /// 进化描述
    /// </summary>
    [ColumnMapping("进化描述")]
    public string Description;

    /// <summary>
    /// 战斗力
    /// </summary>
    [ColumnMapping("战斗力")]
    public int fightvalue;
}

/// <summary>
/// None of these fields carries a ColumnMapping, so this class is not bound to table columns.
/// Entries live in CameraCurveData.cameraCurves.
/// </summary>
[Serializable]
public class CameraCurve
{
    public int curveID;
    /// <summary>
    /// X, Y and Z each have their own AnimationCurve. Changing one axis does not affect the other
    /// two.
    /// </summary>
    public UnityEngine.AnimationCurve xAnimCurve;
    public UnityEngine.AnimationCurve yAnimCurve;
    public UnityEngine.AnimationCurve zAnimCurve;
    /// <summary>
    /// totalTm and delay are plain floats with no unit fixed here. Keep them in the same unit as
    /// the code that plays the curves.
    /// </summary>
    public float totalTm;
    public float delay;
}

/// <summary>
/// Unity serializes the public cameraCurves array together with each CameraCurve's public fields.
/// Curves are edited and saved on this component. Renaming the array or a CameraCurve field drops
/// the values already saved in scenes and prefabs.
/// </summary>
public class CameraCurveData : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Order in the array is whatever was saved on the component. Lookups should go by curveID, not
    /// by position, unless the two are kept in step.
    /// </summary>
    public CameraCurve[] cameraCurves;
}

/// <summary>
/// 视角位移相关参数
/// </summary>
[Serializable]
public class CameraViewParamConfig
{
    /// <summary>
    /// CameraMoveID identifies the row. TargetView is the view to move to.
    /// </summary>
    [ColumnMapping("视角位移ID")]
    public int CameraMoveID;
    [ColumnMapping("目标视角")]
    public int TargetView;
    /// <summary>
    /// ToSpeed applies on the way to TargetView, and BackSpeed on the way back.
    /// </summary>
    [ColumnMapping("去速度")]
    public float ToSpeed;
    [ColumnMapping("回速度")]
    public float BackSpeed;
    /// <summary>
    /// Time to stay after arriving, before moving back.
    /// </summary>
    [ColumnMapping("到达停留时间")]
    public float ArriveStay;
    /// <summary>
    /// Delay before the move starts. Unlike the speeds and the stay time, this is an int, so it
    /// holds whole numbers only.
    /// </summary>
    [ColumnMapping("位移延迟")]
    public int StartDelay;
}


/// <summary>
/// One row per VIP benefit. vipLevel is the level that grants it, and requireShopCoin is the
/// recharge amount needed to get it.
/// </summary>
[Serializable]
public class VipData
{
    /// <summary>
    /// 索引物品
    /// </summary>
   [ColumnMapping("索引物品")]
    public string itemName;

    /// <summary>
    /// 物品ID
    /// </summary>
   [ColumnMapping("物品ID")]
    public int itemId;

    /// <summary>
    /// 界面说明
    /// </summary>
    [ColumnMapping("界面说明")]
    public string uiDesp;

    /// <summary>
    /// VIP等级
    /// </summary>
    [ColumnMapping("VIP等级")]
    public int vipLevel;

    /// <summary>
    /// 获得需要充值元宝
    /// </summary>
   [ColumnMapping("获得需要充值元宝")]
    public int requireShopCoin;

    /// <summary>
    /// 福利图标ICON-ID
    /// </summary>
   [ColumnMapping("福利图标ICON-ID")]
    public string icon;

    /// <summary>
    /// 福利介绍文字
    /// </summary>
   [ColumnMapping("福利介绍文字")]
    public string descrption;

}

/// <summary>
/// One row per guide step. nextId links to the following step, so steps form a chain through that
/// column.
/// </summary>
[Serializable]
public class GuideData
{
    /// <summary>
    /// ID 引导ID
    /// </summary>
    [ColumnMapping("引导ID")]
    public int id;

    /// <summary>
    /// 后续ID
    /// </summary>
    [ColumnMapping("后续ID")]
    public int nextId;

    /// <summary>
    /// 任务名称
    /// </summary>
    [ColumnMapping("任务名称")]
    public string taskName;

    /// <summary>
    /// 任务ID
    /// </summary>
    [ColumnMapping("任务ID")]
    public int taskId;

    /// <summary>
    /// 触发条件
    /// </summary>
    [ColumnMapping("触发条件")]
    public int conditionId;

    /// <summary>
    /// 任务步骤
    /// </summary>
    [ColumnMapping("任务步骤")]
    public int taskStep;

    /// <summary>
    /// 引导步骤
    /// </summary>
    [ColumnMapping("引导步骤")]
    public int guideStep;

    /// <summary>
    /// 目标指向
    /// </summary>
    [ColumnMapping("目标指向")]
    public int targetId;

    /// <summary>
    /// 箭头指向
    /// </summary>
    [ColumnMapping("箭头指向")]
    public int arrowId;

    /// <summary>
    /// 箭头方向
    /// </summary>
    [ColumnMapping("箭头方向")]
    public int arrowDir;

    /// <summary>
    /// 箭头文字
    /// </summary>
    [ColumnMapping("箭头文字")]
    public string arrowText;

    /// <summary>
    /// npcID
    /// </summary>
    [ColumnMapping("npcID")]
    public int npcID;

    /// <summary>
    /// npcevenID
    /// </summary>
    [ColumnMapping("npc事件ID")]
    public int npcEvenID;

    /// <summary>
    /// 是否自动寻找NPC
    /// </summary>
    [ColumnMapping("是否跑向目标")]
    public int isGoToNpc;

    /// <summary>
    /// 目标类
    /// </summary>
    [ColumnMapping("目标类")]
    public string GoToType;

    /// <summary>
    /// 目标ID
    /// </summary>
    [ColumnMapping("目标ID")]
    public int GoToId;

    /// <summary>
    /// 引导图片ID
    /// </summary>
    [ColumnMapping("引导图片ID")]
    public string desc;

    /// <summary>
    /// 引导框中的文字
    /// </summary>
    [ColumnMapping("引导框中的文字")]
    public string text;

    /// <summary>
    /// 引导框按钮类型ID
    /// </summary>
    [ColumnMapping("引导框按钮类型ID")]
    public int btnId;
    
	/// <summary>
    /// 关闭界面ID1
    /// </summary>
    [ColumnMapping("关闭界面ID1")]
    public int ClosePadId1;
    
	/// <summary>
    /// 关闭界面ID2
    /// </summary>
    [ColumnMapping("关闭界面ID2")]
    public int ClosePadId2;
    
	/// <summary>
    /// 关闭界面ID3
    /// </summary>
    [ColumnMapping("关闭界面ID3")]
    public int ClosePadId3;
    
	/// <summary>
    /// 物品ID
    /// </summary>
    [ColumnMapping("物品ID")]
    public int ItemId;
    
	/// <summary>
    /// 物品数量
    /// </summary>
    [ColumnMapping("物品数量")]
    public int ItemCount;

    /// <summary>
    /// 技能类
    /// </summary>
    [ColumnMapping("技能类")]
    public int skillClassID;

    /// <summary>
    /// 技能等级
    /// </summary>
    [ColumnMapping("技能等级")]
    public int skillLevel;

    /// <summary>
    /// 升级技能次数
    /// </summary>
    [ColumnMapping("升级技能次数")]
    public int skillUpCount;

    /// <summary>
    /// 战力等级
    /// </summary>
    [ColumnMapping("战力等级")]
    public int fightLevel;

    /// <summary>
    /// No column name is attached, so this is not read from the guide table's columns. It holds the
    /// arrow data for the step and stays null until something assigns it.
    /// </summary>
    public GuideArrowData arrowData;

    /// <summary>
    /// Starts as a zero-sized rect at the origin. It is not bound to any column.
    /// </summary>
    public UnityEngine.Rect rectArrow = new UnityEngine.Rect(0, 0, 0, 0);
}

/// <summary>
/// Per arrowId, where a guide arrow points, plus per-job data for jobs 1 to 3. Read the per-job
/// columns through the Get methods below.
/// </summary>
[Serializable]
public class GuideArrowData
{
    /// <summary>
    /// ID
    /// </summary>
    [ColumnMapping("箭头指向ID")]
    public int arrowId;

    /// <summary>
    /// Desc
    /// </summary>
    [ColumnMapping("箭头指向位置")]
    public string desc;
    
	/// <summary>
    /// 控件名字
    /// </summary>
    [ColumnMapping("控件名字")]
    public string ctrlName;

    /// <summary>
    /// 背包内物品Id
    /// </summary>
    [ColumnMapping("背包内职业1物品")]
    public int bagJob1ItemId;

    
	/// <summary>
    /// 背包内物品Id
    /// </summary>
    [ColumnMapping("背包内职业2物品")]
    public int bagJob2ItemId;

    
    /// <summary>
    /// Job 3 counterpart of bagJob1ItemId and bagJob2ItemId. Returned by GetJobBagItemId(3).
    /// </summary>
    [ColumnMapping("背包内职业3物品")]
    public int bagJob3ItemId;

    /// <summary>
    /// Shortcut bar skill for job 1, returned by GetJobSkillId(1). Jobs 2 and 3 follow the same
    /// pattern.
    /// </summary>
    [ColumnMapping("职业1快捷栏技能id")]
    public int Job1SkillId;

    [ColumnMapping("职业2快捷栏技能id")]
    public int Job2SkillId;

    [ColumnMapping("职业3快捷栏技能id")]
    public int Job3SkillId;

    /// <summary>
    /// Item to forge for job 1, taken from the bag or from worn equipment. Returned by
    /// GetForgeBagItemId(1).
    /// </summary>
    [ColumnMapping("锻造职业1背包或装备内物品id")]
    public int forgeBagItemIdJob1;

    [ColumnMapping("锻造职业2背包或装备内物品id")]
    public int forgeBagItemIdJob2;
    [ColumnMapping("锻造职业3背包或装备内物品id")]
    public int forgeBagItemIdJob3;

    /// <summary>
    /// Tab in the forge view holding the item for job 1. Returned by GetForgeBagItemTab(1).
    /// </summary>
    [ColumnMapping("锻造里职业1装备所在选项")]
    public int forgeBagItemTabJob1;
    [ColumnMapping("锻造里职业2装备所在选项")]
    public int forgeBagItemTabJob2;
    [ColumnMapping("锻造里职业3装备所在选项")]
    public int forgeBagItemTabJob3;
    /// <summary>
    /// Control names exist only for tabs 1 and 2. A tab value outside these has no name column
    /// here.
    /// </summary>
    [ColumnMapping("锻造里装备所在选项1控件名字")]
    public string forgeBagItemTab1Name;
    [ColumnMapping("锻造里装备所在选项2控件名字")]
    public string forgeBagItemTab2Name;

    /// <summary>
    /// Name of the item to craft, kept as text.
    /// </summary>
    [ColumnMapping("合成物品名字")]
    public string formulaItemName;

    /// <summary>
    /// Maps jobs 1, 2 and 3 to their own column. Any other job, including 0 or a negative value,
    /// returns 0, so a caller cannot tell an unknown job from a row whose column holds 0.
    /// </summary>
    public int GetJobBagItemId(int job)
    {
        if (job == 1)
        {
            return bagJob1ItemId;
        }
        if (job == 2)
        {
            return bagJob2ItemId;
        }
        if (job == 3)
        {
            return bagJob3ItemId;
        }
        return 0;
    }

    /// <summary>
    /// Same job rule as GetJobBagItemId. Jobs 1 to 3 return their shortcut bar skill column, and
    /// any other value returns 0.
    /// </summary>
    public int GetJobSkillId(int job)
    {
        if (job == 1)
        {
            return Job1SkillId;
        }
        if (job == 2)
        {
            return Job2SkillId;
        }
        if (job == 3)
        {
            return Job3SkillId;
        }
        return 0;
    }

    /// <summary>
    /// Same job rule. Jobs 1 to 3 return their forge item column, and any other value returns 0.
    /// </summary>
    public int GetForgeBagItemId(int job)
    {
        if (job == 1)
        {
            return forgeBagItemIdJob1;
        }
        if (job == 2)
        {
            return forgeBagItemIdJob2;
        }
        if (job == 3)
        {
            return forgeBagItemIdJob3;
        }

        return 0;
    }

    /// <summary>
    /// Same job rule. Jobs 1 to 3 return their forge tab column, and any other value returns 0. A
    /// returned 0 therefore also comes back for an unknown job.
    /// </summary>
    public int GetForgeBagItemTab(int job)
    {
        if (job == 1)
        {
            return forgeBagItemTabJob1;
        }
        if (job == 2)
        {
            return forgeBagItemTabJob2;
        }
        if (job == 3)
        {
            return forgeBagItemTabJob3;
        }
        return 0;
    }
}

/// <summary>
/// 名字颜色
/// </summary>
[Serializable]
public class NameColor
{
    /// <summary>
    /// 颜色
    /// </summary>
     [ColumnMapping("字体颜色")]
    public string color;

    /// <summary>
    /// Members take the values 0 to 6 in declaration order. Inserting, removing or reordering a
    /// member shifts every later value, so anything that stores or indexes by these values shifts
    /// with it.
    /// </summary>
    public enum Index
    {
        /// <summary>
        /// 自己玩家名字
        /// </summary>
        SelfName,

        /// <summary>
        /// 其他玩家名字
        /// </summary>
        RemotePlayerName,

        /// <summary>
        /// 其他队员名字
        /// </summary>
        TeammatePlayer,

        /// <summary>
        /// 敌人玩家
        /// </summary>
        EnemyPlayer,

        /// <summary>
        /// Npc玩家
        /// </summary>
        NpcName,

        /// <summary>
        /// Npc称号
        /// </summary>
        NpcTitle,

        /// <summary>
        /// 称号
        /// </summary>
        Title,
    }
}

/// <summary>
/// Name is read from the column headed 强化按钮, and Tips holds the hover text for it.
/// </summary>
[Serializable]
public class ButtonTip
{
    /// <summary>
    /// name
    /// </summary>
    [ColumnMapping("强化按钮")]
    public string Name;

    /// <summary>
    /// 提示内容
    /// </summary>
    [ColumnMapping("悬停内容")]
    public string Tips;
}

/// <summary>
/// 精灵配置表
/// </summary>
[Serializable]
public class ElfConfig
{
    /// <summary>
    /// 系别 白皙、枯骨
    /// </summary>
	[ColumnMapping("精灵系别")]
    public string type;

    /// <summary>
    /// 精灵ID
    /// </summary>
	[ColumnMapping("精灵ID")]
    public int id;

    /// <summary>
    /// 精灵名称
    /// </summary>
	[ColumnMapping("精灵名称")]
    public string name;

    /// <summary>
    /// 精灵图标
    /// </summary>
	[ColumnMapping("精灵图标")]
    public string textureName;

    /// <summary>
    /// 精灵归类
    /// </summary>
	[ColumnMapping("精灵归类")]
    public int elfClass;

    /// <summary>
    /// 精灵代系
    /// </summary>
	[ColumnMapping("精灵代系")]
    public int elfRank;

    /// <summary>
    /// 精灵等级
    /// </summary>
	[ColumnMapping("精灵等级")]
    public int elfLevel;

    /// <summary>
    /// 模型ID
    /// </summary>
	[ColumnMapping("模型ID")]
    public int modelID;

    /// <summary>
    /// 召唤成功率
    /// </summary>
	[ColumnMapping("召唤成功率")]
    public int summonSuccessRate;

    /// <summary>
    /// 召唤需要仙草数量
    /// </summary>
	[ColumnMapping("召唤需要仙草数量")]
    public int summonCostItemCount;

    /// <summary>
    /// 升级所需经验
    /// </summary>
	[ColumnMapping("升级所需经验")]
    public int requireExperience;

    /// <summary>
    /// 给予技能ID
    /// </summary>
	[ColumnMapping("给予技能ID")]
    public int skillID;

    /// <summary>
    /// 转化仙草数量
    /// </summary>
	[ColumnMapping("转化仙草数量")]
    public int transformationItemCount;

    /// <summary>
    /// 克制职业类ID
    /// </summary>
	[ColumnMapping("克制职业类ID")]
    public int JobID;

    /// <summary>
    /// 对克制职业类杀伤加成
    /// </summary>
	[ColumnMapping("对克制职业类杀伤加成")]
    public int additionDamage;

    /// <summary>
    /// 对克制职业类伤害吸收
    /// </summary>
	[ColumnMapping("对克制职业类伤害吸收")]
    public int reduceDamge;

    /// <summary>
    /// 对克制职业类攻击躲避
    /// </summary>
	[ColumnMapping("对克制职业类攻击躲避")]
    public int dodge;

    /// <summary>
    /// 对克制职业类命中提升
    /// </summary>
	[ColumnMapping("对克制职业类命中提升")]
    public int hitRate;

    /// <summary>
    /// 战斗力提升
    /// </summary>
	[ColumnMapping("战斗力提升")]
    public int combatValue;

    /// <summary>
    /// 缩放比例
    /// </summary>
    [ColumnMapping("模型缩放比例")]
    public int scale;

    /// <summary>
    /// No column name is attached, so no table column feeds this field.
    /// </summary>
    public int extraSummonRate;
}

/// <summary>
/// 精灵抽奖配置
/// </summary>
[Serializable]
public class LotteryElfConfig
{
    /// <summary>
    /// 序列
    /// </summary>
    [ColumnMapping("序列ID")]
    public int index;

	/// <summary>
    /// 类型
    /// </summary>
	[ColumnMapping("分类ID")]
	public int type;

	/// <summary>
    /// 奖励物品
    /// </summary>
	[ColumnMapping("物品ID")]
	public int itemId;

	/// <summary>
    /// 道具数量
    /// </summary>
	[ColumnMapping("数量")]
	public int itemCount;
}

/// <summary>
/// 精灵配置表
/// </summary>
[Serializable]
public class ElfConfigInfo
{
    /// <summary>
    /// 精灵ID
    /// </summary>
    [ColumnMapping("精灵ID")]
    public int Id;

    /// <summary>
    /// 精灵名称
    /// </summary>
    [ColumnMapping("精灵名称")]
    public string Name;

    /// <summary>
    /// 精灵图标
    /// </summary>
    [ColumnMapping("ICONID")]
    public string IconId;

    /// <summary>
    /// 模型ID
    /// </summary>
    [ColumnMapping("模型ID")]
    public int ModleId;

    /// <summary>
    /// 合成碎片名称
    /// </summary>
    [ColumnMapping("合成碎片名称")]
    public string NeedChipName;
    /// <summary>
    /// 精灵碎片ID
    /// </summary>
    [ColumnMapping("合成碎片ID")]
    public int NeedChipId;

    /// <summary>
    /// 合成精灵数量
    /// </summary>
    [ColumnMapping("数量")]
    public int NeedChipNum;

    /// <summary>
    /// 卓越属性ID
    /// </summary>
    [ColumnMapping("卓越属性ID")]
    public int ExcellenceId;

    /// <summary>
    /// 初始值
    /// </summary>
    [ColumnMapping("初始卓越属性值")]
    public int ExcellenceProperty;
    
    /// <summary>
    /// 特殊属性
    /// </summary>
    [ColumnMapping("特殊属性ID")]
    public int SpecialID;

    /// <summary>
    /// 初始值
    /// </summary>
    [ColumnMapping("初始特殊属性值")]
    public int SpecialProperty;

    /// <summary>
    /// 攻击力
    /// </summary>
    [ColumnMapping("初始攻击力")]
    public int AttackValue;

    /// <summary>
    /// 防御力
    /// </summary>
    [ColumnMapping("初始防御力值")]
    public int DefendValue;

    /// <summary>
    /// 生命值
    /// </summary>
    [ColumnMapping("初始生命值")]
    public int HpValue;

    /// <summary>
    /// 战斗力
    /// </summary>
    [ColumnMapping("初始战斗力")]
    public int PowerValue;

    /// <summary>
    /// 精灵描述
    /// </summary>
    [ColumnMapping("描述")]
    public string Description;
    /// <summary>
    /// 精灵等级效果描述
    /// </summary>
    [ColumnMapping("攻击")]
    public int AttDescription;

    /// <summary>
    /// 精灵等级效果描述
    /// </summary>
    [ColumnMapping("防御")]
    public int DefDescription;

    /// <summary>
    /// 精灵等级效果描述
    /// </summary>
    [ColumnMapping("生命")]
    public int HpDescription;

    /// <summary>
    /// 升级所加特殊属性-格式：A%B；A、B特殊属性价值对应的数值，A+B=1
    /// </summary>
    [ColumnMapping("升级特殊属性")]
    public string UpValue;
    /// <summary>
    /// 进化所加特殊属性-格式：A%B；A、B特殊属性价值对应的数值，A+B=1
    /// </summary>
    [ColumnMapping("进化特殊属性")]
    public string AdValue;
}

/// <summary>
/// 精灵升级和属性
/// </summary>
[Serializable]
public class ElfLevelUpInfo
{
    /// <summary>
    /// ID
    /// </summary>
    [ColumnMapping("精灵ID")]
    public int ElfID;

    /// <summary>
    /// 新：等级
    /// </summary>
    [ColumnMapping("属性等级")]
    public int Level;
    
    /// <summary>
    /// 需求名字
    /// </summary>
    [ColumnMapping("升级道具名称")]
    public string NeedItemName;

    /// <summary>
    /// 需求物品ID
    /// </summary>
    [ColumnMapping("升级道具ID")]
    public int NeedItemID;

    /// <summary>
    /// 需求物品数量
    /// </summary>
    [ColumnMapping("数量")]
    public int NeedItemNum;

    /// <summary>
    /// 卓越属性累计加成
    /// </summary>
    [ColumnMapping("卓越属性累计加成")]
    public int ExcellenceValue;

    /// <summary>
    /// 攻击力
    /// </summary>
    [ColumnMapping("攻击力")]
    public int AttackValue;

    /// <summary>
    /// 防御力
    /// </summary>
    [ColumnMapping("防御力")]
    public int DefendValue;

    /// <summary>
    /// 生命值
    /// </summary>
    [ColumnMapping("生命值")]
    public int HpValue;

    /// <summary>
    /// 战斗力
    /// </summary>
    [ColumnMapping("战斗力")]
    public int Power;
    
    /// <summary>
    /// 品质
    /// </summary>
    [ColumnMapping("品质")]
    public int quality;
}

/// <summary>
/// 精灵进化
/// </summary>
[Serializable]
public class ElfAdvancedInfo
{
    /// <summary>
    /// ID
    /// </summary>
    [ColumnMapping("精灵ID")]
    public int ElfID;

    /// <summary>
    /// 新：升级ID
    /// </summary>
    [ColumnMapping("进化ID", "升级ID")]
    public int AdvancedID;
    
    /// <summary>
    /// 名称
    /// </summary>
    [ColumnMapping("名称")]
    public string Name;

    /// <summary>
    /// 需要的碎片
    /// </summary>
    [ColumnMapping("消耗碎片名称")]
    public string NeedChipName;


    /// <summary>
    /// 需要碎片ID
    /// </summary>
    [ColumnMapping("消耗碎片ID")]
    public int NeedChipID;

    /// <summary>
    /// 碎片数量
    /// </summary>
    [ColumnMapping("消耗碎片数量")]
    public int NeedChipNum;

    /// <summary>
    /// 属性1ID
    /// </summary>
    [ColumnMapping("特殊属性1ID")]
    public int Special1ID;

    /// <summary>
    ///属性1值
    /// </summary>
    [ColumnMapping("属性1值")]
    public int Value1;

    /// <summary>
    /// 属性2ID
    /// </summary>
    [ColumnMapping("特殊属性2ID")]
    public int Special2ID;

    /// <summary>
    /// 属性2值
    /// </summary>
    [ColumnMapping("属性2值")]
    public int Value2;

    /// <summary>
    /// 属性3ID
    /// </summary>
    [ColumnMapping("特殊属性3ID")]
    public int Special3ID;

    /// <summary>
    /// 属性3值
    /// </summary>
    [ColumnMapping("属性3值")]
    public int Value3;

    /// <summary>
    /// 属性4ID
    /// </summary>
    [ColumnMapping("特殊属性4ID")]
    public int Special4ID;

    /// <summary>
    /// 属性4值
    /// </summary>
    [ColumnMapping("特殊属性4值")]
    public int Value4;

    /// <summary>
    /// 属性5ID
    /// </summary>
    [ColumnMapping("特殊属性5ID")]
    public int Special5ID;

    /// <summary>
    /// 属性5值
    /// </summary>
    [ColumnMapping("特殊属性5值")]
    public int Value5;

    /// <summary>
    /// 背包战斗力提升
    /// </summary>
    [ColumnMapping("战斗力提升")]
    public int Power;

    /// <summary>
    /// 进化效果
    /// </summary>
    [ColumnMapping("进化效果")]
    public string AdvancedDes;
}

#region 美女NPC UI引导
/// <summary>
/// One row is one step of a guide. GuildID names the guide, GuildIndex orders its steps, and
/// GuildIsOver marks the last one. OpenTaskID below chooses between OpenTaskID1 and OpenTaskID2.
/// </summary>
[Serializable]
public class GuildData
{
    /// <summary>
    /// 各步骤的等级开启条件
    /// </summary>
    [ColumnMapping("开放等级")]
    public int OpenLevel;

    /// <summary>
    /// 各步骤出现对应任务ID1
    /// </summary>
    [ColumnMapping("开放任务ID")]
    public int OpenTaskID1;

    /// <summary>
    /// 各步骤出现对应任务ID2
    /// </summary>
    [ColumnMapping("开放任务ID1")]
    public int OpenTaskID2;
    /// <summary>
    /// 任务名称
    /// </summary>
    [ColumnMapping("任务名称")]
    public string TaskName;

    /// <summary>
    /// Picks the task ID by the current player's camp each time it is read. Camp 1 gives
    /// OpenTaskID1 and camp 2 gives OpenTaskID2. Any other camp, including 0, falls back to
    /// OpenTaskID1. PlayerManager.characterInfo must already be set when this is read.
    /// </summary>
    public int OpenTaskID
    {
        get {
            if (PlayerManager.characterInfo.camp == 1)
            {
                return OpenTaskID1;
            }
            if (PlayerManager.characterInfo.camp == 2)
            {
                return OpenTaskID2;
            }
            return OpenTaskID1;
        }
    } 

    /// <summary>
    /// 引导检测方法
    /// </summary>
    [ColumnMapping("检测方法")]
    public string CheckMethod;

    /// <summary>
    /// 引导前置方法
    /// </summary>
    [ColumnMapping("前置方法")]
    public string BeforeMethod;

    /// <summary>
    /// 引导ID
    /// </summary>
    [ColumnMapping("引导ID")]
    public int GuildID;

    /// <summary>
    /// 引导步骤
    /// </summary>
    [ColumnMapping("引导步骤")]
    public int GuildIndex;

    /// <summary>
    /// 是否结束
    /// </summary>
    [ColumnMapping("当前引导是否结束")]
    public int GuildIsOver;

    /// <summary>
    /// 是否显示美女NPC
    /// </summary>
    [ColumnMapping("是否显示npc")]
    public int ShowNpc;

    /// <summary>
    /// 美女NPC在界面显示位置
    /// </summary>
    [ColumnMapping("美女npc位置")]
    public float NpcPos;

    /// <summary>
    /// 美女NPC朝向
    /// </summary>
    [ColumnMapping("美女npc方向")]
    public int NpcDirec;

    /// <summary>
    /// 美女NPC是否镜像
    /// </summary>
    [ColumnMapping("美女npc镜像")]
    public int IsMirror;

    /// <summary>
    /// 引导话语
    /// </summary>
    [ColumnMapping("引导文字")]
    public string NpcWords;

    /// <summary>
    /// 是否任意区域
    /// </summary>
    [ColumnMapping("是否任意区域")]
    public int isAnyArea;

    /// <summary>
    /// 是否显示箭头
    /// </summary>
    [ColumnMapping("是否显示箭头")]
    public int ShowArrow;

    /// <summary>
    /// 箭头方向
    /// </summary>
    [ColumnMapping("箭头方向")]
    public int ArrowDir;

    /// <summary>
    /// 目标控件所在的面板
    /// </summary>
    [ColumnMapping("指向的控件的面板")]
    public string GuildPanel;

    /// <summary>
    /// 目标控件所在路径
    /// </summary>
    [ColumnMapping("指向的控件的路径")]
    public string objPath;

    /// <summary>
    /// 需要执行的方法
    /// </summary>
    [ColumnMapping("需要执行方法的所在的面板")]
    public string NeedMethodPanel;
    /// <summary>
    /// Panel, method name and parameter form one set. The panel is named in NeedMethodPanel, and
    /// all three are kept as text exactly as written in the table.
    /// </summary>
    [ColumnMapping("需要执行方法")]
    public string NeedMethod;
    /// <summary>
    /// The argument is stored as a string, and any conversion is left to the code that runs the
    /// method.
    /// </summary>
    [ColumnMapping("需要执行方法参数")]
    public string NeedMethodParam;

    /// <summary>
    /// 需要执行的方法1
    /// </summary>
    [ColumnMapping("需要执行方法1的所在的面板")]
    public string NeedMethodPanel1;
    /// <summary>
    /// Second, independent panel, method and parameter set, read the same way as the first.
    /// </summary>
    [ColumnMapping("需要执行方法1")]
    public string NeedMethod1;
    /// <summary>
    /// Argument for NeedMethod1, kept as text like NeedMethodParam.
    /// </summary>
    [ColumnMapping("需要执行方法1参数")]
    public string NeedMethodParam1;

    /// <summary>
    /// 开启新图标按钮
    /// </summary>
    [ColumnMapping("开启新图标按钮")]
    public int IsNewIcon;

    /// <summary>
    /// 开启新图标名字
    /// </summary>
    [ColumnMapping("开启新图标名字")]
    public string NewIconName;

    /// <summary>
    /// 剔除遮挡
    /// </summary>
    [ColumnMapping("剔除遮挡")]
    public int NeedCollider;

    /// <summary>
    /// 自动执行下一步
    /// </summary>
    public int AutoRunNext;

    /// <summary>
    /// 引导语音
    /// </summary>
    [ColumnMapping("引导语音")]
    public string AudioSource;

    /// <summary>
    /// 任务类型
    /// </summary>
    [ColumnMapping("任务类型")]
    public int MissionType;
    
    /// <summary>
    /// 任务时需要的道具
    /// </summary>
    [ColumnMapping("任务道具id")]
    public int MissionItmID;
}

/// <summary>
/// 开启系统提示配置
/// </summary>
[Serializable]
public class OpenSystemData
{
    /// <summary>
    /// 各步骤的等级开启条件
    /// </summary>
    [ColumnMapping("等级")]
    public int OpenLevel;

    /// <summary>
    /// 各步骤出现对应任务ID1
    /// </summary>
    [ColumnMapping("任务ID")]
    public int OpenTaskID1;

    /// <summary>
    /// 各步骤出现对应任务ID2
    /// </summary>
    [ColumnMapping("任务ID1")]
    public int OpenTaskID2;

    /// <summary>
    /// 开服天数
    /// </summary>
    [ColumnMapping("开服天数")]
    public int ServerDay;

    /// <summary>
    /// 开启相应功能
    /// </summary>
    [ColumnMapping("开启功能")]
    public string OpenName;

    /// <summary>
    /// 预告等级条件
    /// </summary>
    [ColumnMapping("预告等级")]
    public int AdLevel;

    /// <summary>
    /// 预告文字
    /// </summary>
    [ColumnMapping("预告内容")]
    public string AdContent;

    /// <summary>
    /// 解锁条件文字
    /// </summary>
    [ColumnMapping("解锁条件")]
    public string LockCondition;

    /// <summary>
    /// 功能简介文字
    /// </summary>
    [ColumnMapping("功能简介")]
    public string Introduce;

    /// <summary>
    /// Same camp rule as GuildData.OpenTaskID. Camp 1 gives OpenTaskID1, camp 2 gives OpenTaskID2,
    /// and any other value gives OpenTaskID1. The result depends on who the current player is at
    /// the moment of the read.
    /// </summary>
    public int OpenTaskID
    {
        get {
            if (PlayerManager.characterInfo.camp == 1)
                return OpenTaskID1;
            if (PlayerManager.characterInfo.camp == 2)
                return OpenTaskID2;
            return OpenTaskID1;
        }
        // Assignments are discarded. The value always comes from OpenTaskID1 or OpenTaskID2
        // through the getter.
        set { }
    }
}

#endregion

/// <summary>
///  根据系统开启的分页
/// </summary>
[Serializable]
public class OpenSystemPageData
{
    /// <summary>
    /// 系统分页类型
    /// </summary>
    [ColumnMapping("系统类型")]
    public int SystemType;

    /// <summary>
    /// 系统的分页文件
    /// </summary>
    [ColumnMapping("分页index")]
    public int SystemPage;
    
    /// <summary>
    /// 系统类型分页开启的类型
    /// </summary>
    [ColumnMapping("开放等级")]
    public int OpenLevel;
}
