/*
 * Fills one nearby-team row from a team_info record and, on joinTeam, sends a join request built
 * from the team's tid, ltpid and ldiff as stored by the last SetData.
 */
using UnityEngine;
using Cross;

public class nearteamprefab : MonoBehaviour 
{

    public UILabel teamName;
    public UILabel teamCaplevel;
    public UILabel teamNumber;

    private uint Tid;
    private uint ltpid;
    private uint diff;

    public void SetData(team_info data)
    {
        Tid = data.tid;
        ltpid = data.ltpid;
        diff = data.ldiff;

        _setteamName(data.lname);
        _setteamCaplevel(data.llevel);
        _setteamNumber(data.curcnt);
    }

    private void _setteamName(string txt)
    {
        if (teamName != null)
        {
            teamName.text = txt;
        }
    }
    private void _setteamCaplevel(uint lvl)
    {
        if (teamCaplevel != null)
        {
            teamCaplevel.text = lvl.ToString();
        }
    }
    /// <summary>
    /// Counts below 5 are wrapped in an NGUI colour tag. For example, 3 becomes "[f90808]3[-]/5",
    /// while 5 becomes "5[-]/5".
    /// </summary>
    private void _setteamNumber(uint text)
    {
        if (teamNumber != null)
        {
            string s= string.Empty;
            if (text < 5)
            {
                s = "[f90808]";
            }
            teamNumber.text = s + text.ToString() + "[-]/5";
        }
    }

    public void joinTeam()
    {
        // The request is sent without checking Tid and passes the stored ltpid through as the
        // second argument.
        GameDataManager.teamData.join_team_req(Tid, ltpid, 0, diff,false);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}
