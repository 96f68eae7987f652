/*
 * Runs the action window for a selected clan member. showWindow stores the member and opens the
 * leader page, the normal-member page or the other page, depending on the local player's clan
 * rank. Most actions build tipStr from a language entry or fixed text plus the member's name and
 * show a confirm dialog. On confirmation the matching _on method sends the request and plays the
 * click sound. Kicks, leader changes and rank changes also close every page. Chat, team invite and
 * role check act at once without a dialog. Every action reads _selectMbData, so showWindow has to
 * run first.
 */
using System;
using UnityEngine;

public class clanmemberfun : MonoBehaviour
{
	public GameObject LeaderPage;

	public GameObject MemberPage;

	public GameObject appointPage;

	public GameObject background;

	public GameObject secondLeaderpage;

	private clan_plysC _selectMbData;

	public UILabel memberNameLabel;

	public UILabel leaderPageNameLabel;

	public UILabel appointNameLabel;

	public UILabel secNameLabel;

	private string tipStr;

	/// <summary>
	/// Starts with all pages hidden, so nothing shows until showWindow is called.
	/// </summary>
	private void Awake()
	{
		this.close();
	}

	/// <summary>
	/// Null data changes nothing, and any earlier selection stays stored.
	/// </summary>
	public void showWindow(clan_plysC data)
	{
		bool flag = data != null;
		if (flag)
		{
			this._selectMbData = data;
			bool flag2 = GameDataManager.clanData.selfIsClanLeader();
			if (flag2)
			{
				this.background.SetActive(true);
				this.leaderPageNameLabel.text = data.name;
				this.LeaderPage.SetActive(true);
			}
			else
			{
				// A player who is neither leader nor normal member gets secondLeaderpage.
				bool flag3 = GameDataManager.clanData.selfIsClanNormal();
				if (flag3)
				{
					this.background.SetActive(true);
					this.memberNameLabel.text = data.name;
					this.MemberPage.SetActive(true);
				}
				else
				{
					this.background.SetActive(true);
					this.secNameLabel.text = data.name;
					this.secondLeaderpage.SetActive(true);
				}
			}
		}
	}

	public void close()
	{
		this.background.SetActive(false);
		this.LeaderPage.SetActive(false);
		this.MemberPage.SetActive(false);
		this.appointPage.SetActive(false);
		this.secondLeaderpage.SetActive(false);
	}

	public void kickMember()
	{
		this.tipStr = SystemManager.database.GetLanguagePark("LGUIClanImpl", "kickMember");
		// Printf fills the language template with the selected member's name.
		this.tipStr = DebugTrace.Printf(this.tipStr, new string[]
		{
			this._selectMbData.name
		});
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onKickMember();
		}, null, true, "確 定", "取 消");
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	/// <summary>
	/// Swaps the leader page for the appoint page and keeps the background shown.
	/// </summary>
	public void SetJob()
	{
		this.LeaderPage.SetActive(false);
		this.appointNameLabel.text = this._selectMbData.name;
		this.appointPage.SetActive(true);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	public void setLeader()
	{
		this.tipStr = SystemManager.database.GetLanguagePark("LGUIClanImpl", "setLeader");
		this.tipStr = DebugTrace.Printf(this.tipStr, new string[]
		{
			this._selectMbData.name
		});
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onSetLeader();
		}, null, true, "確 定", "取 消");
	}

	public void setZhanglao()
	{
		this.tipStr = SystemManager.database.GetLanguagePark("LGUIClanImpl", "setZhanglao");
		this.tipStr = DebugTrace.Printf(this.tipStr, new string[]
		{
			this._selectMbData.name
		});
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onSetZhanglao();
		}, null, true, "確 定", "取 消");
	}

	public void setHufa()
	{
		this.tipStr = SystemManager.database.GetLanguagePark("LGUIClanImpl", "setHufa");
		this.tipStr = DebugTrace.Printf(this.tipStr, new string[]
		{
			this._selectMbData.name
		});
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onSetHufa();
		}, null, true, "確 定", "取 消");
	}

	public void setPresbyter()
	{
		this.tipStr = SystemManager.database.GetLanguagePark("LGUIClanImpl", "setPresbyter");
		this.tipStr = DebugTrace.Printf(this.tipStr, new string[]
		{
			this._selectMbData.name
		});
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onSetPresbyter();
		}, null, true, "確 定", "取 消");
	}

	public void unsetjob()
	{
		string text = string.Empty;
		// Maps the member's current clanc to the matching unset key: 3 gives Presbyter, 2 gives
		// Hufa and 1 gives Zhanglao. A clanc of 0 shows the noJob tip and returns without a
		// dialog.
		bool flag = this._selectMbData.clanc == 3u;
		if (flag)
		{
			text = "unsetPresbyter";
		}
		else
		{
			bool flag2 = this._selectMbData.clanc == 2u;
			if (flag2)
			{
				text = "unsetHufa";
			}
			else
			{
				bool flag3 = this._selectMbData.clanc == 1u;
				if (flag3)
				{
					text = "unsetZhanglao";
				}
				else
				{
					bool flag4 = this._selectMbData.clanc == 0u;
					if (flag4)
					{
						UIToolTipManager.Instance.ShowPopTipMessage(SystemManager.database.GetLanguagePark("LGUIClanImpl", "noJob"), PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
						return;
					}
				}
			}
		}
		this.tipStr = SystemManager.database.GetLanguagePark("LGUIClanImpl", text);
		this.tipStr = DebugTrace.Printf(this.tipStr, new string[]
		{
			this._selectMbData.name
		});
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onUnsetJob();
		}, null, true, "確 定", "取 消");
	}

	public void addBlock()
	{
		this.tipStr = "確定將" + this._selectMbData.name + "加入黑名單嗎？";
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onAddBlack();
		}, null, true, "確 定", "取 消");
	}

	public void addFriend()
	{
		this.tipStr = "添加好友" + this._selectMbData.name;
		UIToolTipManager.Instance.ShowDialogTip(this.tipStr, delegate
		{
			this._onAddFriend();
		}, null, true, "確 定", "取 消");
	}

	public void chatTo()
	{
		this.tipStr = this._selectMbData.name;
		this._onChatTo();
	}

	public void inviteJoinTeam()
	{
		this._inviteJoinTeam();
	}

	public void check()
	{
		this._checkRole();
	}

	private void _onKickMember()
	{
		GameDataManager.clanData.kick_clan_ply(this._selectMbData.cid);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}

	private void _onSetLeader()
	{
		GameDataManager.clanData.change_clan_leader(this._selectMbData.cid);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}

	private void _onSetPresbyter()
	{
		// The clanc values sent match unsetjob's mapping: 3 here, 2 for Hufa, 1 for Zhanglao, and
		// 0 in _onUnsetJob to clear the post.
		GameDataManager.clanData.change_ply_clanc(this._selectMbData.cid, 3u);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}

	private void _onSetHufa()
	{
		GameDataManager.clanData.change_ply_clanc(this._selectMbData.cid, 2u);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}

	private void _onSetZhanglao()
	{
		GameDataManager.clanData.change_ply_clanc(this._selectMbData.cid, 1u);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}

	private void _onUnsetJob()
	{
		GameDataManager.clanData.change_ply_clanc(this._selectMbData.cid, 0u);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}

	/// <summary>
	/// Unlike the rank and kick actions, the block and friend actions leave the window open.
	/// </summary>
	private void _onAddBlack()
	{
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		GUIManager.FriendPanel.changeFriendType(3u, 3u, this._selectMbData.cid);
	}

	private void _onAddFriend()
	{
		GUIManager.FriendPanel.changeFriendType(3u, 1u, this._selectMbData.cid);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	private void _onChatTo()
	{
		// Opens the chat panel on tab 5 and selects that tab before adding a private chat with the
		// member's name.
		GUIManager.chattingroomPanel.ShowPad(true, 5);
		GUIManager.chattingroomPanel.setClickRadio(5);
		GUIManager.chattingroomPanel.AddPrivateChat(this._selectMbData.name);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	private void _inviteJoinTeam()
	{
		// A team_id of 0 means the player has no team, so creatTeam is called before the
		// invitation is sent.
		bool flag = GameDataManager.teamData.team_id <= 0u;
		if (flag)
		{
			GUIManager.Teampanel.creatTeam();
		}
		GameDataManager.teamData.invite_join_team(this._selectMbData.cid, string.Empty);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	private void _checkRole()
	{
		// Registers a callback on PadBase that reopens the clan panel at page 1 on the ClanMember
		// tab. The query result goes to the role info panel through setVlaue.
		PadBase.needCallBack = true;
		PadBase.callback = delegate()
		{
			GUIManager.ClanPanel.SetpageIndex(1);
			GUIManager.ClanPanel.ChangeTog(1);
			GUIManager.ClanPanel.SetTog("ClanMember");
		};
		RemotePlayerManager.Instance.GetPlayerInfoByCid(this._selectMbData.cid, new Action<uint, NetSocket.Request.s2c_query_ply_info_res>(GUIManager.RoleInfoPanel.setVlaue), 1u, false, false);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
		this.close();
	}
}
