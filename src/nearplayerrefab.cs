/*
 * Fills one row of a player list from a team_join_reqs record and lets the user invite that player
 * to a team. SetData stores the player's cid, then pushes name, carr, level and sameteam into the
 * row's labels and buttons. The invite button's handler, inviteJoinTeam, later sends its request
 * with that stored cid. Each setter does nothing when its widget is not assigned in the inspector.
 */
using UnityEngine;
using Cross;

public class nearplayerrefab : MonoBehaviour
{
    public UILabel playerName;
    public UILabel playerCarr;
    public UILabel playerLevel;
    public GameObject GreyBtn;
    public GameObject Btn;

    /// <summary>
    /// Set only by SetData, so it stays 0 until the row is filled, and inviteJoinTeam ignores
    /// clicks on an unfilled row.
    /// </summary>
    uint cid;

    public void SetData(team_join_reqs data)
    {   
        cid = data.cid;
        _setplayerName(data.name);
        _setplayerCarr(data.carr);
        _setplayerlevel(data.level);
        _setBtn(data.sameteam);
    }

    private void _setplayerName(string txt)
    {
        if (playerName != null)
        {
            playerName.text = txt;
        }
    }
    /// <summary>
    /// carr values 1 to 4 select language entries "carr_1" to "carr_4". Any other value leaves str
    /// empty, so the label keeps whatever text it had before instead of being cleared.
    /// </summary>
    private void _setplayerCarr(uint carr)
    {
        if (playerCarr != null)
        {
            string str =string.Empty;
            if (carr == 1)
            {
                str  = SystemManager.database.GetLanguagePark("carr", "carr_1");
            }
            if (carr == 2)
            {
                str  = SystemManager.database.GetLanguagePark("carr", "carr_2");
            }
            if (carr == 3)
            {
                str  = SystemManager.database.GetLanguagePark("carr", "carr_3");
            }
            if (carr == 4)
            {
                str  = SystemManager.database.GetLanguagePark("carr", "carr_4"); 
            }
            if (!string.IsNullOrEmpty(str))
            {
                playerCarr.text = str;
            }
        }
    }
    private void _setplayerlevel(uint lvl)
    {
        if (playerLevel != null)
        {
            playerLevel.text = lvl.ToString();
        }
    }
    /// <summary>
    /// A value of 1 hides Btn and shows GreyBtn, and 2 does the reverse. Any other value leaves
    /// both buttons as they were, and nothing changes unless both are assigned.
    /// </summary>
    private void _setBtn(uint same)
    {
        if (GreyBtn != null && Btn != null)
        {
            if (same == 1)
            {
                Btn.SetActive(false);
                GreyBtn.SetActive(true);
            }
            else if (same == 2)
            {
                Btn.SetActive(true);
                GreyBtn.SetActive(false);
            }
        }
    }

    public void inviteJoinTeam()
    {
        if (cid > 0)
        {
            GameDataManager.teamData.invite_join_team(cid,string.Empty);
            // The sound plays only when an invite was actually sent.
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        }
    }
}
