/// <summary>
/// 养成外观挂在模型上的部位（养成配置 ava 的 pos）：3 衣服、6 武器（同角色装备的 pos），坐骑同 Const.EQP_POS_RIDE
/// </summary>
public enum Cloth_Type
{
    ATTACH_AVA_CLOTH = 3,
    ATTACH_AVA_WEAPON = 6,
    ATTACH_AVA_RIDE = 10,
}

/// <summary>
/// 养成的外观线（GetEduConfByIdAndLine 的 line）
/// </summary>
public enum Clth_group
{
    Clth_group_custom = 1,  // 默认外观线
}
