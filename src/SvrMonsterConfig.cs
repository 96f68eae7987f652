using System;
using Cross;

/// <summary>
/// 服务器怪物配置（svr_monster）
/// monster 表：怪物id -> {id,name,lvl,...}
/// </summary>
public class SvrMonsterConfig : BaseConfig
{
    public Variant get_monster_data(long mid)
    {
        return Item("monster", mid);
    }
}
