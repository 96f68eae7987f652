/// <summary>
/// 场景对象的种类（主角、其他玩家、怪物、NPC、宠物……）
/// </summary>
public enum ObjectType
{
    InvalidCharacter = 0,
    MajorCharacter = 1,
    RemoteCharacter = 2,
    Monster = 3,
    Npc = 4,
    Boss = 5,
    Elf = 6,
    Baobao = 7,
    Mount = 8,
}

/// <summary>
/// 实体类型（与 ObjectType 同一编号，供脚本按实体区分）
/// </summary>
public enum eEntityType
{
    /// <summary>
    /// Each member takes its ObjectType value, so a cast between the two enums keeps the meaning.
    /// For example, ObjectType.Boss (5) casts to eEntityType.Boss.
    /// </summary>
    Invalid = ObjectType.InvalidCharacter,
    Player = ObjectType.MajorCharacter,
    RemotePlayer = ObjectType.RemoteCharacter,
    Monster = ObjectType.Monster,
    Npc = ObjectType.Npc,
    Boss = ObjectType.Boss,
    Elf = ObjectType.Elf,
    Baobao = ObjectType.Baobao,
    Mount = ObjectType.Mount,
}

/// <summary>
/// 角色当前的形态：普通、骑乘、坐骑暂时收起、泰坦变身、抱着NPC
/// </summary>
public enum eReadyState
{
    Normal = 0,
    Mount = 1,
    HideMount = 2,
    Taitan = 3,
    HugNpc = 4,
}

/// <summary>
/// 角色的行为状态
/// </summary>
public enum ObjectState
{
    Idel = 0,
    /// <summary>
    /// Idle is a second name for Idel; both are 0 and compare equal.
    /// </summary>
    Idle = Idel,
    Run = 1,
    Attack = 2,
    Jump = 3,
    Dead = 4,
}

/// <summary>
/// 阵营关系（对主角而言）
/// </summary>
public enum AllianceType
{
    None = 0,
    Self = 1,
    Friend = 2,
    EnemyPlayer = 3,
    FriendMonster = 4,
    EnemyMonster = 5,
    Neutral = 6,
}

/// <summary>
/// 场景里用到的层（值即层号）
/// </summary>
public enum SceneLayer
{
    Default = 0,
    /// <summary>
    /// The values are Unity layer indices. For a layer mask, shift 1 by the value: Monster 22 gives
    /// 1 &lt;&lt; 22.
    /// </summary>
    Item = 19,
    RemotePlayer = 20,
    Npc = 21,
    Monster = 22,
    NguiModel = 23,
}

/// <summary>
/// 头顶飘字的用途（决定图字前缀）
/// </summary>
public enum HeadWordsUsage
{
    /// <summary>
    /// These members have no explicit values, so they count up from 0 in the order listed.
    /// </summary>
    Experience,
    Life,
    MosnterDropBlooad,
    PlayerDropBlood,
    ShellReduceDamage,
    baoji,
    Burning,
    BitMapWords,
}

/// <summary>
/// 跳跃（跨越点）过程中的阶段
/// </summary>
public enum JumpingState
{
    None,
    JumpNormal,
    JumpToMiddle,
    JumpFromMiddle,
    JumpUp,
    JumpMove,
    JumpDown,
    jumpOver,
}

/// <summary>
/// 跨越点的跳法：普通一跳、经中点两段跳、上升-飞行-下落
/// </summary>
public enum JumpType
{
    Normal,
    Middle,
    UpDown,
}

/// <summary>
/// 跳跃动作种类，值为跳跃动作表“技能种类”列（JumpActionConfig.FlyActionType）
/// </summary>
public enum JumpActionType
{
    normal = 1,
    jumptomiddle = 2,
    jumpfrommiddle = 3,
    Up = 4,
    fly = 5,
    down = 6,
}

/// <summary>
/// 飞行动作种类，与跳跃动作表“技能种类”列同一编号
/// </summary>
public enum FlyActionType
{
    /// <summary>
    /// The numbers match JumpActionType, so a value read for one enum can be cast to the other
    /// without translation. Neither enum defines 0.
    /// </summary>
    normal = JumpActionType.normal,
    jumptomiddle = JumpActionType.jumptomiddle,
    jumpfrommiddle = JumpActionType.jumpfrommiddle,
    Up = JumpActionType.Up,
    fly = JumpActionType.fly,
    down = JumpActionType.down,
}

/// <summary>
/// 飞行动作的附加类型，值为跳跃动作表“附加类型”列（0 表示不限）
/// </summary>
public enum FlyActionSpecType
{
    None = 0,
}

/// <summary>
/// 延迟执行的表现（伤害分段飘字等）
/// </summary>
public enum DelayActionType
{
    DamageAction,
}
