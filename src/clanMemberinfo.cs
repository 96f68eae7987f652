/*
 * Fills one row of the clan member list from a clan_plysC record and opens clanmemberfun's action
 * window for that member. SetInfo sets level, career and contribution. Offline members get red
 * time text and a darker background, while online members get the online label and a white
 * background. The post title comes from the clanc rank, with a "selfst" key prefix on the local
 * player's row, whose action button is hidden. SetTime turns a last-logoff time in seconds into a
 * relative age against the server clock.
 */
using System;
using UnityEngine;

public class clanMemberinfo : MonoBehaviour
{
	public UILabel clanjob;

	public UILabel level;

	public UILabel menmbername;

	public UILabel carrStr;

	public UILabel contribution;

	public UILabel ack_time;

	public UISprite bg;

	public clanmemberfun funpage;

	public GameObject FUNbtn;

	private clan_plysC _showData;

	private clan_plysC userdata;

	private void _setclanjob(string _clanjob)
	{
		bool flag = this.clanjob != null;
		if (flag)
		{
			this.clanjob.text = _clanjob;
		}
	}

	private void _setMenmbername(string name)
	{
		bool flag = this.menmbername != null;
		if (flag)
		{
			this.menmbername.text = name;
		}
	}

	private void _setlevel(uint lvl)
	{
		bool flag = this.level != null;
		if (flag)
		{
			this.level.text = lvl.ToString();
		}
	}

	private void _setcarrStr(string _carrStr)
	{
		bool flag = this.carrStr != null;
		if (flag)
		{
			this.carrStr.text = _carrStr;
		}
	}

	private void _setcontribution(uint value)
	{
		bool flag = this.contribution != null;
		if (flag)
		{
			this.contribution.text = value.ToString();
		}
	}

	private void _setAFKtime(string time)
	{
		bool flag = this.ack_time != null;
		if (flag)
		{
			this.ack_time.text = time;
		}
	}

	/// <summary>
	/// Null data leaves every label as it was.
	/// </summary>
	public void SetInfo(clan_plysC data)
	{
		bool flag = data == null;
		if (flag)
		{
			this._showData = data;
		}
		else
		{
			this.userdata = data;
			uint num = GameDataManager.clanData.clanCamp();
			// A zero level or zero career skips that label's update.
			bool flag2 = data.lvl > 0u;
			if (flag2)
			{
				this._setlevel(data.lvl);
			}
			bool flag3 = data.carr > 0u;
			if (flag3)
			{
				string txt = "[2f1603]" + SystemManager.database.GetLanguagePark("carr", string.Concat(new object[]
				{
					"carr_",
					num,
					"_",
					data.carr,
					"_",
					data.carrlvl
				}));
				Cross.Variant playerCarrStruct = LoadConfigManager.clientGeneralConfig.getPlayerCarrStruct(data.carr, data.carrlvl);
				this._setcarrStr(txt);
			}
			// Contribution shows clana when it is nonzero and 0 otherwise.
			bool flag4 = data.clana > 0u;
			if (flag4)
			{
				this._setcontribution(data.clana);
			}
			else
			{
				this._setcontribution(0u);
			}
			Cross.Variant playerCarrStruct2 = LoadConfigManager.clientGeneralConfig.getPlayerCarrStruct(this.userdata.carr, this.userdata.carrlvl);
			string text = string.Empty;
			string text2 = string.Empty;
			// A nonzero lastlogoff marks the member as offline, and zero is treated as online.
			bool flag5 = this.userdata.lastlogoff > 0u;
			if (flag5)
			{
				text = this.SetTime((long)((ulong)this.userdata.lastlogoff));
				this._setGrayText();
				this.ack_time.color = new Color(1f, 0f, 0f);
				this.bg.color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
			}
			else
			{
				text = SystemManager.database.GetLanguagePark("UITileClanLog", "online");
				this.ack_time.color = new Color(0f, 0.0627451f, 0.003921569f);
				this.bg.color = new Color(1f, 1f, 1f);
			}
			// text2 is "selfst" for the local player, so the key reads, for example,
			// "selfstLeader" instead of "Leader".
			bool flag6 = this.userdata.cid == PlayerManager.characterInfo.cid;
			if (flag6)
			{
				text2 = "selfst";
			}
			this._setAFKtime(text);
			string text3 = string.Empty;
			// clanc is compared with the ClanData constants in this order, and a value matching
			// none of them uses the "normal" key.
			bool flag7 = (long)((ulong)this.userdata.clanc) == ClanData.PRESBYTER;
			if (flag7)
			{
				text3 = UIUtility.GetHtmlText("UITileClanLog", text2 + "Presbyter");
			}
			else
			{
				bool flag8 = (long)((ulong)this.userdata.clanc) == ClanData.LEADER;
				if (flag8)
				{
					text3 = UIUtility.GetHtmlText("UITileClanLog", text2 + "Leader");
				}
				else
				{
					bool flag9 = (long)((ulong)this.userdata.clanc) == ClanData.HUFA;
					if (flag9)
					{
						text3 = UIUtility.GetHtmlText("UITileClanLog", text2 + "Hufa");
					}
					else
					{
						bool flag10 = (long)((ulong)this.userdata.clanc) == ClanData.ZHANGLAO;
						if (flag10)
						{
							text3 = UIUtility.GetHtmlText("UITileClanLog", text2 + "Zhanglao");
						}
						else
						{
							text3 = UIUtility.GetHtmlText("UITileClanLog", text2 + "normal");
						}
					}
				}
			}
			this._setclanjob(text3);
			this._setMenmbername(data.name);
			// The action button is hidden on the local player's own row and shown on every other
			// row.
			bool flag11 = data.cid == PlayerManager.characterInfo.cid;
			if (flag11)
			{
				this.FUNbtn.SetActive(false);
			}
			else
			{
				this.FUNbtn.SetActive(true);
			}
		}
	}

	private void _setGrayText()
	{
		this.menmbername.text = "[585858]" + this.menmbername.text;
	}

	/// <summary>
	/// Passes the stored record, so the action window acts on the member this row shows.
	/// </summary>
	public void OpenFnnctionBtn()
	{
		this.funpage.showWindow(this.userdata);
		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
	}

	public void _Destoryself()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Takes a time in seconds. The server clock is in milliseconds, so it is divided by 1000
	/// first. Minutes, hours, days, 30-day months and 365-day years come from integer division, and
	/// the first unit still under its limit is used.
	/// </summary>
	public string SetTime(long time)
	{
		long num = NetSocket.Connection.cur_server_tm / 1000L;
		int num2 = (int)(num - time) / 60;
		int num3 = num2 / 60;
		int num4 = num3 / 24;
		int num5 = num4 / 30;
		int num6 = num4 / 365;
		string result = string.Empty;
		// Example: a gap of 90000 seconds gives 1500 minutes, 25 hours, 1 day and 0 months. Hours
		// are at least 24 and months are below 1, so the result is "1天前".
		bool flag = num2 < 1;
		if (flag)
		{
			result = "剛剛";
		}
		else
		{
			bool flag2 = num3 < 1;
			if (flag2)
			{
				result = num2 + "分鐘前";
			}
			else
			{
				bool flag3 = num3 < 24;
				if (flag3)
				{
					result = num3 + "小時前";
				}
				else
				{
					bool flag4 = num5 < 1;
					if (flag4)
					{
						result = num4 + "天前";
					}
					else
					{
						bool flag5 = num6 < 1;
						if (flag5)
						{
							result = num5 + "月前";
						}
						else
						{
							result = num6 + "年前";
						}
					}
				}
			}
		}
		return result;
	}
}
