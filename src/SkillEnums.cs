/// <summary>
/// 技能特效的绑点（SkillManager.GetBindPoint 按它找模型上的挂点）
/// </summary>
public enum BindPointType
{
    Default,
    RightHand,
    LeftHand,
    Chest,
    Head,
    Root,
    LeftFoot,
    RightFoot,
    Whole,
    Weapon,
}

/// <summary>
/// 技能特效的移动方式
/// </summary>
public enum MoveType
{
    Direct,             // 直接在绑点播放
    Bullet,             // 飞行子弹，碰撞目标
    BulletNoCollider,   // 飞行子弹，不检测碰撞
}

/// <summary>
/// 技能特效的目标
/// </summary>
public enum TargetType
{
    Self,
    Other,
    Monster,
}

/// <summary>
/// 背包物品的分类页（BaseItemTemplate.CheckItemClassifyType 按总类比对）
/// </summary>
public enum eBagItemClassifyType
{
    None,
    All,
    Equip,
    Material,
    Medicine,
    Gem,
    Food,
    Others,
}
