/*
 * Tracks reward state for the online and offline reward panels and works out how many times the
 * player can still enter a level. OlAwardData registers its handlers when it is constructed.
 * Requests with tp 40 and 41 come back to set_undo_data and mode_undo_data, which update the
 * pending-experience list on PlayerManager.characterInfo and refresh GUIManager.PadGiftBad.
 * Offline-time responses are merged into one kept object and passed to InitOffLine.
 * PlayerEnterData reads the server level and share configs, plus the player's share records, to
 * build free_cnt and buy_cnt counts.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;


public class rank_act_info
{
	public bool is_get = false;				//是否已领
	public bool can_get = false;			//是否可领
	public uint rnk_begin = 0;				//开始名次
	public uint rnk_end = 0;				//结束名次
}

/// <summary>
/// 活动副本副本类
/// </summary>
public class cur_select_act
{
	public uint id = 0;				//活动id
	public string type = string.Empty;				//活动类型
	public uint mode = 0;				//模式：1普通 2精英 3挑战
	public Variant svrConf = null;	// 通过的配置
}


public class OlAwardData
{
	public olAwardInfoC _olAwardInfo = new olAwardInfoC();	//用于离线漫游
	public NetSocket.Request.s2c_get_ol_tm_res _chaOflTmData = new NetSocket.Request.s2c_get_ol_tm_res();	//用于获取离线信息

	/// <summary>
	/// Handlers are live only after an instance exists. Ids 40 and 41 match the tp values set by
	/// GetUndoExp and GetUndoExpAwd, so each reply goes to the handler for its request.
	/// </summary>
	public OlAwardData()
	{
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(40, set_undo_data);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(41, mode_undo_data);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_olawd_res>(setOlAwardInfo);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_get_ol_tm_res>(on_get_ol_tm_res);
	}

	/// <summary>
	/// 获取待领取经验
	/// </summary>
	public void GetUndoExp()
	{
		var request = new NetSocket.Request.c2s_ply_msg();
		request.tp = 40;
		NetworkManager.ClientHandle.Send(request);
	}

	/// <summary>
	/// 待领的经验条，领取奖励( 
	/// 金币领=1 钻石领=2  
	/// 金币全部=3 钻石全部=4
	/// )
	/// </summary>
	public void GetUndoExpAwd(int cost_tp, int exp_tp = 0)
	{
		var request = new NetSocket.Request.c2s_ply_msg();
		request.tp = 41;
		// exp_tp is echoed back, and mode_undo_data uses it to find which can_get_lst entry to
		// remove when cost_tp is 1 or 2.
		request.exp_tp = (uint)exp_tp;
		request.cost_tp = cost_tp;
		NetworkManager.ClientHandle.Send(request);
	} 

	public void set_undo_data(NetSocket.Request.s2c_ply_msg data)
	{
		// A reply with a null data_lst leaves both the stored list and the panel unchanged.
		if (data.data_lst != null)
		{			
			PlayerManager.characterInfo.undo_data_ = data.data_lst;
			GUIManager.PadGiftBad.UndoExpRes();
		} 
	}

	/// <summary>
	/// Applies a claim to the local copy of the list instead of fetching it again. If nothing is
	/// stored, it returns without refreshing the UI. Any cost_tp other than 1 to 4 changes nothing
	/// in the list but still refreshes the panel.
	/// </summary>
	public void mode_undo_data(NetSocket.Request.s2c_ply_msg value)
	{
		msg_data_lst data = get_undo_data();		
		if (data != null)
		{
		 	List<msg_can_get_lst> can_get_lst = data.can_get_lst;
			if (value.cost_tp == 1 || value.cost_tp == 2)
			{				
				for (int i = 0; i < can_get_lst.Count; i++)
					if (can_get_lst[i].tp == value.exp_tp)
					{
						// Only the first entry with a matching tp is removed. The break stops the
						// loop before the shifted indices are visited.
						can_get_lst.RemoveRange(i, 1);
					break;
					}
			}
			else if (value.cost_tp == 3 || value.cost_tp == 4)
			data.can_get_lst = new List<msg_can_get_lst>();
			GUIManager.PadGiftBad.UndoExpRes();
		} 
	}

	/// <summary>
	/// Only the first element of undo_data_ is used. Both a null list and an empty list give null.
	/// </summary>
	public msg_data_lst get_undo_data()
	{
		if (PlayerManager.characterInfo.undo_data_ != null && PlayerManager.characterInfo.undo_data_.Count > 0)
			return PlayerManager.characterInfo.undo_data_[0];
		return null;
	}
	
	public void GetOlAward()
	{
		var request = new NetSocket.Request.c2s_get_olawd();
		NetworkManager.ClientHandle.Send(request);
	}

	public void GetChaOLTm()
	{
		var request = new NetSocket.Request.c2s_get_ol_tm();
		request.tp = 1;
		NetworkManager.ClientHandle.Send(request);
	}

	public void GetChaOflTmAwd(uint tp)
	{
		var request = new NetSocket.Request.c2s_get_ol_tm();
		request.tp = tp;
		if (_chaOflTmData != null)
		{
			// ofla_tm comes from the last offline-time response. Before any response arrives, it
			// is read from the object created in the field initializer.
			request.ofl_tm = (int)_chaOflTmData.ofla_tm;
		}
		NetworkManager.ClientHandle.Send(request);
	}

    public void setOlAwardInfo(NetSocket.Request.s2c_get_olawd_res msgData)
    {
        if (msgData != null)
        {
            // Stores the local timer value at the moment the reply arrives, next to the tmleft the
            // server sent.
            _olAwardInfo.starttime = APP.Instance.timer.getTimer();
            _olAwardInfo.res = msgData.res;
            _olAwardInfo.gid = msgData.gid;
            _olAwardInfo.tmleft = msgData.tmleft;
        }  
    }

	public void on_get_ol_tm_res( NetSocket.Request.s2c_get_ol_tm_res msgData)
	{
		if (msgData != null)
		{
			// The first response is kept by reference. Later responses are copied field by field
			// into that same instance, so the object passed to InitOffLine keeps its identity.
			if (_chaOflTmData == null)
			{
				_chaOflTmData = msgData;
			}
			else
			{
				_chaOflTmData.world_lvl = msgData.world_lvl;
				_chaOflTmData.ofla_tm = msgData.ofla_tm;
				_chaOflTmData.tp = msgData.tp;
				_chaOflTmData.ldol_tm = msgData.ldol_tm;
				_chaOflTmData.ldol_fetched = msgData.ldol_fetched;
				_chaOflTmData.lwol_tm = msgData.lwol_tm;
				_chaOflTmData.lwol_fetched = msgData.lwol_fetched;
				_chaOflTmData.gld_cost = msgData.gld_cost;
				_chaOflTmData.yb_cost = msgData.yb_cost;
				_chaOflTmData.bndyb_add = msgData.bndyb_add;
				_chaOflTmData.bb_add_exp = msgData.bb_add_exp;
				_chaOflTmData.dan_add_exp = msgData.dan_add_exp;
				_chaOflTmData.ol_add_exp = msgData.ol_add_exp;
				_chaOflTmData.awd = msgData.awd;
				_chaOflTmData.item_cnt_cost = msgData.item_cnt_cost;
				_chaOflTmData.item_cnt_other_cost = msgData.item_cnt_other_cost;
			}
			GUIManager.PadGiftBad.InitOffLine(_chaOflTmData);
		}
	}
}


public class olAwardInfoC
{
	public uint gid = 0;
	public uint tmleft = 0;
	public int starttime = 0;
	public uint aid = 0;
	public int res = -9999999;
};

public class PlayerEnterData
{
	public PlayerEnterData()
	{
	}
	 
	/// <summary>  
	// 活动对应的剩余和购买次数
	/// </summary>
	public Variant get_lvl_cnt_str(uint ltpid)
	{
		// Both values come from levelData and are returned as a group keyed free_cnt and buy_cnt,
		// the same shape GetLevelCntInfo returns.
		int free_cnt = GameDataManager.levelData.get_lvl_residue_cnt(ltpid);
		int buy_cnt = GameDataManager.levelData.GetCanBuyCnt(ltpid);
		return APP.createGroup("free_cnt", free_cnt, "buy_cnt", buy_cnt);
	}

	//"diff_lvl": [ { "lv": 1},{"lv": 2},{"lv": 3}]
	public Variant GetDiff(Variant data)
	{
		// With three diff_lvl entries and no passing attchk, the result is lv 1, max 2. Without
		// diff_lvl the result is lv 1, max 0.
		int maxDiff = 0;
		int minDiff = 1;
		if (data == null)
		{
			return null;
		}

		if (data.ContainsKey("diff_lvl"))
		{
			foreach (Variant obj in data["diff_lvl"]._intDct)
			{
				// Entries without attchk are skipped. The first entry whose check passes decides
				// lv.
				if (obj.ContainsKey("attchk") && checks.is_attchk(obj["attchk"], PlayerManager.characterInfo))
				{
					minDiff = (int)obj["lv"];
					break;
				}
			}

			maxDiff = data["diff_lvl"]._intDct.Count - 1;
		}

		return APP.createGroup("lv", minDiff, "max", maxDiff);
	}

	/// <summary>
	/// Adds configured allowances rather than remaining ones. A level with no config returns 0.
	/// </summary>
	public int GetLevelTallCntInfo(uint ltpid, int diff = 1)
	{
		Variant svrLevelConfig = LoadConfigManager.svrLevelConfig.get_level_data(ltpid);
		if (svrLevelConfig == null)
		{
			return 0;
		}
		Variant diffLevel = svrLevelConfig["diff_lvl"][diff];
		Variant d_lvl = new Variant();
		//首通配置
		if (diffLevel.ContainsKey("cost_ch"))
		{
			Variant cost_ch = new Variant();
			// Only the first cost_ch entry is read. Its first cost share tp picks the shared-count
			// config.
			foreach (Variant costCh in diffLevel["cost_ch"]._intDct)
			{
				cost_ch = costCh;
				break;
			}
			int tp = (int)cost_ch["cost"][0]["share"][0]["tp"];
			Variant d_generalConf = LoadConfigManager.svrGeneralConfig.GetLevelShare((uint)tp);
			if (d_generalConf != null)
			{
				if (GameDataManager.vipInfoData.isVip())
				{
					// In the shared branch a VIP gets buycnt plus vipbuycnt.
					d_lvl["buy_cnt"] = d_generalConf["buycnt"]._int + d_generalConf["vipbuycnt"]._int;
				}
				else
				{
					d_lvl["buy_cnt"] = d_generalConf["buycnt"];
				}
				d_lvl["free_cnt"] = d_generalConf["dailyrep"];
			}
		}
		else//普通副本
		{
			if (svrLevelConfig.ContainsKey("canbuy_enter_lvl_conf"))
			{
				Variant canbuyEnterLvlConf = svrLevelConfig["canbuy_enter_lvl_conf"][0];
				d_lvl["buy_cnt"] = canbuyEnterLvlConf["buycnt"];
				if (GameDataManager.vipInfoData.isVip())
				{
					// In the normal branch a VIP's count replaces buycnt with vipbuycnt instead of
					// adding the two.
					d_lvl["buy_cnt"] = canbuyEnterLvlConf["vipbuycnt"];
				}
			}
			if ((int)svrLevelConfig["dalyrep"] > 0)
			{
				d_lvl["free_cnt"] = svrLevelConfig["dalyrep"]._int;
			}
			else
			{
				d_lvl["free_cnt"] = 0;
			}
		}
		return d_lvl["free_cnt"]._int + d_lvl["buy_cnt"]._int;
	}

	/// <summary>  
	// 活动对应的剩余和购买次数
	/// </summary>
	public Variant GetLevelCntInfo(uint ltpid, int diff = 1)
	{
		// Tries three sources in order: the share config together with the player's share record,
		// the share config alone, then levelData through get_lvl_cnt_str. Returns null only when
		// the level has no config.
		Variant svrLevelConfig = LoadConfigManager.svrLevelConfig.get_level_data(ltpid);
		if(svrLevelConfig == null)
		{
			return null;
		}
		Variant diffLevel = svrLevelConfig["diff_lvl"][diff];
		Variant d_lvl;
		//首通配置
		if (diffLevel.ContainsKey("cost_ch")) 
		{
			d_lvl = new Variant();
			Variant cost_ch = new Variant(); 
			foreach (Variant costCh in diffLevel["cost_ch"]._intDct)
			{
				cost_ch = costCh; 
				break;
			} 
			int tp = (int)cost_ch["cost"][0]["share"][0]["tp"];
			Variant d_generalConf = LoadConfigManager.svrGeneralConfig.GetLevelShare((uint)tp);
			msg_lvlshare lvlShare = GameDataManager.levelData.GetLvlShareByTp( (uint)tp); 
			if (lvlShare != null && d_generalConf != null)
			{
				uint buyCnt = lvlShare.buycnt;
				int dbuycnt = 0;
				int buyCntTotle = d_generalConf["buycnt"]._int + d_generalConf["vipbuycnt"]._int;
				// Values at or below -9999999 are ignored, so dbuycnt stays 0.
				if (lvlShare.costbuycnt > -9999999)
				{
					dbuycnt = lvlShare.costbuycnt;
				}
				// For a VIP with buycnt 2 and vipbuycnt 3, a record buycnt of 1 gives 1 < 5, so
				// buyCnt becomes 4.
				if(PlayerManager.characterInfo.vip > 0)
				{
					if(buyCnt + dbuycnt < buyCntTotle)
					{
						buyCnt = buyCnt + d_generalConf["vipbuycnt"]._uint;
					}
				}
				else
				{
					// For a non-VIP with buycnt 2 and vipbuycnt 3, a record buycnt of 4 gives 4 >
					// 2 and then 4 - 3 = 1. A record buycnt of 3 or less would give 0.
					if(buyCnt + dbuycnt > d_generalConf["buycnt"]._int)
					{
						if(buyCnt > d_generalConf["vipbuycnt"]._uint)
						{
							buyCnt = buyCnt - d_generalConf["vipbuycnt"]._uint;
						}
						else
						{
							buyCnt = 0;
						}
					}
				}
				d_lvl["buy_cnt" ] = buyCnt;
				d_lvl["free_cnt"] = lvlShare.cntleft;
			} 
			else if (d_generalConf != null)
			{
				// With no share record for the player, the maximum counts from config are
				// reported. A missing key gives a buy count of 0.
				if (PlayerManager.characterInfo.vip > 0)
				{
					if (d_generalConf.ContainsKey("buycnt") && d_generalConf.ContainsKey("vipbuycnt"))
						d_lvl["buy_cnt"] = d_generalConf["buycnt"]._int + d_generalConf["vipbuycnt"]._int;
					else
						d_lvl["buy_cnt"] = 0;
				}
				else if (d_generalConf.ContainsKey("buycnt"))
				{
					d_lvl["buy_cnt"] = d_generalConf["buycnt"]._int;
				}
				else
                {
					d_lvl["buy_cnt"] = 0;
				}
				d_lvl["free_cnt"] = d_generalConf["dailyrep"]._int;
			}
			else if (d_generalConf == null)
			{
				d_lvl = get_lvl_cnt_str(ltpid);
			}
		}
		else 
        {
			d_lvl = get_lvl_cnt_str(ltpid);
        }
		return d_lvl;
	}
}
