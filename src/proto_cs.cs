/*
 * Declares three plain data holders with public fields and no behaviour; their dictionaries and
 * lists start out null, so code using them must create them first.
 */
using System.Collections.Generic;

public class item_can_buy
{
	/// <summary>
	/// These four dictionaries share one shape, a uint key mapped to a sell entry.
	/// </summary>
	public Dictionary<uint, sell> bndsell;
	public Dictionary<uint, sell> sell;
	public Dictionary<uint, sell> clan;
	public Dictionary<uint, sell> hsell;
	public market_data market_data;
}

public class rich__man_data
{
	public uint cur_gate;
	public uint cur_step;
	public uint mov_to_step;
	public uint next_throw_tm;
	public uint bndyb_buy_cnt;
	public uint richman_leftcnt;
	public List<msg_richmanlog> richmanlog;
}

public class curr_feed_back
{
	public uint id;
	public bool isgot;
	public List<msg_ques> ques;
	public List<msg_itm> ques_itm;
}
