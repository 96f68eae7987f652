using Cross;

/// <summary>
/// 物品模板（品质、外观模型，取自服务器物品配置 item 表的 conf：qual、model）
/// </summary>
public class ItemTemplate
{
    /// <summary>
    /// 品质
    /// </summary>
    public int quality;

    /// <summary>
    /// 外观模型id，0表示没有单独的模型
    /// </summary>
    public int modelId;
}

/// <summary>
/// 数据库的物品模板查询
/// </summary>
public static class DataBaseItemTemplate
{
    /// <summary>
    /// 按物品id取物品模板，物品配置中没有时返回null
    /// </summary>
    public static ItemTemplate GetItemTemplate(this DataBase db, int tpid)
    {
        Variant item = LoadConfigManager.svrItemConfig.get_item_conf(tpid);
        if (item == null || !item.ContainsKey("conf"))
        {
            return null;
        }
        ItemTemplate tpl = new ItemTemplate();
        Variant conf = item["conf"];
        tpl.quality = conf.ContainsKey("qual") ? conf["qual"]._int : 0;
        tpl.modelId = conf.ContainsKey("model") ? conf["model"]._int : 0;
        return tpl;
    }
}
