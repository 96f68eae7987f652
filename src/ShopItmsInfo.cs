/// <summary>
/// 商城里出售的一项（商城配置 svr_market 与服务器下发的限购、折扣）
/// </summary>
[System.Serializable]
public class ShopItmsInfo
{
    public uint item_id;    //物品id（有时给的是 tpid）
    public uint tpid;
    public uint bndyb;      //绑定元宝价，大于0时用绑元购买
    public uint hexp;       //荣誉价，大于0时用荣誉购买
    public uint daycanbuy;  //每天限购的个数，0为不限
    public uint showeff;    //角标特效：1热销 2必备
    public uint cntleft;    //打折剩余次数（服务器已按折扣算好价格）
}

/// <summary>
/// 商城的购买方式（即 mktp）
/// </summary>
public enum Market_tp
{
    golden = 1,     //元宝
    rongyu = 3,     //荣誉
    Bindins = 7,    //绑定元宝
}
