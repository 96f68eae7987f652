/*
 * Keeps the client-side state for a set of player features and carries their network traffic.
 * Request methods build a c2s_ply_msg (or c2s_camp_msg), set a tp number, usually a subtp, and any
 * payload, then send it through NetworkManager.ClientHandle. The constructor registers s2c_ply_msg
 * handlers by number, and most numbers match the tp of the requests. Handlers cache reply data in
 * private fields and then refresh GUIManager panels or other GameDataManager stores. Many handlers
 * patch an object that an earlier reply must already have stored, so the order of replies matters.
 */
using System;
using System.Collections.Generic;
using NetSocket.Request;
using Cross;

public class PlayerFunData
{
	/// <summary>
	/// One-shot callback: SetChangeLineAction stores it, and OnChangeLine runs it and then clears
	/// it.
	/// </summary>
	private Action onChangeLine;
	/// <summary>
	/// Remaining purchase counts merged from every tp 28 reply. It stays null until the first
	/// reply, and GetItemLeftCanBuyCnt reports that as -1.
	/// </summary>
	private item_can_buy _itemCanBuyData;
	
	//BossKiller
	protected Dictionary<uint,msg_k_boss> _bosskiller;
	/// <summary>
	/// Holds one pending callback for GetItemPkgs. A later request with a callback overwrites it,
	/// and PkgsItemBack clears it after calling it once.
	/// </summary>
	private Action<PackUpItemInfo> _pkgBackFun = null;
	private s2c_ply_msg _updateDailyData;

	public s2c_ply_msg _lockData;

	protected s2c_ply_msg _monthInvestInfo;
	/// <summary>
	/// A nonzero value is what IsMonthInvesting reports as an active month investment.
	/// </summary>
	protected uint _month_yb;
	protected s2c_ply_msg _uplvlInvestInfo;
	/// <summary>
	/// A nonzero value is what IsUplvlInvesting reports, and uplvlInvestAll exposes the amount.
	/// </summary>
	protected uint _uplvl_invest_yb;
	/// <summary>
	/// Replaced whole by investment subtype 10. Subtypes 8 and 9 then patch start_time and retget
	/// on this same object.
	/// </summary>
	protected s2c_ply_msg _weekInvestInfo;
	/// <summary>
	/// Set by showWeekRemind to true when the current week-investment day is not yet listed in
	/// retget.
	/// </summary>
	protected bool _isWeektouzi_hasawd;
	private bool _isWeekHadInvest;
	protected bool _isUpLvltouzi_hasawd;
	public int JoinWorldExp = 0;
	
	/// <summary>
	/// Replaced by offline-robot subtype 1. Subtype 6 copies only offline_time into it.
	/// </summary>
	public s2c_ply_msg offlineData;
	public s2c_ply_msg _chessGameInfo;

	/// <summary>
	/// Key 1 holds answer_list and key 2 holds sec_answer_list from quiz subtype 1. Subtype 3
	/// appends single results to the list chosen by answertype.
	/// </summary>
	public Dictionary<int, List<msg_answer_list>> answerdata;
	public float qaleftTime;
	/// <summary>
	/// Server-clock milliseconds at which the quiz timer ends: cur_server_tm + start_tm * 1000. For
	/// example, start_tm 30 at server time 1,000,000 gives 1,030,000.
	/// </summary>
	public long EndTime;
	public uint award_flag;

	/// <summary>
	/// Rebuilt by rich-man subtype 1. Subtypes 2 to 6 patch single fields on it.
	/// </summary>
	private rich__man_data _richmanData;
	private curr_feed_back _currFeedBackInfo;
	private bool _needMarryTrans;

	/// <summary>
	/// Each of these five lists is filled by one subtype (1 to 5) of message 78 in SaveAppActDate.
	/// </summary>
	private List<msg_app_act> _app_act_data;
	private List<msg_app_act> _app_Cbact_data;
	private List<msg_app_act> _doubleEXP_data;
	private List<msg_app_act> _DrapTime_data;
	private List<msg_app_act> _add_probability_data;

	public PlayerFunData ()
	{
		// Each key selects the s2c_ply_msg kind its handler receives. For example, 13 is handled
		// by OnInvestBack, 14 by OfflineRobotSet, 48 by the chess handler, 57 by the quiz handler,
		// 43 by the rich-man handler and 78 by the activity handler, matching the tp of the
		// request methods below.
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(10, OnUpgradeNobRes);
		// Every tp 28 reply goes to the shop merge, whatever request (world level, shop items or
		// kill info) it answers.
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(28, RefreshShopDataItemData);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(19, PkgsItemBack);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(80, SetCrossCollision);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(81, UpdateDailyData);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(32, SetPkgLockData);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(13, OnInvestBack);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(14, OfflineRobotSet);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(48, S2CchessGameMsgRetrun);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(57, AnswerGameReturn);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(43, S2CRichmanDataBack);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(72, S2CFeedBackInfo);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(82, UpdataMarryTrans);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ply_msg>(78, SaveAppActDate);
	}
	
	public void askBossHurt(uint monid , bool bslvl){
		// Sends tp 47 with the monster id and the bslvl flag. No handler for 47 is registered in
		// the constructor.
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 47;
		msg.monid = monid;
		msg.bslvl = bslvl;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void SetChangeLineAction(Action act)
	{
		// Replaces any callback that has not run yet.
		onChangeLine = act;
	}
	
	public void OnChangeLine()
	{
		// The callback runs at most once per SetChangeLineAction, because it is cleared right
		// after it runs.
		if (onChangeLine != null) {
			onChangeLine();
			onChangeLine = null;
		}
	}

    //刷新世界等级经验值
    public void UpdateWorldLvl()
    {
        c2s_ply_msg msg = new c2s_ply_msg();
        msg.tp = 28;
        msg.subtp = 1;
        NetworkManager.ClientHandle.Send(msg);
    }

	public void UpgradeNoblv(){
		// Has the same effect as UpgradeNobility: tp 10 with no subtp, whose reply takes the
		// upgrade branch of OnUpgradeNobRes.
		this.UpgradeNobility();
	}

  public void UpgradeNobility(){
    c2s_ply_msg msg = new c2s_ply_msg();
    msg.tp = 10;
    NetworkManager.ClientHandle.Send(msg);
  }

	public void ChangeNobShow(bool flag){
		this.setNobilityShow(flag);
	}

  public void setNobilityShow(bool nobshow){
    // Subtp 1 makes the tp 10 reply take the show-flag branch of OnUpgradeNobRes instead of the
    // upgrade branch.
    c2s_ply_msg msg = new c2s_ply_msg();
    msg.tp = 10;
    msg.subtp = 1;
    msg.nobshow = nobshow;
    NetworkManager.ClientHandle.Send(msg);
  }

  public void OnUpgradeNobRes(s2c_ply_msg data){
    // Subtp 1 carries a show-flag change for any player. The local player is recognised by cid,
    // and every other cid is looked up among remote players.
    if(data.subtp==1){
        if(data.cid != PlayerManager.characterInfo.cid){
           RemotePlayerEnter player = RemotePlayerManager.Instance.get_player_by_cid(data.cid);
           player.nobshow = data.nobshow;
         }else{
            PlayerManager.characterInfo.nobshow = data.nobshow;
            GUIManager.WuxunPanel.refrshpanel();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ls_1","jm_ls_1",false,true);
         }
    }else{
			if(data.noblv>0){
				// The particle is removed with the previous noblv before the new value overwrites
				// it, so this call must stay ahead of the assignment.
				PlayerManager.Instance.RemoveNobParticle(PlayController.Instance, PlayerManager.characterInfo.noblv,PlayerManager.characterInfo.camp);
				PlayerManager.characterInfo.noblv = data.noblv;
				if(PlayerManager.Instance != null && PlayController.Instance!=null){
					PlayerManager.Instance.SetnNobName(PlayController.Instance,(int)PlayerManager.characterInfo.noblv, (int)PlayerManager.characterInfo.camp,PlayerManager.characterInfo.nobshow, false);
				}
				PlayerSkillUseController.Instance.InitialAngrySKill();
			}

			if(data.nobpt>=0){
				PlayerManager.characterInfo.nobpt = data.nobpt;
			}

			// The success effect and panel refresh run on every non-subtp-1 reply, even when
			// neither noblv nor nobpt changed.
			GUIManager.effectManager.ShowEffect("进阶成功", true,false);
			GUIManager.WuxunPanel.refrshpanel();
    }
  }

	public void transfer(){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 2;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void show_trans_icon(){
		if(CanShowIcon()){
			GUIManager.TranferPad.openCallback();
		}
	}

	/// <summary>
	/// Returns false only at carrlvl 3, or at carrlvl 0 when the config entry for level 1 fails one
	/// of its checks. For example, if that entry needs a level of at least 40, a player at level 35
	/// gets false and a player at level 45 gets true.
	/// </summary>
	public bool CanShowIcon()
	{
		RoleInfo info = PlayerManager.characterInfo;
		int carr = PlayerManager.characterInfo.carr;
		int carrlvl = PlayerManager.characterInfo.carrlvl;

		if(carrlvl==3){			//转三可以转不图标
			return false;
		}

		// Only carrlvl 0 reads the config. Levels 1 and 2 skip straight to the final true.
		if(carrlvl==0){
			Variant data = LoadConfigManager.svrGeneralConfig.GetCarrlvl(carr);
			if(data!=null){
				List<Variant> arr = data["carrlvl"]._intDct;
				foreach(Variant itm in arr){
					// Only the entry whose lvl equals carrlvl + 1 is checked, and the first such
					// entry decides the result.
					if(carrlvl+1 == itm["lvl"]._int){
						List<Variant> datas = itm["attchk"]._arr;
						foreach(Variant v in datas)
						{
							if("level" == (string)v["name"])
							{
								uint level = info.level;
								if( level < v["min"]._uint )
								{
									return false;
								}
							}else if("carrlvl" == (string)v["name"] ){
								// A carrlvl check passes only on exact equality with the
								// configured value.
								if(carrlvl!=(int)v["equal"]){
									return false;
								}
							}
						}
						return true;
					}
				}
			}
		}
		// A missing config, or no entry for the next level, also yields true.
		return true;
	}

	public void AutoTranfer(){
	}

	public bool is_can_trans_job(){
		return false;
	}

	//商店物品
	public void GetShopDayItemData(){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 28;
		msg.subtp = 7;
		NetworkManager.ClientHandle.Send(msg);
	}

	public item_can_buy GetShopDayItemCntData(){
		// Returns the cached object itself, or null before any tp 28 reply has arrived.
		return this._itemCanBuyData;
	}

	/// <summary>
	/// Merges each reply into the cache: only collections present in the reply replace the stored
	/// ones, so a reply that carries only sell keeps the earlier bndsell, clan and hsell.
	/// </summary>
	public void RefreshShopDataItemData(s2c_ply_msg msgData)
	{
		if(this._itemCanBuyData == null){
			this._itemCanBuyData = new item_can_buy();
		}

		if(msgData.sell != null)
		{
			this._itemCanBuyData.sell = msgData.sell;
		}

		if(msgData.bndsell != null)
		{
			this._itemCanBuyData.bndsell = msgData.bndsell;
		}

		if(msgData.clan != null)
		{
			this._itemCanBuyData.clan = msgData.clan;
		}

		if(msgData.hsell != null)
		{
			this._itemCanBuyData.hsell = msgData.hsell;
		}
		
		// market_data patches a single item's left_cnt: type 1 in sell, 7 in bndsell and 4 in
		// clan. Other types are not patched. The tpid must already be a key in the chosen
		// collection.
		if(msgData.market_data!=null && msgData.market_data.mk_type >0){
			if(msgData.market_data.mk_type == 1)
			{
				var sellArr = this._itemCanBuyData.sell;
				if(sellArr != null)
				{
					sellArr[msgData.market_data.tpid].left_cnt = msgData.market_data.left_cnt;
				}
			}
			else if(msgData.market_data.mk_type == 7)
			{
				var bndsellArr = this._itemCanBuyData.bndsell;
				if(bndsellArr != null)
				{
					bndsellArr[msgData.market_data.tpid].left_cnt = msgData.market_data.left_cnt;
				}
			}else if(msgData.market_data.mk_type == 4)
			{
				var clanArr = this._itemCanBuyData.clan;
				if(clanArr != null)
				{
					clanArr[msgData.market_data.tpid].left_cnt = msgData.market_data.left_cnt;
				}
			}
		}
		
		// Both shop panels are refreshed on every tp 28 reply, including replies that changed
		// nothing here.
		GUIManager.PadShop.RefreshShopData();
		GUIManager.ClanPanel._clanShop.RefreshClanShop();
	}

	/// <summary>
	/// Returns -1 when there is no data or tpid is not listed, and 0 for mktp values other than 1
	/// (sell), 7 (bndsell) and 3 (hsell). For example, GetItemLeftCanBuyCnt(5, 4) returns 0 even
	/// when the clan list has item 5.
	/// </summary>
	public int GetItemLeftCanBuyCnt(uint tpid,int mktp = 1)
	{
		if(this._itemCanBuyData == null){
			return -1;
		}
		if(mktp == 1){
			if(this._itemCanBuyData.sell == null || _itemCanBuyData.sell.ContainsKey(tpid) == false){
				return -1;
			}else{
				return (int)_itemCanBuyData.sell[tpid].left_cnt;
			}
		}
		else if(mktp == 7)
		{
			if(this._itemCanBuyData.bndsell == null || _itemCanBuyData.bndsell.ContainsKey(tpid) == false){
				return -1;
			}else{
				return (int)_itemCanBuyData.bndsell[tpid].left_cnt;
			}
		}else if(mktp == 3){
			if(this._itemCanBuyData.hsell == null || _itemCanBuyData.hsell.ContainsKey(tpid) == false){
				return -1;
			}else{
				return (int)_itemCanBuyData.hsell[tpid].left_cnt;
			}
		}

		return 0;
	}

	//Boss内容
	public void SetBossKiller(Dictionary<uint,msg_k_boss> arr)
	{
		this._bosskiller = arr;
		// Opens the world-boss view each time the dictionary is replaced.
		GUIManager.GetTreasure.onOpenWorldBoss();
    }

	/// <summary>
	/// Returns null when no dictionary has been stored yet or when monid has no entry.
	/// </summary>
	public msg_k_boss GetBossKiller(uint monid)
	{
		if(this._bosskiller!=null && this._bosskiller.ContainsKey(monid))
		{
			return this._bosskiller[monid];
		}
		return null;
	}

	public Dictionary<uint,msg_k_boss> GetAllBossKiller(){
		return this._bosskiller;
	}

	public void GetItemPkgs(uint tpid,uint cnt,List<Pkgs> pkgs,Action<PackUpItemInfo> fun = null)
	{
		// A null fun keeps any callback already pending from an earlier call.
		if(fun!=null){
			_pkgBackFun = fun;
		}
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 19;
		msg.tpid = (int)tpid;
		msg.cnt = cnt;
		msg.pkgs = pkgs;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void PkgsItemBack(s2c_ply_msg msg)
	{
		if (msg != null && msg.itm != null) {
			// The item is added to the bag first, then the pending callback runs, and then the
			// gold cost is deducted.
			PlayerManager.bagPacks.AddBagItem(msg.itm);//检查已解码背包 没有的话添加
			if(_pkgBackFun != null){
				_pkgBackFun(msg.itm);
				_pkgBackFun = null;
			}
			// Each package named "gold" costs val times the item count. For example, val 100 for 3
			// items subtracts 300 gold.
			foreach (Pkgs pkg in msg.itm.pkgs) {
				if (pkg.name == "gold") {
					PlayerManager.characterInfo.sub_gold(pkg.val * msg.itm.cnt);
				}
			}
 		}
	}
    //碰撞检测下发
    public void SetCrossCollision(s2c_ply_msg data)
    {
        // Only subtypes 1 and 2 are acted on. The coordinates are divided by 100 on the received
        // object itself, so 2500 becomes 25 before it is passed on.
        if (data.subtp == 1 || data.subtp == 2)
        {
            if (data.cross != null)
            {
                data.cross.to_x = data.cross.to_x / 100;
                data.cross.to_y = data.cross.to_y / 100;
                PlayerManager.Instance.SetPlayerCrossCollision((int)data.subtp, (int)data.frm_iid, data.cross);
            }
        }
    }

	public s2c_ply_msg updateDailyData{
		get{
			return _updateDailyData;
		}
	}
	
	/// <summary>
	/// Stores the message and applies each reset it flags. The resets are independent, so any
	/// combination can arrive in one message.
	/// </summary>
	public void UpdateDailyData(s2c_ply_msg msgData)
	{
		_updateDailyData = msgData;
		//未接任务
		if(_updateDailyData.misacept != null)
		{
			GameDataManager.missionData.ResetAcceptedMis(_updateDailyData.misacept);
		}

		//重置签到
		if(_updateDailyData.is_reset_signday == true)
		{
			GameDataManager.awardData.ResetAwardInfo();
		}

		//重置每日任务
		if(_updateDailyData.is_reset_dmis == true)
		{
			GameDataManager.dmissionData.ResetDmisInfo();
		}

		//重置共享次数
		if(_updateDailyData.lvlshare != null)
		{
			GameDataManager.levelData.SetLvlShare(_updateDailyData.lvlshare);
		}

		//重置副本
		if(_updateDailyData.is_reset_level == true)
		{
			// A level reset first re-queries the associated levels and then re-requests the
			// player's level info.
			GameDataManager.levelData.get_associate_lvls(0,true);
            //重置副本信息
            GameDataManager.levelData.get_ply_lvlinfo();
		}

		//重置日常任务
		if(_updateDailyData.is_reset_rmis == true)
		{
			GameDataManager.rmissionData.ResetRmisInfo();
		}
	}
	
	/// <summary>
	/// With the defaults, one completion is requested at difficulty 1 with cost type 0.
	/// </summary>
	public void SweepSingleLvl(uint ltpid,uint diff_lvl = 1,uint fin_cnt =1,uint cost_tp = 0){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 38;
		msg.subtp = 1;
		msg.ltpid = ltpid;
		msg.fin_cnt = fin_cnt;
		msg.diff_lvl = diff_lvl;
		msg.cost_tp = (int)cost_tp;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetSweepSingleLvlAwd(uint ltpid){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 38;
		msg.ltpid = ltpid;
		msg.subtp = 2;
		NetworkManager.ClientHandle.Send(msg);
	}


	public void GetPackageLockData()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 32;
		msg.subtp = 1;
		NetworkManager.ClientHandle.Send(msg);
	}
	public void SetPkgLockData(s2c_ply_msg msgData )
	{
		if(msgData.subtp == 1)
		{
		}else if(msgData.subtp == 2)
		{
		}
	}

	//跨服击杀信息
	public void UpdateKfActiveKillMonInfo()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 28;
		msg.subtp = 6;
		NetworkManager.ClientHandle.Send(msg);
	}

	//------------------------------<投资系统>--------------------------
	public s2c_ply_msg weekInvestInfo{
		get{
			return _weekInvestInfo;
		}
	}

	/// <summary>
	/// Subtypes 1 to 3 handle the month investment, 4 to 6 the level-up investment and 7 to 10 the
	/// week investment.
	/// </summary>
	public void OnInvestBack(s2c_ply_msg msg){
		uint invest_tp = msg.subtp;
		switch (invest_tp) {
		case 1 :
			_month_yb = msg.month_yb;
			_monthInvestInfo = msg;
			break;
		case 2 :
			// Only res 1 counts as a purchase. It deducts yb and stores this reply as the new
			// month info.
			if(msg.res == 1){
				PlayerManager.characterInfo.sub_yb((uint)msg.yb,true);
				_monthInvestInfo = msg;
			}
			break;
		case 3 :
			// Needs _monthInvestInfo from subtype 1 or 2. A negative res changes nothing, and
			// retcnt and addret_isget are copied only when positive.
			if(msg.res < 0){
				
			}else{
				if(msg.retcnt > 0){
					_monthInvestInfo.retcnt = msg.retcnt;
				}
				if(msg.addret_isget > 0){
					_monthInvestInfo.addret_isget = msg.addret_isget;
				}
				PlayerManager.characterInfo.add_bndyb((uint)msg.bndyb);
			}
			break;
		case 4 :
			_uplvlInvestInfo = msg;
			_uplvl_invest_yb = msg.uplvl_invest_yb;
			GameDataManager.cardData.RefreshUplvlInvest(msg);
			// Every info reply recomputes the level-up reminder flag from its noretbndyb list.
			showUpLevelRemind(msg);
			break;
		case 5 :
			// After a successful purchase, the info is re-requested through subtype 4 instead of
			// being patched locally.
			if(msg.res == 1){
				PlayerManager.characterInfo.sub_yb((uint)msg.yb,true);
				GetUplvlInvestInfo();
			}
			break;
		case 6 :
			if(msg.res == 1){
				PlayerManager.characterInfo.add_bndyb((uint)msg.bndyb);
				GameDataManager.cardData.OnGetUplvlInvestBack(msg);
			}
			break;
		case 7 :
			List<msg_invest_logs> weekLog = msg.logs;
			break;
		case 8 :
			// Needs _weekInvestInfo from subtype 10. A purchase restarts the week with no days
			// claimed, then the card state and reminder are recomputed.
			if(msg.res > 0){
				_weekInvestInfo.start_time = msg.start_time;
				if(_weekInvestInfo.retget != null){
					_weekInvestInfo.retget.Clear();
				}
				GameDataManager.cardData.RefreshTouziState(_weekInvestInfo);
				showWeekRemind(_weekInvestInfo);
			}
			break;
		case 9 :
			if(msg.res > 0){
				// A claim records retday as claimed, which makes showWeekRemind stop flagging that
				// day.
				if(_weekInvestInfo.retget == null){
					_weekInvestInfo.retget = new List<uint>();
				}
				_weekInvestInfo.retget.Add(msg.retday);
				
				PlayerManager.characterInfo.add_bndyb((uint)msg.bndyb);
				GameDataManager.cardData.RefreshTouziState(_weekInvestInfo);
				showWeekRemind(_weekInvestInfo);
			}
			break;
		case 10 :
			_weekInvestInfo = msg;
			GameDataManager.cardData.RefreshTouziState(_weekInvestInfo);
			showWeekRemind(_weekInvestInfo);
			break;
		}
	}

	public void showWeekRemind(s2c_ply_msg data)
	{
		// A zero start_time means there is no week investment. The function returns early and
		// _isWeektouzi_hasawd keeps its previous value.
		if(data.start_time == 0){
			_isWeekHadInvest = false;
			return;
		}else{
			_isWeekHadInvest = true;
		}
		
		uint day = 0;
		long curtm = NetSocket.Connection.cur_server_tm;
		// start_time is in seconds and cur_server_tm in milliseconds, so the day index is 1-based.
		// For example, start 1000 s and server time 173,800,000 ms give (173,800,000 − 1,000,000)
		// / 86,400,000 = 2, which makes day 3.
		day = (uint)((curtm - (long)(data.start_time * 1000ul)) / 86400000)+1;
		// After day 7 the investment is treated as ended, again leaving the reward flag unchanged.
		if(day > 7){
			_isWeekHadInvest = false;
			return;
		}
		
		bool hasawd = false;
		for(int i=0;data.retget!=null && i<data.retget.Count;i++){
			if(data.retget[i] == day){
				hasawd = true;
			}
		}
		
		_isWeektouzi_hasawd = !hasawd;
	}

	/// <summary>
	/// Flags a reward when any tier with nonzero bndyb has a level at or below the player's level.
	/// For example, tiers at levels 30 and 50 for a level 40 player give true. The noretbndyb list
	/// must not be null.
	/// </summary>
	public void showUpLevelRemind(s2c_ply_msg data)
	{
		//小红点提示
		List<msg_noretbndyb> arr = data.noretbndyb;
		bool hasawd = false;
		for (int i = 0; i < arr.Count; i++) {
			msg_noretbndyb temp = arr [i];
			if (temp.bndyb != 0 && temp.level <= PlayerManager.characterInfo.level) {
				hasawd = true;
			}
		}
		_isUpLvltouzi_hasawd = hasawd;
	}

	public bool isWeektouzi_hasawd
	{
		get{
			return _isWeektouzi_hasawd;
		}
	}

	public bool WeekHadInvest
	{
		get{
			return _isWeekHadInvest;
		}
	}

	public bool isUpLvltouzi_hasawd
	{
		get{
			return _isUpLvltouzi_hasawd;
		}
	}

	public bool IsMonthInvesting()
	{
		return _month_yb != 0;
	}

	public bool IsUplvlInvesting()
	{
		return _uplvl_invest_yb != 0;
	}

	public uint uplvlInvestAll{
		get{
			return _uplvl_invest_yb;
		}
	}

	public void GetMonthInvestInfo()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 1;
		NetworkManager.ClientHandle.Send(msg);
	}

	//月度投资购买
	public void SendMonthInvestMsg()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 2;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	//月度投资领取当前奖励
	public void GetMonthAward()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 3;
		// GetMonthAward and GetAcctAward both send subtp 3. They differ only in whether retcnt or
		// addret is set.
		msg.retcnt = string.Empty;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	//月度投资领取累积奖励
	public void GetAcctAward()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 3;
		msg.addret = string.Empty;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetUplvlInvestInfo()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 4;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void SendUplvlInvestMsg(uint costyb)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 5;
		msg.costyb = costyb;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetUplvlInvestAward(uint level)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 6;
		msg.level = level;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetInvestLogs(uint log_tp)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 7;
		msg.log_tp = log_tp;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void SendWeekInvestMsg()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 8;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void GetWeekAward()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 9;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetWeekInfo()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 13;
		msg.subtp = 10;
		NetworkManager.ClientHandle.Send(msg);
	}

	//////////////////////////////////////////////////////////////////////////////////////////
	//
	//					离线挂机
	//
	//////////////////////////////////////////////////////////////////////////////////////////
	
	public void GetCampPlcnts()
	{
		// Camp requests use c2s_camp_msg, and no camp reply is registered in the constructor.
		// SetCampPlcnts only logs the list size.
		c2s_camp_msg msg = new c2s_camp_msg();
		msg.tp = 1;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void SetSelfCamp(uint camp, uint is_rand = 0)
	{
		// The SDK event name ends with the chosen camp number.
		PlatformSdkManager.Instance.SDKEventPoint("Game_Chose_Camp_"+camp);
		c2s_camp_msg msg = new c2s_camp_msg();
		msg.tp = 2;
		msg.camp = camp;
		msg.is_rand = is_rand;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void SetCampPlcnts(List<msg_camp_plcnts> arr)
	{
		DebugTrace.Log(arr.Count);
	}
	
	public void OfflineRobotSet(s2c_ply_msg msg)
	{
		// Only subtypes 1 and 6 change state. Subtype 1 replaces the stored data and subtype 6
		// copies only the remaining time.
		if (msg.subtp == 1) {
			GUIManager.SystemPanel.RefreshOffLineOption(msg);
			offlineData = msg;
		}
		if (msg.subtp == 2) {
		}
		if (msg.subtp == 3) {
			
		}
		if (msg.subtp == 4) {
		}
		if (msg.subtp == 6) {
			GUIManager.SystemPanel.RefreshTimeLabel(msg);
			offlineData.offline_time = msg.offline_time;
		}
		if (msg.subtp == 7) {
			
		}
		// Runs after every subtype and clamps a negative stored offline_time to 0. offlineData
		// must already be set when this line runs.
		if (offlineData.offline_time < 0) {
			offlineData.offline_time = 0;
		}
	}

	public void FirstOpenOffineData(){
		if(GameDataManager.playerFunData.offlineData.offline_robot_start_data.time>0
		   && GUIManager.PadGiftBad.isNeedOpenOffLine )
		{
			// The flag is cleared before opening tab 4, so the panel opens at most once while the
			// flag stays false.
			GUIManager.PadGiftBad.isNeedOpenOffLine = false;
			GUIManager.PadGiftBad.openPanel(true,4);	
		}
	}
	
	public void init_offline_robot()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 14;
		msg.subtp = 1;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void set_is_offline_robot(bool value)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 14;
		msg.subtp = 2;
		// The server receives the bool as 1 or 0. The other offline-robot setters below use the
		// same encoding.
		if (value) {
			msg.is_offline_robot = 1;
		} else {
			msg.is_offline_robot = 0;
		}
		NetworkManager.ClientHandle.Send(msg);
	}

	public void set_offline_robot_buyhp(bool value)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 14;
		msg.subtp = 3;
		if (value) {
			msg.offline_robot_buyhp = 1;
		} else {
			msg.offline_robot_buyhp = 0;
		}
		NetworkManager.ClientHandle.Send(msg);
	}
	
	//offline_robot
	public void set_offline_robot_pick_qual(List<uint> qual)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 14;
		msg.subtp = 4;
		msg.offline_robot_pick_qual = qual;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void set_offline_robot_respawn(bool value)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 14;
		msg.subtp = 5;
		if (value) {
			msg.offline_robot_respawn = 1;
		} else {
			msg.offline_robot_respawn = 0;
		}
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void set_offline_robot_sale(bool value)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 14;
		msg.subtp = 7;
		if (value) {
			msg.offline_robot_sale = 1;
		} else {
			msg.offline_robot_sale = 0;
		}
		NetworkManager.ClientHandle.Send(msg);
	}
	
	
	/////////////////////////////////////////////
	//
	//
	//太极棋赛
	//
	//
	/////////////////////////////////////////////


	public void sendChessMsg(uint subtp){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 48;
		msg.subtp = subtp;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void S2CchessGameMsgRetrun(s2c_ply_msg msg){
		// Subtype 1 stores the full state, 2 applies a roll result and 3 grants extra rolls.
		switch (msg.subtp) {
		case 1:
			_chessGameInfo = msg;
			GUIManager.taijiPan.InitTaiji(msg);
			break;
		case 2:
			// lvl is copied only when it is above -9999999.
			if(_chessGameInfo!=null &&  msg.lvl>-9999999){
				_chessGameInfo.lvl = msg.lvl;
			}
			if(_chessGameInfo!=null && msg.chessawd != null){
				_chessGameInfo.chessawd = msg.chessawd;
			}
			
			// Rolling advances pos by step and uses up one roll, and tcnt never drops below zero.
			// For example, pos 5 with step 3 gives 8, and tcnt 2 gives 1.
			if(_chessGameInfo!=null && msg.step>0){
				uint curpos = _chessGameInfo.pos;
				curpos = curpos + msg.step;
				_chessGameInfo.pos = curpos;	
			}
			if(_chessGameInfo!=null){
				uint tcnt = _chessGameInfo.tcnt;
				
				if(tcnt > 0){
					tcnt -= 1;
					_chessGameInfo.tcnt = tcnt;
				}
			}
			// The rotation is triggered with the step even when no state is cached yet.
			GUIManager.taijiPan.CanRotate((int)msg.step);
			break;
		case 3:
			// Without cached state, the full state is requested through subtype 1, and
			// add_chess_cnt is not applied locally.
			if(_chessGameInfo==null){
				sendChessMsg(1);
			}else{
				_chessGameInfo.tcnt += msg.add_chess_cnt;
				GUIManager.taijiPan.InitTaiji(_chessGameInfo);	
			}
			
			
			break;
		}
	}
	/// <summary>
	/// These three helpers modify the cached state in place and need _chessGameInfo to be set.
	/// </summary>
	public void chessAwdsClear(){
		_chessGameInfo.chess_awds.Clear();
	}
	
	public void AwdsClear(){
		_chessGameInfo.chessawd.Clear();
	}
	
	public void ClearnPos(){
		_chessGameInfo.pos=0;
	}
	
	/// <summary>
	/// The first read with no cached state sends subtype 1 and still returns null. The data is
	/// available only after the reply arrives.
	/// </summary>
	public s2c_ply_msg chessinfo{
		get{
			if(_chessGameInfo == null){
				sendChessMsg(1);
			}
			return _chessGameInfo;
		}
	}
	
	public void AnswerGameReturn(s2c_ply_msg msg){
		if(msg.subtp == 1){
			bool isshow = false;
			// Only the first initialisation sets isshow, so the mission track is refreshed once
			// for the dictionary's lifetime.
			if(answerdata == null){
				answerdata = new Dictionary<int, List<msg_answer_list>>();
				isshow = true;
			}
			if(!answerdata.ContainsKey(1)){
				answerdata.Add(1,msg.answer_list);				
			}else{
				answerdata[1] = msg.answer_list;
			}
			if(!answerdata.ContainsKey(2)){
				answerdata.Add(2,msg.sec_answer_list);				
			}else{
				answerdata[2] = msg.sec_answer_list;
			}
			
			// In subtype 1 a zero start_tm keeps the previous timer, while subtype 2 always
			// overwrites it.
			if (msg.start_tm != 0)
			{
				qaleftTime = msg.start_tm;
				EndTime = NetSocket.Connection.cur_server_tm + (long)msg.start_tm * 1000;
			}
			
			award_flag = msg.awd_flag;
			GUIManager.QAPad.UpdateAnswer();
			GUIManager.QAPad.ShowQuestion();
			if(isshow){
				PlayerManager.Instance.mission.RefreshMisTrack();
			}
		}else if(msg.subtp == 2){
			qaleftTime = msg.start_tm;
			EndTime = NetSocket.Connection.cur_server_tm + (long)msg.start_tm * 1000;
			if(msg.start_tm>0){
				GUIManager.QAPad.UpdateAnswer();
			}
			
		}else if(msg.subtp == 3){
			msg_answer_list data = new msg_answer_list();
			data.id = msg.id;
			data.flag = msg.flag;
			data.exp = (int)msg.exp;
			// The answertype of the result picks which list receives it, so subtype 1 must have
			// created both lists first.
			answerdata[(int)msg.answertype].Add(data);
			// When list 1 reaches 20 entries with less than 60% correct, the mission track is
			// refreshed. For example, 11 correct gives 0.55.
			if(answerdata[1].Count==20 && ProbOfAnswer(1)<0.6){
				PlayerManager.Instance.mission.RefreshMisTrack();
			}
			
			GUIManager.QAPad.ShowQuestion();
			GUIManager.QAPad.UpdateAnswer();
		}else if(msg.subtp == 4){
			if(msg.res == 1){
				award_flag = 1;
				GUIManager.QAPad.UpdateAnswer();
				GUIManager.QAPad.UpdateQuestion();
			}
			PlayerManager.Instance.mission.RefreshMisTrack();
		}
	}

	/// <summary>
	/// Counts entries whose flag is 1 and always divides by 20, not by the list length. For
	/// example, 8 correct out of 10 entries gives 0.4.
	/// </summary>
	public float ProbOfAnswer(int type){
		float cnt = 0;
		List<msg_answer_list> arr = answerdata[type];
		for(int i=0;i<arr.Count;i++){
			if(arr[i].flag==1){
				cnt += 1;
			}
		}
		
		return cnt/20;
	}

	public void get_answer_game_init(uint answertype)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 57;
		msg.subtp = 1;
		msg.answertype = answertype;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void start_answer_game(uint answertype = 2)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 57;
		msg.subtp = 2;
		msg.answertype = answertype;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void test_answer_game(uint id, uint flag,uint answertype)
	{
		// A zero flag is never sent.
		if(flag != 0){
			c2s_ply_msg msg = new c2s_ply_msg();
			msg.tp = 57;
			msg.subtp = 3;
			msg.answertype = answertype;
			msg.id = id;
			msg.flag = flag;
			NetworkManager.ClientHandle.Send(msg);
		}
	}
	
	public void get_answer_game_awd(uint answertype)
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 57;
		msg.subtp = 4;
		msg.answertype = answertype;
		NetworkManager.ClientHandle.Send(msg);
	}
	
	public void reset_answer_game_time()
	{
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 57;
		msg.subtp = 5;
		NetworkManager.ClientHandle.Send(msg);
	}

	/////////////////////////////////////////////
	//
	//
	//大富翁
	//
	//
	/////////////////////////////////////////////

	public void getRichman(uint subtp,uint cnt=1,bool isbnd = false){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 43;
		msg.subtp = subtp;
		// isbnd and cnt are sent only with subtype 2. Other subtypes send just tp and subtp.
		if(subtp == 2){
			msg.isbnd = isbnd;
			msg.cnt = cnt;
		}
		NetworkManager.ClientHandle.Send(msg);
	}

	public void S2CRichmanDataBack(s2c_ply_msg msgdata){
		switch(msgdata.subtp){
		// Subtype 1 builds a new data object. Subtypes 2 to 6 patch fields on it and need it to
		// exist.
		case 1:
			_richmanData = null;
			_richmanData = new rich__man_data();
			_richmanData.cur_gate = msgdata.cur_gate;
			_richmanData.cur_step = msgdata.cur_step;
			_richmanData.mov_to_step = msgdata.mov_to_step;
			_richmanData.next_throw_tm = msgdata.next_throw_tm;
			_richmanData.bndyb_buy_cnt = msgdata.bndyb_buy_cnt;
			_richmanData.richman_leftcnt = msgdata.richman_leftcnt;
			_richmanData.richmanlog = msgdata.richmanlog;
			GUIManager.PadPlayCraps.S2CRichmanDataBack(_richmanData);
			break;
		case 2:
			// Both flags are taken before the fields are overwritten. For example, moving from
			// step 5 to step 1 sets back, and a higher gate sets upgate.
			bool upgate = _richmanData.cur_gate < msgdata.cur_gate;
			bool back =  _richmanData.cur_step >1 && msgdata.cur_step== 1;
			_richmanData.cur_gate = msgdata.cur_gate;
			_richmanData.cur_step = msgdata.cur_step;
			GUIManager.PadPlayCraps.S2CMoveFinBack(msgdata,upgate,back);
			break;
		case 3:
			_richmanData.mov_to_step = msgdata.mov_to_step;
			GUIManager.PadPlayCraps.S2CRowBack(msgdata);
			break;
		case 4:
			_richmanData.next_throw_tm = msgdata.next_throw_tm;
			GUIManager.PadPlayCraps.S2Cthrow_tm(msgdata);
			break;
		case 5:
			_richmanData.bndyb_buy_cnt= msgdata.bndyb_buy_cnt;
			GUIManager.PadPlayCraps.S2Cbndyb_cnt(msgdata);
			break;
		case 6:
			_richmanData.richman_leftcnt= msgdata.richman_leftcnt;
			GUIManager.PadPlayCraps.S2Cleftcnt(msgdata);
			break;
		case 7:
			break;
		}
		// Runs after every subtype. At gate 4, step 39 the red point is turned off, and otherwise
		// it shows while richman_leftcnt is nonzero.
		if(_richmanData.cur_gate == 4 && _richmanData.cur_step == 39){			//最后一步了
			GUIManager.pad_CopyMap.SetJHQYRedPoint(false);
		}else{
			GUIManager.pad_CopyMap.SetJHQYRedPoint(_richmanData.richman_leftcnt != 0);
		}
	}

	public void GetFeedBackAwardInfo(uint subtp,uint actId = 0,List<msg_ques> result = null){
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 72;
		msg.subtp = subtp;
		// Subtype 1 fetches the questionnaire, 2 submits answers with the id, and 3 sends only the
		// id.
		if(subtp == 1){
			
		}else if(subtp == 2){
			msg.id = actId;
			msg.ques = result;
		}else if(subtp == 3){
			msg.id = actId;
		}
		NetworkManager.ClientHandle.Send(msg);
	}

	public curr_feed_back GetCurrFeedBackInfo(){
		// Like chessinfo, this returns null on the first call while the fetch is in flight.
		if(_currFeedBackInfo == null){
			GetFeedBackAwardInfo(1);
		}
		return _currFeedBackInfo;
	}

	public void GetFeedBackAward(List<msg_ques> data){
		// Does nothing until a questionnaire is cached, because the id comes from it.
		if(_currFeedBackInfo != null){
			GetFeedBackAwardInfo(2,_currFeedBackInfo.id,data);
		}
	}

	public void GetPrecent(){
		if(_currFeedBackInfo != null){
			GetFeedBackAwardInfo(3,_currFeedBackInfo.id);
		}
	}

	public void S2CFeedBackInfo(s2c_ply_msg msgdata){
		switch(msgdata.subtp){
		case 1:
			if(_currFeedBackInfo == null){
				_currFeedBackInfo = new curr_feed_back();
			}
			_currFeedBackInfo.id = msgdata.id;
			_currFeedBackInfo.isgot = msgdata.isgot;
			_currFeedBackInfo.ques = msgdata.ques;
			_currFeedBackInfo.ques_itm = msgdata.ques_itm;
			GUIManager.PadGiftBad.InitQuestions(_currFeedBackInfo);
			// An already-claimed questionnaire immediately triggers a subtype 3 request.
			if(msgdata.isgot){
				GetFeedBackAwardInfo(3,_currFeedBackInfo.id);
			}
			break;
		case 2:
			// Marks the questionnaire as claimed and requests subtype 3, then refreshes the panel
			// even when nothing is cached.
			if(_currFeedBackInfo != null){
				_currFeedBackInfo.isgot = true;
				GetFeedBackAwardInfo(3,_currFeedBackInfo.id);
			}
			GUIManager.PadGiftBad.InitQuestions(_currFeedBackInfo);
			break;
		case 3:
			if(_currFeedBackInfo != null){
				_currFeedBackInfo.ques = msgdata.ques;
			}
			GUIManager.PadGiftBad.InitQuestions(_currFeedBackInfo);
			break;
		case 4:
			// Subtype 4 always drops the cache, while subtype 5 drops it only when the id matches.
			_currFeedBackInfo = null;
			break;
		case 5:
			if(_currFeedBackInfo != null && _currFeedBackInfo.id == msgdata.id){
				_currFeedBackInfo = null;
			}
			break;
		}
	}

	public void UpdataMarryTrans(s2c_ply_msg msg)
	{
		_needMarryTrans = msg.need_marry_trans;
		// The flag is reset right after it triggers TransToLovers, so it never stays true after
		// this handler.
		if (_needMarryTrans){
			_needMarryTrans = false;
			GameDataManager.marryData.TransToLovers();
		}
	}


	//个人副本关卡数据
	public void GetLvlDmgRank(uint iid) {
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 77;
		msg.self_level_iid = iid;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetAppAct() {
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 78;
		msg.subtp = 1;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetCbAppAct() {
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 78;
		msg.subtp = 2;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void Getdoubleexp() {
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 78;
		msg.subtp = 3;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetDrapTime() {
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 78;
		msg.subtp = 4;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetForgeTime() {
		c2s_ply_msg msg = new c2s_ply_msg();
		msg.tp = 78;
		msg.subtp = 5;
		NetworkManager.ClientHandle.Send(msg);
	}

	public void GetAllApp() {
		// Requests activity subtypes 2 to 5. Subtype 1 is fetched only by GetAppAct.
		GetCbAppAct ();
		Getdoubleexp ();
		GetDrapTime ();
		GetForgeTime ();
	}

	public List<msg_app_act> GetCbAppActData() {
		return _app_Cbact_data;
	}

	public List<msg_app_act> GetAppActData() {
		return _app_act_data;
	}

	public List<msg_app_act> GetDoubleExpData() {
		return _doubleEXP_data;
	}

	public List<msg_app_act> GetDrapTimeData() {
		return _DrapTime_data;
	}

	public List<msg_app_act> GetaddProbability() {
		return _add_probability_data;
	}

	public void SaveAppActDate(s2c_ply_msg msg) {
        // The whole reply is ignored while FestivalPanel is null, even for subtypes that do not
        // use it. Subtype 2 updates CbActPanel instead, and subtype 5 (sent by GetForgeTime) is
        // stored as add_probability.
        if (GUIManager.FestivalPanel != null && msg!= null)
		{
			if (msg.subtp == 1)
			{
				_app_act_data = msg.app_act_data;
				GUIManager.FestivalPanel.SetFesOpenStatusValue(msg.app_act_data);
			}
			else if (msg.subtp == 2)
			{
				_app_Cbact_data = msg.hf_act_data;
				GUIManager.CbActPanel.SetFesOpenStatusValue(msg.hf_act_data);
			}
			else if (msg.subtp == 3)
			{
				_doubleEXP_data = msg.doubleexp;
			}
			else if (msg.subtp == 4)
			{
				_DrapTime_data = msg.dropitm;
			}
			else if (msg.subtp == 5)
			{
				_add_probability_data = msg.add_probability;
			}
        }
	} 

}
