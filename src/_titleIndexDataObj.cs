/// <summary>
/// 排行榜一列的标题函数（rank_title.titleFuncAttr）：由排行类型（rank_reg_data.type）得出该列的标题
/// </summary>
public delegate string _titleIndexDataObj(uint rnk_tp);
