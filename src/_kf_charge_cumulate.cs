/*
 * Plain data holder with a running total, a card list and a sorted list for display.
 */
using System.Collections.Generic;

public class _kf_charge_cumulate
{
    public uint tcyb_kf;   //当前充值总数
    public List<msg_cards> cards;       //卡牌控制
    public List<msg_cards> c_confSort;  //进行排序后的信息显示
}
