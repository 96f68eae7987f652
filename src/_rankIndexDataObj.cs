/// <summary>
/// 排行榜一列的取值函数（rank_title.valueFuncAttr）：由排行项和它在榜中的下标得出该列显示的文字
/// </summary>
public delegate string _rankIndexDataObj(msg_rank_info info, int index);
