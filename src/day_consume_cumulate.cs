/*
 * Plain data holder with today's spending total, a card list and a sorted list for display.
 */
using System.Collections.Generic;

public class day_consume_cumulate
{
    public uint tcyb_day_xf;   //今日消费总数
    public List<msg_cards> cards;       //卡牌控制
    public List<msg_cards> c_confSort;  //进行排序后的信息显示
}
