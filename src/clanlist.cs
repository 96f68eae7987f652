/*
 * Shows one row of the joinable clan list and sends a join request for that clan when clicked.
 * SetClanList picks a camp string from data.camp and loads it as the camp texture. It also fills
 * the name, level, leader and member count. OnEnable reloads the texture once a camp string
 * exists. The member count is coloured against the maxply value for the clan's level.
 */
using System;
using UnityEngine;

public class clanlist : MonoBehaviour
{
	public TextureManager Campsprite;

	public UISprite Campname;

	public UILabel Clanname;

	public UILabel ClanLVL;

	public UILabel ClanLeader;

	public UILabel memberNumber;

	public uint lvl;

	public uint clanid;

	public UISprite BG;

	public UISprite BGLine;

	private string camptxt = string.Empty;

	public void SetClanList(clan_listC data)
	{
		// Camp 1 uses "zheng1", and every other camp value uses "xie1".
		bool flag = data.camp == 1u;
		if (flag)
		{
			this.camptxt = "zheng1";
		}
		else
		{
			this.camptxt = "xie1";
		}
		this.SetCampsprite(this.camptxt);
		this.SetCampname(this.camptxt);
		this.SetBG(this.camptxt);
		this.SetClanname(data.clname);
		this.SetClanLVL(data.lvl.ToString());
		this.SetClanLeader(data.name);
		this.clanid = data.id;
		// lvl must be stored before SetmemberNumber runs, because that method reads this.lvl to
		// look up the level's maxply.
		this.lvl = data.lvl;
		this.SetmemberNumber(data.plycnt);
	}

	private void OnEnable()
	{
		// An empty camptxt means SetClanList has not run yet, so there is no texture to reload.
		bool flag = this.camptxt != string.Empty;
		if (flag)
		{
			this.SetCampsprite(this.camptxt);
		}
	}

	private void SetCampsprite(string str)
	{
		bool flag = this.Campsprite != null;
		if (flag)
		{
			this.Campsprite.LoadTextureNow(str);
		}
	}

	private void SetCampname(string str)
	{
	}

	private void SetClanname(string str)
	{
		bool flag = this.Clanname != null;
		if (flag)
		{
			this.Clanname.text = str;
		}
	}

	private void SetClanLVL(string str)
	{
		bool flag = this.ClanLVL != null;
		if (flag)
		{
			this.ClanLVL.text = str;
		}
	}

	private void SetClanLeader(string str)
	{
		bool flag = this.ClanLeader != null;
		if (flag)
		{
			this.ClanLeader.text = str;
		}
	}

	private void SetmemberNumber(uint str)
	{
		bool flag = this.memberNumber != null;
		if (flag)
		{
			string text = "[ffffff]";
			// Green when the count is below the level's maxply, red at or above it. For example,
			// 20 members with maxply 30 shows green "20/30", and 30 of 30 shows red.
			bool flag2 = str < LoadConfigManager.svrGeneralConfig.get_clan_general_data(this.lvl, "maxply");
			if (flag2)
			{
				text = "[00ff00]";
			}
			else
			{
				text = "[ff0000]";
			}
			this.memberNumber.text = string.Concat(new object[]
			{
				text,
				str,
				"/",
				(uint)LoadConfigManager.svrGeneralConfig.get_clan_general_data(this.lvl, "maxply")
			});
		}
	}

	private void SetBG(string str)
	{
		// The same sprite name is used whatever camp string is passed.
		this.BG.spriteName = "长条拉伸底板";
	}

	public void Onclick()
	{
		// The join request uses the clanid saved by SetClanList.
		GameDataManager.clanData.JoinClan(this.clanid);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	public void _Destoryself()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
