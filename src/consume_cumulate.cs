/*
 * Plain data holder with a spending total, a card list and a sorted list for display.
 */
using System.Collections.Generic;

public class consume_cumulate
{
    public uint tcyb_xf;   //当前消费总数
    public List<msg_cards> cards;       //卡牌控制
    public List<msg_cards> c_confSort;  //进行排序后的信息显示
}
