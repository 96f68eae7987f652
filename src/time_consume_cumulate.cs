/*
 * Plain data holder with a cumulative total, a card list and a sorted list for display.
 */
using System.Collections.Generic;

public class time_consume_cumulate
{
    public uint tcyb_xf2;       //消费累计宝石总数
    public List<msg_cards> cards;       //卡牌控制
    public List<msg_cards> c_confSort;  //进行排序后的信息显示
}
