/*
 * Client-side state and message layer for a marriage feature. Each request method builds a
 * c2s_marry message, sets its tp code and fields, and sends it through
 * NetworkManager.ClientHandle; the public wrappers only forward to these senders. Every
 * s2c_marry_res the dispatcher delivers goes through MarryS2cBack, which switches on msg.tp,
 * updates the cached records (marriage data, sweetness data, ring list, timed levels, rank data)
 * and refreshes GUIManager.MarryPanel. Getters return the cache, or send a request and return null
 * or stale data. Callers must wait for the reply handler to fill the cache and refresh the UI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NetSocket.Request;

public class MarryData
{
    /// <summary>
    /// Rank replies stored by cases 19 and 21. The two timestamp fields hold server time in
    /// seconds, set when case 20 or 22 arrives.
    /// </summary>
    private s2c_marry_res _sendRnkData;
    private int _sendreqtm = 0;
    private s2c_marry_res _recvRnkData;
    private int _recvreqtm = 0;

	/// <summary>
	/// Null until a case 6 reply with lvl above zero arrives, and reset to null on divorce. Later
	/// case 6 replies merge into it rather than replace it outright.
	/// </summary>
	private s2c_marry_res _marryData = null;
    private s2c_marry_res _sweetData = null;
	private List<msg_marry_marryeqp> _marryeqp = null;
	/// <summary>
	/// Null means "not loaded". The first case 14 reply sets it, and later replies merge into it by
	/// llid.
	/// </summary>
	private List<msg_marry_marry_levels> _marryLevelInfo = null;
	private List<object> _marryFuns;

	/// <summary>
	/// Registering here means every instance receives every marriage reply and level-entry reply
	/// from the dispatcher.
	/// </summary>
	public MarryData()
	{		
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_marry_res>(MarryS2cBack);
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_enter_lvl_res>(LevelFin);
	}

    public void ApplyMarry(uint cid, uint id, uint cnt = 1)
    {
        _ApplyMarry(cid, id, cnt);
    }
    public void ReplyMarry(uint cid, bool agree, uint id, uint cnt = 1)
    {
        _ReplyMarry(cid, agree, id, cnt);
    }


	/// <summary>
	/// Sends a request only when nothing is cached, so repeated calls before the reply arrives each
	/// send another request.
	/// </summary>
	public void GetMarryInfo(Action fun = null)
	{
		if(_marryData == null)
		{
			//请求数据
			_GetMarryInfo();			
		}
	}

    public void LoversInteract(uint dlgid)
    {
        _LoversInteract(dlgid);
    }

    public void ApplyDivorce()
    {
        _ApplyDivorce();
    }
    //强制离婚
    public void ForceDivorce(bool force)
    {
        _ForceDivorce(force);
    }


    public void ReplyDivorce(bool agree)
    {
        _ReplyDivorce(agree);
    }

    public void UpLoversLvl()
    {
        _UpLoversLvl();
    }
    public void ChangeRing(uint id)
    {
        _ChangeRing(id);
    }
    public void TransToLovers(uint itmtpid = 0)
    {
        _TransToLovers(itmtpid);
    }

    //甜蜜等级升级
    public void LvlupSweetlvl()
    {
        _LvlupSweetlvlMsg();
    }

    public void SendFlowers(uint tpid, uint cnt, bool autobuy, uint tarcid=0)
    {
        _SendFlowersMsg(tpid, cnt, autobuy, tarcid);
    }

    /// <summary>
    /// Clearing first makes the next case 14 reply replace the list instead of merging into it.
    /// </summary>
    public void GetMarrylevelInfo()
    {
        _marryLevelInfo = null;
        _GetMarrylevelInfo();
    }

	/// <summary>
	/// Dispatches on msg.tp. Most branches mutate the cached records in place and then ask the
	/// panel to redraw from them.
	/// </summary>
	public void MarryS2cBack(s2c_marry_res msg)//协议返回处理
	{
        var role = PlayerManager.characterInfo;
		switch(msg.tp)		
		{		
		case 4://请求结婚(协议)		
			if(msg.res >= 1)
			{
				//弹结婚确认框
                GUIManager.MarryPanel.OpenAskMarryPage(msg);
			}
			break;
		case 5://回复结婚		
			// Index 0 is read, so this branch assumes a non-empty ring list whenever the list is
			// present.
			if(msg.marryeqp != null)//设置戒指图标
			{
				_marryeqp = msg.marryeqp;
                GUIManager.MarryPanel.SetRingShow((int)_marryeqp[0].tpid);
                GUIManager.MarryPanel.ShowPad(true, 1);
			}
			if(msg.marry!=null)//同意结婚
			{
                PlayerManager.characterInfo.marryid = msg.marry.id;
                PlayerManager.characterInfo.mate_cid = (uint)msg.mate_cid;
                GUIManager.MarryPanel.CloseUI();
                GUIManager.MarryPanel.ShowPad(true, 1);
			}
			// The refusal tip is shown only to the character whose cid matches msg.cid. Any other
			// receiver returns without further handling.
			if(msg.agree==false)//不同意,带出拒绝的提示
			{
                if (msg.cid != role.cid)
                    return;
                var tipdesc = SystemManager.database.GetLanguagePark("gamedata", "marrydata");
                UIToolTipManager.Instance.ShowPopTipMessage(tipdesc, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0);
			}
			break;
		case 6://查询结婚信息		
            var pt = 0;
            // The first reply after a reset takes this branch. It caches only when lvl > 0, so an
            // unmarried character keeps _marryData null and reaches this branch on every reply.
            if (_marryData == null)  //首次进入界面
            {
				if(msg.lvl > 0)
				{
                    _marryData = msg;//数据存起来
					if(msg.marryeqp != null && msg.marryeqp.Count>0){//设置戒指图标
						_marryeqp =msg.marryeqp;
					}
				}else
				{//未结婚时弹出获得积分提示
					// Unmarried case: the gain comes from the first log entry's addmatept rather
					// than from a difference in pt.
					if(msg.dlglog != null && msg.dlglog.Count>0)
					{
						pt = (int)msg.dlglog[0].addmatept;
                        GUIManager.MarryPanel.changelodingbar(pt, 0);
                        showAddpt(pt);
					}
				}
                // _marryData may still be null here, and the panel is refreshed with that null.
                GUIManager.MarryPanel.RefreshMarryInfoData(_marryData);
                GUIManager.MarryPanel.refreshMarryPlane();//刷新主界面上的关于结婚的所有信息
            }
            else    //不是首次进入时候刷新对话
            {
                // Saved before the merge so the gain can be computed. For example, a stored pt of
                // 100 and a reply pt of 130 give pt = 30, which drives the bar and both tips.
                var pre_pt = _marryData.pt;//之前的pt
				
                if (_marryData.dlglog != null && _marryData.dlglog.Count > 0)//前面标识集合有记录
                {
                    // Appends the new log entries to the existing ones. A null reply log adds
                    // nothing.
                    _marryData.dlglog = _marryData.dlglog.Concat(msg.dlglog ?? new List<msg_marry_dlglog>()).ToList<msg_marry_dlglog>();
                }
                else//无记录
                {
                    _marryData.dlglog = msg.dlglog;
                }
				if(msg.dlglog != null && msg.dlglog.Count>0)
				{
					pt = msg.pt-pre_pt;
					if (pt > 0)
					{
                        GUIManager.MarryPanel.changelodingbar(pt, msg.pt);
						showAddpt(pt);
                        UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf(SystemManager.database.GetLanguagePark("marry", "showAddpt"),new string[]{pt.ToString()}), PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0);
					}
				}
                GUIManager.MarryPanel.reflshLogInfo(_marryData);//刷新完成奖励对话
				// When the reply has no dlg_cnts, the method returns before _marryData is
				// replaced. The cache keeps its old fields apart from the merged log.
				if(_marryData==null||msg.dlg_cnts==null) return;
				if(_marryData.dlg_cnts != null && _marryData.dlg_cnts.Count >= 0)
				{			
					// Merges per-dialogue counts by dlgid. Matching cached entries get the new
					// cnt, and unmatched ones are appended. The inner loop does not stop at the
					// first match, so every cached entry with that dlgid is updated.
					for(int i = 0; i < msg.dlg_cnts.Count; ++i)//msg是当前的标识，_marryData是保留的标识
					{					
						msg_marry_dlg_cnts t = msg.dlg_cnts[i];
						bool haveAddDlgCnt = true;						
						for(int j = 0; j < _marryData.dlg_cnts.Count; ++j){						
							msg_marry_dlg_cnts o = _marryData.dlg_cnts[j];
							if(o.dlgid == t.dlgid)//如果已有标识,只改值
							{					
								o.cnt = t.cnt;
								haveAddDlgCnt = false;
							}
						}
						if(haveAddDlgCnt)//如果没有标识，添加新标识
						{							
							_marryData.dlg_cnts.Add(t);
						}
                    }
				}
				// The reply becomes the new cache. It first inherits the merged counts, the merged
				// log and the previously cached mate, because these are not taken from the reply.
				msg.dlg_cnts = _marryData.dlg_cnts;
                msg.mate = _marryData.mate;
                msg.dlglog = _marryData.dlglog;
				
                _marryData = msg;
                GUIManager.MarryPanel.RefreshMarryInfoData(_marryData);
            }
			break;
		case 8://离婚		
            // A reply with _req set only shows bottom tip 8. Every other divorce reply clears the
            // marriage state first.
            if (msg._req)
            {
                GUIManager.MainGUIPanel.ShowBottomTip(8, true);
            }
            else
            {
                ResetMarry();
                // After the reset, the initiator (msg.cid equal to own cid) gets no page. Only the
                // other side sees the forced or normal divorce page.
                if ((bool)msg.force)
                {
                    if (msg.cid == role.cid)//如果发起方是自己
                    {
                        return;
                    }
                    GUIManager.MarryPanel._toDivorce.DivorceForce();               
                }
                else
                {
                    if (msg.cid == role.cid)//如果发起方是自己
                        return;
                    GUIManager.MarryPanel._toDivorce.DisappearDivrce();
                }
            }
			break;
		// Only an agreed reply clears the marriage state. A refusal just shows the failure page.
		case 9://回复离婚		
            if (msg.agree)
            {
                ResetMarry();
                GUIManager.MarryPanel._toDivorce.DivorForceSucess();
            }
            else
            {
                GUIManager.MarryPanel._toDivorce.DivorForceDefeated();
            }
			break;
		case 10://提升爱情等级		
            if (_marryData != null)
            {
                // A change to the mate's level updates only matelvl and triggers no redraw.
                // Changes to one's own level update lvl and pt and refresh several panel parts.
                if (!msg.isself)
                {
                    _marryData.matelvl = msg.lvl;
                }
                else
                {
                    _marryData.lvl = msg.lvl;
                    _marryData.pt = msg.pt;
                    GUIManager.MarryPanel.RefreshMarryInfoData(_marryData);//刷新爱情等级
                    GUIManager.MarryPanel.nowFintingScore();
                    GUIManager.MarryPanel.setMarryStone();
                    GUIManager.MarryPanel._toMarry.ReflshMarryLvl(msg);
                }
            }
			break;
		case 11://设置戒指	
			_marryeqp = msg.marryeqp;
            GUIManager.MarryPanel.SetRingShow((int)_marryeqp[0].tpid);//设置戒指图标
            GUIManager.MarryPanel.nowFintingScore();
			break;
		case 13://查询恋人甜蜜等级信息		
            _sweetData = msg;
            GUIManager.MarryPanel.ReflushSweetlvl(_sweetData, false);//刷新甜蜜等级
			break;
		case 14://查询马上到期的副本 或添加马上到期的副本项		
            if (_marryLevelInfo == null)
            {
                _marryLevelInfo = msg.marry_levels;
            }
            else//手动添加入新项
            {
				// Merges by llid. A matching entry gets ltpid, diff_lvl and createtm overwritten
				// and the scan stops; an unmatched entry is appended.
				for(int i = 0; i < msg.marry_levels.Count; ++i)					
                {
                    msg_marry_marry_levels temp = msg.marry_levels[i];		
					bool haveAddLvl = true;
                    for (int j = 0; j < _marryLevelInfo.Count; ++j)
                    {
                        msg_marry_marry_levels tinfo = _marryLevelInfo[j];
                        if (tinfo.llid == temp.llid)//如果已有更新
                        {
                            tinfo.ltpid = temp.ltpid;
                            tinfo.diff_lvl = temp.diff_lvl;
                            tinfo.llid = temp.llid;
                            tinfo.createtm = temp.createtm;
							haveAddLvl = false;
                            break;
                        }                        
                    }
					if(haveAddLvl){
						_marryLevelInfo.Add(temp);//如果不存在则添加
					}
                }
            }
			
			// Runs after every case 14 reply, whether the list was replaced or merged, so expired
			// entries are pruned each time.
			for(int i = 0; _marryLevelInfo != null && i < _marryLevelInfo.Count; ++i)	{//移除到期副本			
                msg_marry_marry_levels t = _marryLevelInfo[i];
                // Server time is in milliseconds and is divided down to seconds to compare with
                // createtm.
                int t1 = (int)(NetSocket.Connection.cur_server_tm / 1000);
                int tcreatetm = (int)t.createtm;
                Cross.Variant lvlConfig = LoadConfigManager.svrLevelConfig.get_level_data(t.ltpid);
                // The level config's tm is in minutes. For example, an entry created at 1000 s
                // with tm = 30 expires once the current time reaches 1000 + 1800 = 2800 s.
                if ((t1 - tcreatetm) >= (lvlConfig["tm"]._int * 60))//限时*60
                {
                    _marryLevelInfo.RemoveAt(i);
                    // Stepping back after RemoveAt keeps the loop from skipping the element that
                    // shifted into index i.
                    --i;
                }
            }

            if(_marryLevelInfo != null)//刷新限时剩余时间
                GUIManager.MarryPanel.reflshMissiontime(_marryLevelInfo);
			break;
		case 15://补充积分		
			// The tip is shown even with no cache. The points are added to the cache only when it
			// exists.
			int pt2 = (int)msg.addpt;
            showAddpt(pt2);
            if (_marryData == null)
                break;
            _marryData.pt += pt2;
            GUIManager.MarryPanel.changelodingbar(pt2, _marryData.pt);
			break;
		case 16://补充甜蜜度
            // As with case 15, the tip always shows. The cached sweetness grows only if sweet data
            // was loaded.
            int swpt = (int)msg.addswpt;
            showAddswpt(swpt);
            if(_sweetData != null)
			{
                _sweetData.swpt += swpt;
				// The extra success tip appears only for the character who caused the gain
				// (isself).
				if(msg.isself)
                {					
					string desc = SystemManager.database.GetLanguagePark("ui_text", "sendflowersucc");
                    UIToolTipManager.Instance.ShowPopTipMessage(DebugTrace.Printf(desc,new string[]{swpt.ToString()}), PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0);
				}
				
                GUIManager.MarryPanel.ReflushSweetlvl(_sweetData, false);
            }
			break;
		case 17://提升甜蜜等级		
            if (_sweetData != null)
            {
                // A change to the mate's sweetness level updates only mateswlvl. One's own change
                // sets both swlvl and swpt from the reply.
                if (!msg.isself)
                {
                    _sweetData.mateswlvl = msg.lvl;
                }
                else
                {
                    _sweetData.swlvl = msg.lvl;
                    _sweetData.swpt = msg.pt;
                }
                GUIManager.MarryPanel.ReflushSweetlvl(_sweetData, false);
            }
			break;
		case 18://材料获得，补充甜蜜		
			showAddswpt((int)msg.addswpt);			
			if(_sweetData != null)
			{
				_sweetData.swpt += (int)msg.addswpt;
                GUIManager.MarryPanel.ReflushSweetlvl(_sweetData, false);//刷新甜蜜等级
			}
			break;
                    case 19:
                        _sendRnkData = msg;
                        // The award is claimed automatically once the character has a rank
                        // (self_idx > 0), has not yet collected it, and the period end time in
                        // seconds has passed.
                        if (msg.self_idx > 0 && !msg.hasgot && msg.endtm <= NetSocket.Connection.cur_server_tm/1000)
                        {
                            _GetSendAwdMsg();
                        }
                break;
                    case 20:
                        // Cases 20 and 22 both stamp the send and receive request times together.
                        _sendreqtm = (int)(NetSocket.Connection.cur_server_tm / 1000);
                        _recvreqtm = (int)(NetSocket.Connection.cur_server_tm / 1000);
                break;
                    case 21:
                        _recvRnkData = msg;
                        if (msg.self_idx > 0 && !msg.hasgot && msg.endtm <= NetSocket.Connection.cur_server_tm / 1000)
                        {
                            _GetRecvAwdMsg();
                        }
                break;
                    case 22:
                        _sendreqtm = (int)(NetSocket.Connection.cur_server_tm / 1000);
                        _recvreqtm = (int)(NetSocket.Connection.cur_server_tm / 1000);
                break;
		}		
	}

    //清空信息
    void ResetMarry()
    {
        // Clears the cached marriage and ring data and the character's marriage id and mate cid,
        // then closes the marriage UI and redraws it with no data.
        _marryeqp = null;
        _marryData = null;
        PlayerManager.characterInfo.marryid = 0;
        PlayerManager.characterInfo.mate_cid = 0;
        GUIManager.MarryPanel.CloseMarry();
        GUIManager.MarryPanel.RefreshMarryInfoData(_marryData);
    }

    //记忆回廊本领取奖励时，刷新到期列表
    public void LevelFin(NetSocket.Request.s2c_enter_lvl_res data)
    {
        // Removes the first cached timed level whose ltpid and llid both match the entered level.
        // Later duplicates stay.
        if (_marryLevelInfo == null || data == null)
            return;
        for(int i = 0; i < _marryLevelInfo.Count; ++i)
        {
            //判断相同的项去除
            if (_marryLevelInfo[i].ltpid == data.ltpid && _marryLevelInfo[i].llid == data.llid)
            {
                _marryLevelInfo.RemoveAt(i);            
                break;
            }
        }
    }
	
	//显示积分弹框
	void showAddpt(int pt){
        string desc = SystemManager.database.GetLanguagePark("LGUIItemImpl", "getMarryValue");
        desc = DebugTrace.Printf(desc, new string[] { pt.ToString() });
        UIToolTipManager.Instance.ShowPopTipMessage(desc, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0);
	}
    void showAddswpt(int pt)
    {
        string desc = SystemManager.database.GetLanguagePark("LGUIItemImpl", "getSweetValue");
        desc = DebugTrace.Printf(desc, new string[] { pt.ToString() });
        UIToolTipManager.Instance.ShowPopTipMessage(desc, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0);
    }
	

	//戒指数据
	public List<msg_marry_marryeqp> marryeqp{
		get{
			return _marryeqp;
		}
		set{
			_marryeqp = value;
		}
	}

    public void setmarryeqp(List<msg_marry_marryeqp> eqp)
    {
        _marryeqp = eqp;
    }

	//恋人信息
    public msg_marry_mate getLoversInfo()
    {
        // Returns null while data is missing and triggers a fetch. The mate arrives later inside
        // the cached marriage record.
        if (_marryData == null)
        {
            GetMarryInfo();//请求个人信息(恋人信息包含在个人信息中)
            return null;
        }
        return _marryData.mate;

    }

	//个人信息
	public s2c_marry_res getMarryData()
    {
        // Same lazy pattern: the caller gets null on first use and must rely on the case 6 handler
        // to redraw.
        if (_marryData == null)
        {
            GetMarryInfo();//请求个人信息
            return null;
        }
        return _marryData;
    }

	public int getMatelvl()
	{
		if (_marryData != null)
			return _marryData.matelvl;//个人信息中的情人等级信息
		return 0;
	}
    //甜蜜信息
    public s2c_marry_res GetSweetData()
    {
        // Requests sweetness data when missing but still returns the current value, which is null
        // until the case 13 reply arrives.
        if (_sweetData == null)
        {
            _GetSweetData();
        }
        return _sweetData;
    }

    //限时副本信息
    public List<msg_marry_marry_levels> marryLevelInfo()
    {
        // Requests the list when missing and returns null until the case 14 reply fills it.
        if (_marryLevelInfo == null)
            GetMarrylevelInfo();
        return _marryLevelInfo;
    }
     
    //请求结婚, cid:恋人cid
    public void _ApplyMarry(uint cid, uint id, uint cnt = 1)
    {
        // The tp field selects the operation on the server. Each sender sets only the fields that
        // operation uses.
        var msg = new c2s_marry();
        msg.tp = 4;
        msg.cid = cid;
        msg.id = id;
        msg.cnt = cnt;
        NetworkManager.ClientHandle.Send(msg);
    }

    //回复结婚
    public void _ReplyMarry(uint cid, bool agree, uint id, uint cnt = 1)
    {        
        var msg = new c2s_marry();
        msg.tp = 5;
        msg.cid = cid;
        msg.agree = agree;
        msg.id = id;
        msg.cnt = cnt;
        NetworkManager.ClientHandle.Send(msg);
    }

    //查询恋人信息
    public void _GetMarryInfo()
    {
        var msg = new c2s_marry();
        msg.tp = 6;
        NetworkManager.ClientHandle.Send(msg);
    }

    //恋人聊天搭讪
    public void _LoversInteract(uint dlgid)
    {
        var msg = new c2s_marry();
        msg.tp = 7;
        msg.dlgid = dlgid;
        NetworkManager.ClientHandle.Send(msg);
    }

    //邀请或发起离婚
    public void _ApplyDivorce()
    {
        // Uses tp 8 with req set. _ForceDivorce also uses tp 8 but clears req and passes the force
        // flag instead.
        var msg = new c2s_marry();
        msg.tp = 8;
        msg.req = true;
        NetworkManager.ClientHandle.Send(msg);
    }
	//强制离婚
	public void _ForceDivorce(bool force)
    {
        var msg = new c2s_marry();
        msg.tp = 8;
        msg.req = false;//发起方发起
		msg.force = force;
        NetworkManager.ClientHandle.Send(msg);
    }
    //回复离婚
    public void _ReplyDivorce(bool agree)
    {
        var msg = new c2s_marry();
        msg.tp = 9;
        msg.agree = agree;
        NetworkManager.ClientHandle.Send(msg);
    }
    //提升爱情等级
    public void _UpLoversLvl()
    {
        var msg = new c2s_marry();
        msg.tp = 10;
        NetworkManager.ClientHandle.Send(msg);
    }
    //设置戒指
    public void _ChangeRing(uint id)
    {
        var msg = new c2s_marry();
        msg.tp = 11;
        msg.id = id;//戒指类型id
        NetworkManager.ClientHandle.Send(msg);
    }
    //换成恋人
    public void _TransToLovers(uint itmtpid)
    {
        var msg = new c2s_marry();
        msg.tp = 12;
        msg.itmtpid = itmtpid;
        NetworkManager.ClientHandle.Send(msg);
    }
    
    public void _GetSweetData()
    {
        var msg = new c2s_marry();
        msg.tp = 13;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void _GetMarrylevelInfo()
    {
        var msg = new c2s_marry();
        msg.tp = 14;
        NetworkManager.ClientHandle.Send(msg);
    }

    //甜蜜等级升级
    public void _LvlupSweetlvlMsg()
    {
        var msg = new c2s_marry();
        msg.tp = 15;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void _SendFlowersMsg(uint tpid, uint cnt, bool autobuy,uint tarcid=0)
    {
        var msg = new c2s_marry();
        msg.tp = 16;
        msg.tpid = tpid;
        msg.cnt = cnt;
        msg.autobuy = autobuy;
        // The target cid is sent as a signed int. It defaults to 0 when the caller gives none.
        msg.tarcid = (int)tarcid;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void _ReqSendRnkMsg(uint end_idx)
    {
        // end_idx is passed through unchanged. Rank replies are stored under cases 19 and 21.
        var msg = new c2s_marry();
        msg.tp = 17;
        msg.end_idx = end_idx;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void _ReqRecvRnkMsg(uint end_idx)
    {
        var msg = new c2s_marry();
        msg.tp = 18;
        msg.end_idx = end_idx;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void _GetSendAwdMsg()
    {
        var msg = new c2s_marry();
        msg.tp = 19;
        NetworkManager.ClientHandle.Send(msg);
    }

    public void _GetRecvAwdMsg()
    {
        var msg = new c2s_marry();
        msg.tp = 20;
        NetworkManager.ClientHandle.Send(msg);
    }
}
