/*
 * Builds one selectable map entry from a server message: it derives a count or item-cost string,
 * decides from a level or career-level requirement whether the entry's button is enabled, and
 * labels it. InitNeutralMap must run first, because ClickMessage and OnEnable read the index,
 * count string and item id it stores. Clicking, or re-enabling the entry whose index matches
 * GUIManager.GetTreasure.SmallType, moves the shared selection label onto this entry and passes
 * its data to the treasure panel.
 */
using UnityEngine;
using Cross;

public class NeutralMapCtr : MonoBehaviour {

	
	public UILabel SelectLabel;
	public UISprite NeutralIcon;
	public UILabel Condition;
	private int CurrentIndex;
	private int mapId;
	private Vector3 Pos;
	/// <summary>
	/// Text passed to the treasure panel on click; stays empty when attchk has neither showcnt nor
	/// itm.
	/// </summary>
	private string LastCount=string.Empty;
	private uint needitemtpid;
	private UIButton CurrentBtn;

	public void InitNeutralMap(Variant msg, int index)
	{
		CurrentBtn = this.GetComponent<UIButton>();
		CurrentIndex = index;
		mapId = msg["diff"][0]["mapid"];
		mapsInfo mapinfo = LoadConfigManager.svrMapConfig.getMapConfigByMapid((uint)msg["diff"][0]["mapid"]);
		if (mapinfo != null)
		{
			if (msg.ContainsKey("attchk"))
			{
				// 次数检查
				if (msg["attchk"][0].ContainsKey("showcnt"))
				{
					LastCount = DebugTrace.Printf(SystemManager.database.GetLanguagePark("scriptenter","leftcnt"), new string[] { (string)msg["attchk"][0]["showcnt"] });
				}
				// 道具检查
				else if (msg["attchk"][0].ContainsKey("itm"))
				{
					this.needitemtpid = (uint)msg["attchk"][0]["itm"];
					// Without cnt the cost defaults to one: itm with cnt 3 gives the item name
					// followed by " * 3", and without cnt " * 1".
					if (msg["attchk"][0].ContainsKey("cnt"))
					{
						LastCount = SystemManager.database.GetLanguagePark("itemname", (string)msg["attchk"][0]["itm"])
							+ " * " + (int)msg["attchk"][0]["cnt"];
					}
					else
					{
						LastCount = SystemManager.database.GetLanguagePark("itemname", (string)msg["attchk"][0]["itm"])
							+ " * " + "1";
					}
					
				}
				// 等级检查
				string lastStr = string.Empty;
				// The first key that is not a count or item key becomes the requirement key; if
				// there is none, lastStr stays empty and the entry counts as unlocked.
				foreach (string key in msg["attchk"][0]._udct.Keys)
				{
					if (key == "showcnt" || key == "itm" || key == "cnt")
					{
						continue;
					}
					lastStr = key;
					break;
				}
				if (lastStr.Equals("level"))
				{
					if (CurrentBtn != null)
					{
						if (PlayerManager.characterInfo.level < (int)msg["attchk"][0][lastStr])
						{
							CurrentBtn.isEnabled = false;
							Condition.text = "[ff0000]"+(int)msg["attchk"][0][lastStr]+"級\n開啟";
						}
						else
						{
							// Every unlocked entry writes its index here, so the last unlocked
							// entry initialized becomes the selection that OnEnable reopens.
							GUIManager.GetTreasure.SmallType = CurrentIndex;
							CurrentBtn.isEnabled = true;
							Condition.text = getStr(CurrentIndex);
						}
					}
				}
				else
				{
					if (CurrentBtn != null)
					{
						// Any requirement key other than level is compared against the career
						// level.
						if (lastStr.Length > 0 && PlayerManager.characterInfo.carrlvl < (int)msg["attchk"][0][lastStr])
						{
							CurrentBtn.isEnabled = false;
							Condition.text = "[ff0000]轉職" + (int)msg["attchk"][0][lastStr] + "\n開啟";
						}
						else
						{
							GUIManager.GetTreasure.SmallType = CurrentIndex;
							CurrentBtn.isEnabled = true;
							Condition.text = getStr(CurrentIndex);
						}
					}
				}

				InitNeutralMap("", mapinfo.name); 
			}
			
		}

	}

	public void InitNeutralMap(string texName, string nameLabel)
	{
		if (nameLabel.Contains("1"))
		{
			nameLabel = nameLabel.Trim('1');
		}
	}
	public void ClickMessage()
	{
		SelectLabel.text = getStr(CurrentIndex);
		SelectLabel.cachedTransform.localPosition = this.transform.localPosition;
        GUIManager.GetTreasure.InitNeutralMapDown(CurrentIndex, LastCount, needitemtpid);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);	
	}

	public void FirstClick()
	{
		ClickMessage();
	}


	public void OnEnable()
	{		
		// 是否是当前选择的Index
		if (GUIManager.GetTreasure.SmallType == CurrentIndex)
		{
			ClickMessage();
		}
	}

	/// <summary>
	/// Indices 0 to 7 map to fixed labels, and any other index gives an empty string.
	/// </summary>
	private string getStr(int index)
	{
		switch (index)
		{
			case 0:
				return "章節一";
			case 1:
				return "章節二";
			case 2:
				return "章節三";
			case 3:
				return "章節四";
			case 4:
				return "章節五";
			case 5:
				return "章節六";
			case 6:
				return "章節七";
			case 7:
				return "章節八";
		}
        return string.Empty;
	}
}
