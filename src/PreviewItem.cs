/*
 * Fills one preview entry from a Variant record with its icon, localized name and a state label,
 * and keeps avatarid so a click can pass it to WuxunPanel.AddModeToPanel.
 */
using UnityEngine;
using Cross;

public class PreviewItem : MonoBehaviour
{
    public UISprite TaitanIcon;
    public UILabel TaitanName;
    public UILabel State;
    private int avatarid;
    public void SetData(Variant data,int grade)
    {
        
        TaitanIcon.spriteName = (string)data["icon"];
        TaitanName.text =
            SystemManager.database.GetLanguagePark("taitanname", (string) data["taitanname"]);
        avatarid = data["avatarid"]._int;
        // Below the required noblvl, the label shows the taitanjihuo text with grade + 1 (grade 2
        // shows 3); otherwise it shows the compeletecolor text.
        if(PlayerManager.characterInfo.noblv<(uint)data["noblvl"])
        {
            State.text = SystemManager.database.GetLanguagePark("taitanjihuo",
                                                                (grade + 1).ToString());
        }
        else
        {
            State.text = SystemManager.database.GetLanguagePark("taitan", "compeletecolor");
        }
        
    }

    public void OnClickShowModel()
    {
        GUIManager.WuxunPanel.AddModeToPanel(avatarid);
    }

    
}
