/*
 * Shows one team entry from a team_info record: the leader's name, member count, target dungeon,
 * carr, level and head sprite. When addBtn is clicked, it tries to join that team. joinTeam runs
 * SvrLevelDataCondition on the team's ltpid, which checks the player's level, remaining free
 * entries and a level ceiling taken from config. If the check passes, the request is sent at once.
 * If the ceiling is exceeded, a confirmation dialog appears, and its confirm button calls _yesGo
 * to send the same request. The ltpid lists read from config are loaded on the first check and
 * then kept for the lifetime of the component.
 */
using UnityEngine;
using Cross;

public class teamItem : MonoBehaviour
{
	
	public UILabel lableCarr;
	public UISprite headIcon;
    public UILabel teamName;
    public UILabel teamNum;
    public UILabel teamMuBiao;
	public UILabel lableLevel;
    public GameObject addBtn;
	
	/// <summary>
	/// Kept so that _sethead can read camp after SetData returns.
	/// </summary>
	private team_info _data;

    private uint Tid;
    private uint ltpid;
    private uint carr;
    private uint sex;
    private uint diff;
    
    /// <summary>
    /// These are loaded at most once per instance, the first time a non-zero tpid is checked, and
    /// are reused on later clicks.
    /// </summary>
    private Cross.Variant ginfo1 = null;
    private string[] lvlids1 = null;
    
    private Cross.Variant ginfo2 = null;
    private string[] lvlids2 = null;
	
	
	void Start()
	{
		// addBtn must be assigned, because its click is wired here to joinTeam.
		UIEventListener.Get(addBtn.gameObject).onClick = joinTeam;
	}
	
    public void SetData(team_info data)
    {
		// A null record is ignored and the previous display stays.
		if(data == null)
			return;

		_data = data;
		
		Tid = data.tid;
        ltpid = data.ltpid;
        diff = data.ldiff;
        carr = data.lcarr;
        sex = data.lsex;

        _setteamName(data.lname);
        _setteamNumber(data.curcnt);
        _setteamMuBiao((int)ltpid);
        _setCarr(carr);
        _setLevel(data.llevel);
        
        _sethead();
		
	}
	
    /// <summary>
    /// When camp is 0 the sprite is "head_" plus sex; for example, sex 1 gives "head_1". Otherwise
    /// carr, sex and camp are all used: carr 2, sex 1 and camp 3 give "head_2_1_3".
    /// </summary>
    private void _sethead()
	{
        if(teamName != null)
		{
            
            if (_data.camp==0)
            {
                headIcon.spriteName = "head_" + sex;
            }
            else
            {
                headIcon.spriteName = "head_" + carr + "_"+ sex +"_"+_data.camp;
            }
		}
	}
    
    private void _setteamName(string txt)
    {
        if (teamName != null)
        {     
            teamName.text = "[C7BA9C]" + txt+"[-][ff0000]的隊伍[-]";
        }
    }
	
	private void _setLevel(uint level)
	{
		if(lableLevel != null)
		{
			lableLevel.text = level + "級";
		}
	}

    /// <summary>
    /// carr values 1 to 4 map to fixed strings, and any other value clears the label.
    /// </summary>
    private void _setCarr(uint _carr)
    {
        if (lableCarr != null)
        {
            string str = string.Empty;
            switch (_carr)
            { 
                case 1:
                    str = "dao";
                    break;
                case 2:
                    str = "jian";
                    break;
                case 3:
                    str = "qiang";
                    break;
                case 4:
                    str = "gong";
                    break;
            }
            lableCarr.text = str;
        }
    }
 	/// <summary>
 	/// An ltpid of 0 shows fixed text. Any other id is looked up by key; for example, 12 reads
 	/// language entry "zuduifuben_12".
 	/// </summary>
 	private void _setteamMuBiao(int txt)
    {
        if (teamMuBiao != null)
        {
            if (txt == 0)
            {
                teamMuBiao.text = "目標：[e9c793]無[-]";
            }
            else
            {
                teamMuBiao.text = "目標：[e9c793]"+ SystemManager.database.GetLanguagePark("zuduifuben", "zuduifuben_" + txt) + "[-]";
            }
        }
    }

   
    /// <summary>
    /// A count below 5 is coloured. For example, 4 shows the prefix followed by "[f90808]4[-]/5".
    /// </summary>
    private void _setteamNumber(uint text)
    {
        if (teamNum != null)
        {
            string s = string.Empty;
            if (text <5)
            {
               s ="[f90808]";
            }
            teamNum.text = "隊伍人數：" + s + text.ToString() + "[-]/5";
        }
    }

    /// <summary>
    /// Returns true only when the join may be sent at once. A tpid of 0 passes without touching
    /// config. Otherwise the tpid must appear in one of two comma-separated ltpid lists, or the
    /// method returns false without any message.
    /// </summary>
    private bool SvrLevelDataCondition(uint tpid)
    {
        if (tpid == 0)
            return true;

        if (ginfo1 == null)
        {
            ginfo1 = LoadConfigManager.clientGeneralConfig.GetSinglelvlInfos(1);
            // Group 1 is read from entry index 0, while group 2 below is read from entry index 1.
            lvlids1 = ExtensionMethods.split(ginfo1[0]["ltpid"]._str, ",");
        }

        if (ginfo2 == null)
        {
            ginfo2 = LoadConfigManager.clientGeneralConfig.GetSinglelvlInfos(2);
            lvlids2 = ExtensionMethods.split(ginfo2[1]["ltpid"]._str, ",");
        }

        string[] arr = null;
        // Group 1 is searched first, so an id listed in both groups uses lvlids1.
        if (System.Array.IndexOf(lvlids1, tpid.ToString()) > -1)
        {
            arr = lvlids1;
        }
        else if (System.Array.IndexOf(lvlids2, tpid.ToString()) > -1)
        {
            arr = lvlids2;
        }

        if (arr != null && arr.Length > 0 &&System.Array.IndexOf(arr, tpid.ToString()) > -1)
        {
            Cross.Variant ldata = LoadConfigManager.svrLevelConfig.get_level_data(tpid);
            // The minimum level, the lv value and the check object all come from the first
            // diff_lvl entry and its first attchk.
            int minlvl = ldata["diff_lvl"]._arr[0]["attchk"]._arr[0]["min"]._int;
            
            Cross.Variant linfo = LoadConfigManager.clientGeneralConfig.GetAutoToLevel(tpid);

            uint lv = ldata["diff_lvl"]._arr[0]["lv"]._uint;
            Cross.Variant cntinfo = GameDataManager.playerEnterData.GetLevelCntInfo(tpid, (int)lv);
            int free_cnt = cntinfo["free_cnt"]._int;
            
            uint _lvl = PlayerManager.characterInfo.level;
            Cross.Variant condi = checks.ChkToObj(ldata["diff_lvl"]._arr[0]["attchk"]._arr[0]);
            // When the check names carrlvl, the player's carrlvl is compared instead of the
            // ordinary level.
            if (condi.ContainsKey("carrlvl"))
            {
                _lvl = (uint)PlayerManager.characterInfo.carrlvl;
            }
            // The checks run in a fixed order: minimum level, then free count, then ceiling. Only
            // the first failure is reported.
            if (_lvl < minlvl)
            {
                string minlvlstr = minlvl.ToString();
                // A minimum below 20 is shown through a transfer language entry; for example, 3
                // reads "transfar_3". Larger values are shown as the number itself.
                if (minlvl < 20)
                {
                    minlvlstr = SystemManager.database.GetLanguagePark("transfer", "transfar_" + minlvl); 
                }
                UIToolTipManager.Instance.ShowPopTipMessage("目標副本等級要求最小" + minlvlstr, PopTipMsgType.SYSMSG_TYPE_MIDMSG);

                return false;
            }
            else if (free_cnt <= 0)
            {
                UIToolTipManager.Instance.ShowPopTipMessage("您的目標副本次數已用完，請明天再來參加哦~！", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
                return false;
            }
            else if (_lvl > (uint)linfo["maxlvl"])
            {
                // Returns false here, but confirming the dialog runs _yesGo, which still sends the
                // request. Cancel has no callback.
                UIToolTipManager.Instance.ShowDialogTip("目標副本等級低與您的實際等級，確認要加入嗎？", (System.Action)_yesGo, null, true, "確 定", "取 消");
                return false;
            }
            else
            {
                return true;
            }


        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sends the same request as the direct path in joinTeam, with 0 in the ltpid position.
    /// </summary>
    private void _yesGo()
    {
        GameDataManager.teamData.join_team_req(Tid, 0, 0, diff, false);
    }
	
    /// <summary>
    /// The clicked GameObject is not used. A Tid of 0 does nothing, and otherwise the sound plays
    /// whether or not the check let the request through.
    /// </summary>
    public void joinTeam(GameObject go)
    {
        if (Tid > 0)
        {
            if (SvrLevelDataCondition(ltpid))
            {
                GameDataManager.teamData.join_team_req(Tid, 0, 0, diff, false);
            }
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }
	
}
