/*
 * Shows one teammate in the main view's team list. SetPlayerData stores the teammate and fills its
 * head, name and level. The handler registered in Awake then updates HP and level from member
 * attribute messages whose cid matches the stored one. Clicks on bg play a sound and pass this
 * entry to ActionOnClick when it is set.
 */
using System;
using NetSocket;
using UnityEngine;
using Cross;

public class template_main_team : MonoBehaviour
{

	
		public UILabel	PlayerName;
		public UILabel	PlayerLevel;
		public UISprite headSpriteName;
		public GameObject Leader;
		
		public UIProgressBar hpProgres;		// hp
		public GameObject 	selectbg;
		public GameObject   bg;
		public GameObject   gensui;

		public team_teammate data;
		public bool isShowArrBtn = false;
		public GameObject  msgGo;
		private uint cid;
		/// <summary>
		/// Excluded from serialization, so it is assigned from code rather than in the inspector.
		/// </summary>
		[NonSerialized]
		public System.Action<template_main_team> ActionOnClick;

		void Awake ()
		{
				MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_member_att_change>(_setRemotePlayerData);
		}

		void Start ()
		{
				UIEventListener.Get (bg.gameObject).onClick = OnClickTemp;

		}

		public void SetPlayerData (team_teammate data)
		{
				this.data = data;
				// A null teammate only hides msgGo.
				if (data == null) {
						msgGo.SetActive (false);
						return;
				}
				this.data = data;
				this.cid = data.cid;
				// The leader mark is cleared on each refresh, so SetTeamLeader must be called
				// afterwards to show it.
				Leader.SetActive (false);
				_setheadSpriteName ((int)data.sex, data.camp, (int)data.carr);
				_setPlayerName (data.name);
				_setPlayerLevel ((int)data.level, (int)data.carrlvl);
				msgGo.SetActive (true);
		}

		public void SetSelectbg (bool b)
		{
				isShowArrBtn = b;
				this.selectbg.SetActive (b);
		}

		public void SetGenSui (bool b)
		{
				this.gensui.SetActive (b);
		}

		/// <summary>
		/// 设置为队长
		/// </summary>
		public void SetTeamLeader ()
		{
				Leader.SetActive (true);
		}
	
		//队友状态变化
		public void _setRemotePlayerData (NetSocket.Request.s2c_member_att_change data)
		{
				if (data.cid == cid) {
						if (hpProgres != null)
								hpProgres.value = (float)data.hp / (float)data.maxhp;

						if (PlayerLevel != null) {
								PlayerLevel.text = data.level.ToString () + SystemManager.database.GetLanguagePark ("newpanel", "level");
						}
				}

	
		}
	
		void _setPlayerName (string txt)
		{
				if (PlayerName != null) {
						PlayerName.text = txt;
				}
		}
	
		void _setPlayerLevel (int lvl, int carr)
		{
				if (PlayerLevel != null) {
						PlayerLevel.text = lvl.ToString () + SystemManager.database.GetLanguagePark ("newpanel", "level");
				}
		}
	
		void _setheadSpriteName (int sex, uint camp, int carr = 0)
		{
				if (headSpriteName != null) {
						// Camp 0 gives head_<sex>; otherwise career, sex and camp are joined, as
						// head_3_1_2 for career 3, sex 1 and camp 2.
						if (camp == 0) {
								headSpriteName.spriteName = "head_" + sex;
						} else {
								headSpriteName.spriteName = "head_" + carr + "_" + sex + "_" + camp;
						}
				}
		}
		
		void OnClickTemp (GameObject go)
		{
				if (ActionOnClick != null) {
						GameManager.audioManager.PlayPeristSoundWithName ("jm_ty_1", "jm_ty_1", false);
						ActionOnClick (this);
				}
		}
	
}
