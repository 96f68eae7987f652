/// <summary>
/// 装备部位（物品表 conf.pos，SvrItemConfig.getEqpPosByTpid）：
/// 3 衣服（身体外观，养成的时装也显示在这里），6 武器（养成的武器外观也显示在这里），13 宝宝（宠物，同 Const.EQP_POS_PET）。
/// 与选角界面 CharacterBuilder 用 pos 3 / pos 6 取身体和武器外观一致。
/// </summary>
public enum icon_type
{
    clothing = 3,
    weapon_right_ = 6,
    monster = 13,
}
