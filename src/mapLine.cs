/*
 * A map-list row: onClick switches the map panel to the row's map id, while onClickTransport sends
 * the player to that map, unless they are inside a level, in which case it shows a tip and returns
 * before the AI manager is stopped. Both handlers then play the same sound.
 */
using Cross;
using System;

public class mapLine : UnityEngine.MonoBehaviour {
    public UILabel level = null;
    public UILabel name = null;
    public UILabel camp = null;
    public UISprite background = null;
    public int index = 0;
    public Variant _data = null;


    public void onClick() {
        GUIManager.MapPanel.OnChangeMap((uint)_data["mapid"]);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
    }

    public void onClickTransport() {

        _goToMapBack(_data);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
    }

    /// <summary>
    /// Split from the general config on the first transport and reused on later clicks.
    /// </summary>
    private string[] cachespecialMap;

    protected void _goToMapBack(Variant data) {
        if (GameDataManager.levelData.in_level) {
            string strErr = SystemManager.database.GetLanguagePark("mission_manager", "t_cantTrans");
            UIToolTipManager.Instance.ShowPopTipMessage(strErr, PopTipMsgType.SYSMSG_TYPE_MIDMSG);
            return;
        }

        PlayController.Instance.components.aiMgr.stop();

        if(cachespecialMap == null)
        {
            cachespecialMap = LoadConfigManager.clientGeneralConfig.GetCommonConf("transpoint_special_map")._str.split(",");
        }

        // Camp 2 players heading to a listed special map use the tx2/ty2 coordinates; everyone
        // else uses tx/ty.
        if (Array.IndexOf(cachespecialMap, data["mapid"]._str) > -1 && PlayerManager.characterInfo.camp == 2u)
        {
            AImgr.goto_map((uint)data["mapid"], (uint)data["tx2"], (uint)data["ty2"], true);
        }
        else
        {
            AImgr.goto_map((uint)data["mapid"], (uint)data["tx"], (uint)data["ty"], true);
        }
    }
}
