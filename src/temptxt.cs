/*
 * Rate-limits clan chat messages: _sendClanMsg ignores empty input or calls before the cooldown
 * ends, appends a join-link tag, sets the end time and calls _setSendClanBtn, which picks
 * countdown or default label text from that shared time.
 */
using UnityEngine;

public class temptxt : MonoBehaviour
{
    public UILabel input;
    public GameObject btn;
    /// <summary>
    /// Server time when the send cooldown ends; zero means none is pending.
    /// </summary>
    private long _limitSendClanMsgEndTm;
    void _sendClanMsg(string str)
    {
        if (str == string.Empty || str == null || NetSocket.Connection.cur_server_tm < _limitSendClanMsgEndTm)
            return;
        uint id = PlayerManager.characterInfo.clanid;
        string strLocation = string.Empty;
        clan_base_info info = GameDataManager.clanData.GetClanBaseInfo();
        uint join = info.direct_join;
        // For clan 12 with join flag 1 this gives {clkpar=joinClanLink_12_1}.
        strLocation = "{clkpar=joinClanLink_" + id + "_" + join + "}";
        string strTalk = str + strLocation;
        _limitSendClanMsgEndTm = NetSocket.Connection.cur_server_tm + 60000;
        _setSendClanBtn();
    }

    void _setSendClanBtn()
    {
        long curTm = NetSocket.Connection.cur_server_tm;
        string text = string.Empty;
        if (curTm < _limitSendClanMsgEndTm)
        {
            text = SystemManager.database.GetLanguagePark("LGUIClanImpl", "sendMsgTm");
            // Remaining time in whole seconds, so 45500 left shows 45.
            text = DebugTrace.Printf(text, ((int)((_limitSendClanMsgEndTm - curTm) / 1000)).ToString());
        }
        else
        {
            text = SystemManager.database.GetLanguagePark("LGUIClanImpl", "sendMsgTxt");
            _limitSendClanMsgEndTm = 0;
        }
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}
