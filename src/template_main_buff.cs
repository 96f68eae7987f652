/*
 * Fills one buff entry from a state record and counts its remaining time down in FixedUpdate,
 * which reads the record that UpdateBuff stored. Ids 201 and 202 use fixed sprites and text. They
 * take their time from the VIP expiry and from a matching item's expiry in the equipment pack.
 * Blessings and other states look up their name, icon and description in the skill config.
 */
using System.Collections.Generic;
using NetSocket;
using UnityEngine;
using Cross;

public class template_main_buff : MonoBehaviour
{
		msg_state_par data;
		public UISprite bufficon;
		public UILabel buffname;
		int timer = 0;
		uint viptime;
		uint pandatiem;
		public UILabel time;		// 時間
		public UILabel description;	// 描述

		public bool isShowInMain = false;

		public void UpdateBuff(int type,msg_state_par _selfStates)
		{
				data = _selfStates;
		
				Variant bdt;
				string str = string.Empty;
				if (_selfStates.id == 201 || _selfStates.id == 202) {
						bufficon.spriteName = "state_" + _selfStates.id;
						str += SystemManager.database.GetLanguagePark ("UITileBuff", "state_desc_" + _selfStates.id);
						buffname.text = SystemManager.database.GetLanguagePark ("buffStateName", "state_" + data.id) + SystemManager.database.GetLanguagePark ("addbuff", "1");
						//判断时间
						if (_selfStates.id == 202) {
								// The last matching item in the pack sets pandatiem; if none
								// matches, it keeps its previous value.
								foreach (KeyValuePair<uint,EquipmentItem> obj in PlayerManager.bagPacks.EquipmentPackIndexs) {
										if (obj.Value.info.tpid == 44651 || obj.Value.info.tpid == 44655)
												pandatiem = obj.Value.info.expire;
								}  
						}
				} else {
						if (_selfStates.bless == true) {
								bdt = LoadConfigManager.svrSkillConfig.get_bless_data ((int)data.id); 		
								if (bdt != null) {
										buffname.text = SystemManager.database.GetLanguagePark ("buffStateName", bdt ["name"]._str);
										string uid = UIUtility.GetBlessDesc (data);
										str += uid.split ("\n") [0];
								}
						} else {
				bdt = LoadConfigManager.svrSkillConfig.get_state_desc((int)data.id);				
				Variant state = LoadConfigManager.svrSkillConfig.get_state_desc((int)data.id);				
						uint sid = data.id;
				int pp = 0;
				buffname.text = SystemManager.database.GetLanguagePark("buffStateName",state["name"]._str);
				if(state.ContainsKey("s_states")){
						
					System.Collections.Generic.List<Variant> si_status = state["s_states"]._arr;
					
					if(si_status.Count > 0){	
				
			// Each sub-state adds one formatted line. An empty s_states list falls back to the
			// localized state_desc text, and a missing s_states key adds nothing.
			for(pp = 0;pp<si_status.Count;++pp){
				Variant sd = si_status[pp];									
											string tmps;
											tmps = UIUtility.GetHtmlText("UITileBuff","stateStr");											
											str += DebugTrace.Printf(tmps,new string[]{UIToolBuffTip.get_s_state_str(sd)});
						}
					}
					else{
						string tmp;
						tmp = UIUtility.GetHtmlText("UITileBuff","state_desc_" + sid);
						str += tmp;
					}
				}
			}
			// Blessings and plain states both take their icon from the config record when it has
			// an icon entry.
			if(bdt!=null)
			{
					if(bdt.ContainsKey("icon"))
				{
					bufficon.spriteName = bdt["icon"]._str;
				}
			}
						}
		
		
				description.text = str;		
		}

		public void OnClickBuff ()
		{
				UIToolTipManager.Instance.ShowBuffPad (true, data, this.gameObject.transform);
		}

		private void vipTime (vip_info vipdata)
		{
				viptime = GameDataManager.vipInfoData.expireTime;
		}

		//心跳
		public void FixedUpdate ()
		{
				//清空
				time.text = string.Empty;
				uint timestamp = 0;
				//计算剩余时间
				timestamp = 0;
				if (data.id != 201 && data.id != 202) {
						// An end_tm above 1000000000 is subtracted from server time divided by
						// 1000. Smaller values give the absolute gap, in whole seconds, between
						// the server millisecond clock and end_tm.
						if (data.end_tm > 1000000000)
								timestamp = (uint)(data.end_tm - NetSocket.Connection.cur_server_tm / 1000);
						else {
								float sssss = data.end_tm;
								float tt = Mathf.Floor ((NetSocket.Connection.cur_server_ms_tm - data.end_tm) / 1000);
								timestamp = (uint)(Mathf.Abs (tt));
						}
				}
				if (data.id == 201) {
						GameDataManager.vipInfoData.getVipData (0, 0, vipTime);
						timestamp = viptime;
				}
				//骑兽时间特殊处理
				if (data.id == 202) {
						timestamp = (uint)(pandatiem - NetSocket.Connection.cur_server_tm / 1000);		
				}
		
	
				// Once no time remains, the PlayController.isJinGu flag is cleared.
				if ((float)timestamp <= 0.1f && PlayController.isJinGu == true) {
						PlayController.isJinGu = false;
				}
				// Entries shown in the main view hide when no time is left or when 300 seconds or
				// more remain.
				if (isShowInMain) {
						if (timestamp <= 0 || timestamp >= 300)
								this.gameObject.SetActive (false);
				}

				//计算时间	
				uint h = timestamp / 3600;
				// Hours are taken first, then minutes and seconds, and then days are split off the
				// hours: 90061 gives 25 h, 1 min and 1 s, then 1 day and 1 h.
				uint m = (timestamp - h * 3600) / 60; 
				timestamp = timestamp - h * 3600 - m * 60; 
				//计算天数
				uint d = h / 24; 
				h = h - d * 24; 
				//时间转换
				if (d > 0)
						time.text += d + "天";				
				// Once a larger unit is written, smaller ones follow even at zero, so 3605 shows
				// 1時0分5秒; seconds are always appended.
				if (time.text == string.Empty) {
						if (h > 0)					
								time.text += h + "時";
				} else {
						time.text += h + "時";
				}
				if (time.text == string.Empty) {
						if (m > 0)					
								time.text += m + "分";		
				} else {
						time.text += m + "分";	
				}					
				time.text += timestamp + "秒";

		}
	
}
