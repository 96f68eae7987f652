/// <summary>
/// One recharge offer row: id, picture, price and returned currency as strings, a purchase limit
/// type and count, up to five item id and count pairs, and store product ids, area and a custom
/// parameter as strings. Fields are plain data; price and return values need parsing before any
/// arithmetic.
/// </summary>
[System.Serializable]
/// <summary>
/// 充值信息表
/// </summary>
public class Rechargeinfo
{
    [ColumnMapping("充值ID")]
    public int id;
    [ColumnMapping("图片名称")]
    public string pic;
    [ColumnMapping("充值价格")]
    public string Price;
    [ColumnMapping("返还元宝")]     
    public string ReturnYB;
    [ColumnMapping("限购类型")]
    public int type;
    [ColumnMapping("限购个数")]
    public int typecnt;
    [ColumnMapping("物品1")]
    public int item1;
    [ColumnMapping("物品1数量")]
    public int item1cnt;
    [ColumnMapping("物品2")]
    public int item2;
    [ColumnMapping("物品2数量")]
    public int item2cnt;
    [ColumnMapping("物品3")]
    public int item3;
    [ColumnMapping("物品3数量")]
    public int item3cnt;
    [ColumnMapping("物品4")]
    public int item4;
    [ColumnMapping("物品4数量")]
    public int item4cnt;
    [ColumnMapping("物品5")]
    public int item5;
    [ColumnMapping("物品5数量")]
    public int item5cnt;
    [ColumnMapping("googleid")]
    public string gid;

    [ColumnMapping("37id")]
    public string gid37;

    [ColumnMapping("area")]
    public string area;
    
    [ColumnMapping("自定义参数")]
    public string custom;


}
