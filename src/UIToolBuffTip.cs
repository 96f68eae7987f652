/*
 * Shows a tooltip for a status effect at a given position. ShowData builds the text. Ids 201 and
 * 202 list their language name and desc strings. All other ids go through _openbuff, which formats
 * bless effects with their description and remaining duration. Other states get their sub-state
 * lines, an elapsed-seconds value and a description template. When a bless has less than a day
 * left, _openbuff keeps the text written before the duration in _timestr, and Update rebuilds the
 * countdown each frame from _endtime and the server clock.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


public class UIToolBuffTip : MonoBehaviour
{
    public UILabel BuffStr;
    public Transform pos;
    public UILabel Bufftime;

	/// <summary>
	/// _endtime is the bless end_tm that Update compares with the server time divided by 1000.
	/// </summary>
	private float _endtime;
    private string _timestr;

    public void ShowData(bool flag, msg_state_par _data, Transform _pos)
    {
        if (flag)
        {
            // Clearing _timestr stops Update from rewriting the label until _openbuff sets it
            // again for a bless with under a day left.
            _timestr = string.Empty;
            pos.position = _pos.position;
            string substr = string.Empty;

            if (_data.id == 201 || _data.id == 202)
            {
                substr += (SystemManager.database.GetLanguagePark("buffStateName", "state_" + _data.id) + "\n");
                for (int i = 0; i < _data.desc.Count; i++)
                {
                    substr += (_data.desc[i]._str + "\n");
                }
            }
            else
            {
                substr = _openbuff(_data);
            }
            BuffStr.text = substr;

            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private string _openbuff(msg_state_par data)
    {
        string str = string.Empty;
        if (data.bless)
        {
            var blessinfo = LoadConfigManager.svrSkillConfig.get_bless_data((int)data.id);
            if (blessinfo != null)
            {
                str = UIUtility.GetHtmlText("UITileBuff", "buffTip");
                str = DebugTrace.Printf(str, new string[]{SystemManager.database.GetLanguagePark("buffStateName",
                        blessinfo["name"]._str)});
                var blessdesc = UIUtility.GetBlessDesc(data);
                str += blessdesc;
                var endtm = (float)data.end_tm;
                _endtime = endtm;
                // The day count comes from the absolute gap between the server time divided by
                // 1000 and endtm, so the sign of the gap does not matter. A day count of zero uses
                // the countdown branch.
                var lastTime = NetSocket.Connection.cur_server_tm / 1000 - endtm;
                int day = UIUtility.get_day((int)Mathf.Abs(lastTime));
                if (day > 0)
                {
                    var daystring = SystemManager.database.GetLanguagePark("tool_tip", "t_day");
                    var durationstring = SystemManager.database.GetLanguagePark("UITileBuff", "duration");
                    var dayDesc = DebugTrace.Printf(daystring, new string[] { day.ToString() });
                    str += (durationstring + "[9cb3ff]" + dayDesc + "\n");
                }
                else
                {
                    var durationstring = SystemManager.database.GetLanguagePark("UITileBuff", "duration");
                    var timestr = UIUtility.get_time((uint)(endtm - NetSocket.Connection.cur_server_tm / 1000), true, true);
                    // _timestr is taken before the duration line is appended, so Update can append
                    // a fresh duration line to it each frame.
                    _timestr = str;
                    str += (durationstring + "[9cb3ff]" + timestr + "\n");
                }
            }
        }
        else
        {
            var stateId = data.id;
            var statedesc = LoadConfigManager.svrSkillConfig.get_state_desc((int)data.id);
            int i = 0;
            str = UIUtility.GetHtmlText("UITileBuff", "buffTip");
            str = DebugTrace.Printf(str, new string[]{SystemManager.database.GetLanguagePark("buffStateName",
                        statedesc["name"]._str)});
            if (statedesc.ContainsKey("s_states"))
            {
                // Each entry of s_states adds one stateStr line, filled with the text
                // get_s_state_str picks for that entry.
                List<Cross.Variant> list = statedesc["s_states"]._arr;
                if (list.Count != 0)
                {
                    for (i = 0; i < list.Count; i++)
                    {
                        var s_state = list[i];

                        string s_state_str = UIUtility.GetHtmlText("UITileBuff", "stateStr");
                        str += DebugTrace.Printf(s_state_str, new string[]{
                            get_s_state_str(s_state)
                        });
                    }
                }
            }

            var endtm = (float)data.end_tm;
            // The shown seconds value is the absolute difference between cur_server_ms_tm and
            // end_tm, divided by 1000 and floored.
            var lasttm = (float)Mathf.Floor((float)((NetSocket.Connection.cur_server_ms_tm - data.end_tm) / 1000));
            int day = 1;
            var timestring = SystemManager.database.GetLanguagePark("UITileBuff", "durationTime");
            var timedesc = DebugTrace.Printf(timestring, new string[] { Mathf.Abs(lasttm).ToString() });
            str = str + UIUtility.GetHtmlText("UITileBuff","stateTime") 
                + UIUtility.GetHtmlText("UITileBuff", "stateDesc");
            var statedescff = UIUtility.GetHtmlText("UITileBuff", "state_desc_" + stateId);

            // The second Printf fills the stateTime and stateDesc templates appended just before
            // it, with the time text first and the state description second.
            str = DebugTrace.Printf(str, new string[]{
                timedesc,
                statedescff
            });
        }
        return str;
    }

	public void Update()
    {
        // Runs only while the label is visible and _timestr is set. It rebuilds the whole label
        // from _timestr plus a new duration line each frame.
        if (BuffStr != null && BuffStr.gameObject.activeInHierarchy &&
            !string.IsNullOrEmpty(_timestr))
        {
            var durationstring = SystemManager.database.GetLanguagePark("UITileBuff", "duration");
            var timestr = UIUtility.get_time((uint)(_endtime - NetSocket.Connection.cur_server_tm / 1000), true, true);
            var dayDesc = durationstring + "[9cb3ff]" + timestr + "\n";
            BuffStr.text = _timestr + dayDesc;
        }
    }

    public static string get_s_state_str(Cross.Variant s_state)
    {
        // par defaults to 0 when the entry has none and is appended only to the two recovery
        // texts.
        int par = 0;
        if (s_state.ContainsKey("par"))
        {
            par = s_state["par"]._int;
        }

        int tp = (int)s_state["tp"];
        string desc = String.Empty;

        // All nine language strings are looked up on every call, although only one is returned.
        var cantMove = SystemManager.database.GetLanguagePark("UITileBuff", "cantMove");
        var cantAttack = SystemManager.database.GetLanguagePark("UITileBuff", "cantAttack");
        var cantSkills = SystemManager.database.GetLanguagePark("UITileBuff", "cantSkills");
        var cantUseItems = SystemManager.database.GetLanguagePark("UITileBuff", "cantUseItems");
        var recoveryStrengthPerSecond = SystemManager.database.GetLanguagePark("UITileBuff", "recoveryStrengthPerSecond");
        var recoveryPowerPerSecond = SystemManager.database.GetLanguagePark("UITileBuff", "recoveryPowerPerSecond");
        var immunityMagic = SystemManager.database.GetLanguagePark("UITileBuff", "immunityMagic");
        var immunityPhysic = SystemManager.database.GetLanguagePark("UITileBuff", "immunityPhysic");
        var hurtTransform = SystemManager.database.GetLanguagePark("UITileBuff", "hurtTransform");
        // Bits are tested from lowest to highest and the first set bit wins. tp 3 returns
        // cantMove, and tp 768 returns recoveryStrengthPerSecond followed by par. A tp with none
        // of these bits returns an empty string.
        if ((tp & 1) == 1)
        {
            // Only the move-blocking bit sets PlayController.isJinGu, and this method never sets
            // it back to false.
            PlayController.isJinGu = true;
            desc = cantMove;
        }
        else if ((tp & 2) == 2)
        {
            desc = cantAttack;
        }
        else if ((tp & 4) == 4)
        {
            desc = cantSkills;
        }
        else if ((tp & 8) == 8)
        {
            desc = cantUseItems;
        }
        else if ((tp & 256) == 256)
        {
            desc = recoveryStrengthPerSecond + par;
        }
        else if ((tp & 512) == 512)
        {
            desc = recoveryPowerPerSecond + par;
        }
        else if ((tp & 1024) == 1024)
        {
            desc = immunityMagic;
        }
        else if ((tp & 2048) == 2048)
        {
            desc = immunityPhysic;
        }
        else if ((tp & 4096) == 4096)
        {
            desc = hurtTransform;
        }
        return desc;
    }
}
