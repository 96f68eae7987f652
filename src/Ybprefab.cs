/*
 * One recharge option in the list. SetData fills its price and amount labels and picks its sprite
 * from the object's name. A click hands the option to GUIManager.PadShop for display and purchase,
 * then plays a sound.
 */
using UnityEngine;
public class Ybprefab : MonoBehaviour
{

    public UISprite YbName;
    public UILabel RMB;
    public UILabel YBtext;
    public GameObject Sclect;
    private Rechargeinfo _Rechargeinfo;
    private string _price;
    public void SetData(Rechargeinfo data)
    {
        this._Rechargeinfo = data;
        this._price = data.Price;
        RMB.text =SystemManager.database.GetLanguagePark("onlineshop", "fuhao") + _price;
        YBtext.text = data.ReturnYB+ SystemManager.database.GetLanguagePark("onlineshop", "yb");
        // Needs a numeric object name; CreatYBprefab names clones 1, 2, 3 and so on. Names below 6
        // append 0 plus the name to the sprite prefix, so 3 gives suffix 03. Larger numbers reuse
        // suffix 05.
        int ibj = int.Parse(gameObject.name);
        if (ibj < 6)
        {
            YbName.spriteName = "元宝等级0" + gameObject.name;
        }
        else
        {
            YbName.spriteName = "元宝等级05";
        }
        YbName.MakePixelPerfect();
    }
    void OnEnable() { }

    public void OnClickThis()
    {
        GUIManager.PadShop.SetRechargeYB(_price);
        GUIManager.PadShop.SetItems(_Rechargeinfo);
        GUIManager.PadShop.Recharging(_Rechargeinfo);

        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}
