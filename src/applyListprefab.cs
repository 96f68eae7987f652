/*
 * Shows one pending clan join request with the applicant's name, level and career text, and sends
 * an approve or reject decision for that applicant. Setdata must run first, because applybtn and
 * delete use the cid it stores.
 */
using System;
using UnityEngine;

public class applyListprefab : MonoBehaviour
{
	public UILabel name;

	public UILabel level;

	public UILabel job;

	public GameObject agree;

	public GameObject disagree;

	public GameObject greyagree;

	public GameObject greydisagree;

	private uint cid;

	/// <summary>
	/// With null data only the button state is updated, and cid keeps its earlier value.
	/// </summary>
	public void Setdata(clan_reqsC data, bool show)
	{
		bool flag = data != null;
		if (flag)
		{
			this.cid = data.cid;
			this._setname(data.name);
			this._setlevel(data.lvl);
			uint num = GameDataManager.clanData.clanCamp();
			// The career key is built as carr_{camp}_{carr}_{carrlvl}. For example, camp 1, carr 2
			// and carrlvl 3 give "carr_1_2_3".
			string txt = SystemManager.database.GetLanguagePark("carr", string.Concat(new object[]
			{
				"carr_",
				num,
				"_",
				data.carr,
				"_",
				data.carrlvl
			}));
			this._setcarrStr(txt);
		}
		this._setFunbtn(show);
	}

	private void _setname(string txt)
	{
		bool flag = this.name != null;
		if (flag)
		{
			this.name.text = txt;
		}
	}

	private void _setlevel(uint txt)
	{
		bool flag = this.level != null;
		if (flag)
		{
			this.level.text = txt.ToString();
		}
	}

	private void _setcarrStr(string txt)
	{
		bool flag = this.job != null;
		if (flag)
		{
			this.job.text = txt;
		}
	}

	/// <summary>
	/// The grey button pair is shown exactly when the active pair is hidden, and the other way
	/// round.
	/// </summary>
	private void _setFunbtn(bool show)
	{
		this.agree.SetActive(show);
		this.disagree.SetActive(show);
		this.greyagree.SetActive(!show);
		this.greydisagree.SetActive(!show);
	}

	/// <summary>
	/// Sends the decision to clanData, then removes the request by the same cid.
	/// </summary>
	public void applybtn()
	{
		GameDataManager.clanData.aprov_join_clan(this.cid, true);
		GameDataManager.clanData.remove_clan_req(this.cid);
	}

	public void delete()
	{
		GameDataManager.clanData.aprov_join_clan(this.cid, false);
		GameDataManager.clanData.remove_clan_req(this.cid);
	}

	public uint getCid()
	{
		return this.cid;
	}

	public void _Destoryself()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
