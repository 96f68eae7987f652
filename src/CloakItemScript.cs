/*
 * Shows one cloak entry in the cloak panel: a bag-item icon, a coloured status label, a lock
 * overlay and a selection frame. InitCloakItem fills the entry from the player's active slots and
 * the panel's CanActiveCloak list. A click comes in through ClickMethod, which resets every
 * sibling in padCloak.CloakItem, raises this entry and records its index on the panel. It then
 * looks up the avatar id in the client config and previews it in the model, weapon or ride parent.
 * GetAvaID stores the slot position in educationPos, and ClickMethod reads that field right after
 * calling it.
 */
using UnityEngine;
using Cross;
using System.Linq;

public class CloakItemScript : MonoBehaviour
{
    public GuiBagItem item;
    public UILabel itemStatus;
    Transform thisTrs;
    public Pad_Cloak padCloak;
    public GameObject Frame;
    public GameObject lockObj;
    public GameObject _cont;
    /// <summary>
    /// Configuration id passed to GetAvaID on click; it differs from the display id handed to
    /// item.SetValue.
    /// </summary>
    private int _itemID;
    private UICenterOnClick uic;    
    /// <summary>
    /// Slot position written by GetAvaID only when it finds an "ava" entry, so a lookup that finds
    /// none leaves the earlier value here; it starts at 0, which means no preview.
    /// </summary>
    private int educationPos;
    public void Awake()
    {
        // Creates a single bag item under _cont and keeps the first element of the result, so
        // _cont must be assigned before Awake runs.
        item = GuiBagItemTools.instance.CreateGuiBagItems(_cont.transform, 1, 85).ToArray()[0];
        uic = gameObject.GetComponent<UICenterOnClick>();
    }

    public void InitCloakItem(int itemID,int id, bool itemState,bool isActive)
    {
        if (itemState)
        {
            // An unlocked cloak counts as worn if its id matches the id of any of the five
            // character slots that is also flagged active; otherwise it only shows as activated.
            if ((PlayerManager.characterInfo.edu_equip.id == id &&PlayerManager.characterInfo.edu_equip.is_active)
                || (PlayerManager.characterInfo.edu_weapon.id == id && PlayerManager.characterInfo.edu_weapon.is_active)
                || (PlayerManager.characterInfo.edu_monster.id == id && PlayerManager.characterInfo.edu_monster.is_active)
                ||(PlayerManager.characterInfo.edu_pet.id == id&&PlayerManager.characterInfo.edu_pet.is_active)
                || (PlayerManager.characterInfo.edu_baobao.id== id && PlayerManager.characterInfo.edu_baobao.is_active))
            {
                itemStatus.text = "[fffa64]" + SystemManager.database.GetLanguagePark("newpanel", "isWears");
            }
            else
            {
                itemStatus.text = "[fffa64]" + SystemManager.database.GetLanguagePark("newpanel", "Active");
            }

            lockObj.SetActive(false);
        }
        else
        {

            //未激活,位于未激活界面的物品，表示目前此类物品未激活，无论是否满足激活条件都显示这种情况
            //可激活，位于未激活界面的物品，表示此类物品未激活，但目前拥有的物品已经可以满足其激活条件
            itemStatus.text = "[929292]" + SystemManager.database.GetLanguagePark("newpanel", "inActive");
            // Starts from the grey inactive text and switches to the green "can activate" text
            // when the id appears anywhere in the panel's CanActiveCloak list.
            for (int i = 0; i < padCloak.CanActiveCloak.Count; i++)
            {
                if (id == padCloak.CanActiveCloak[i])
                {
                    itemStatus.text = "[a8fbcd]" + SystemManager.database.GetLanguagePark("newpanel", "canActive");
                }
            }

            lockObj.SetActive(true);
        }
        // The display id and the config id are set on every call, and the click handler is
        // rebound, whichever branch ran above.
        item.SetValue(itemID);
        _itemID = id;
        item.ActionOnClick = ClickMethod;
    }

    /// <summary>
    /// Adds UICenterOnClick when true and destroys it when false, so ClickMethod's centering call
    /// runs only while the component exists.
    /// </summary>
    public void SetUicStatus(bool status)
    {
        if (status)
        {
            if (uic == null)
            {
                uic = gameObject.AddComponent<UICenterOnClick>();
            }
        }
        else if (uic != null)
        {
            Destroy(uic);
        }
    }
    public void ClickMethod(GuiBagItem bagitem)
    {
        // Every sibling drops back to its rest position and the index of this instance becomes the
        // panel's current item; if this entry is not in the array, CurrentItemIndex is not
        // changed.
        for (int i = 0; i < padCloak.CloakItem.Length; i++)
        {
            padCloak.CloakItem[i].ResetPosition();
            Frame.SetActive(false);
            if (padCloak.CloakItem[i] == this)
            {
                padCloak.CurrentItemIndex = i;
            }
        }
        // Raises the selected icon 20 units; ResetPosition puts it back at zero.
        _cont.transform.localPosition = new Vector3(0, 20, 0);
        Frame.SetActive(true);
        padCloak.InitCloakContent();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        // Must run before the educationPos test below, because GetAvaID is what sets educationPos.
        int AvaId = GetAvaID((uint)_itemID);
        // Exactly one of the three preview parents is enabled for the matched slot type; any other
        // positive position leaves all three parents as they were.
        if (educationPos > 0)
        {
            if (educationPos == (int)Cloth_Type.ATTACH_AVA_CLOTH)
            {
                GUIManager.PadCloak.ModelParent.gameObject.SetActive(true);
                GUIManager.PadCloak.WeapenParent.gameObject.SetActive(false);
                GUIManager.PadCloak.RideParent.gameObject.SetActive(false);
                GUIManager.PadCloak.GetModelBag().ChangeCloth(AvaId);
            }
            else if (educationPos == (int)Cloth_Type.ATTACH_AVA_WEAPON)
            {
                GUIManager.PadCloak.ModelParent.gameObject.SetActive(false);
                GUIManager.PadCloak.WeapenParent.gameObject.SetActive(true);
                GUIManager.PadCloak.RideParent.gameObject.SetActive(false);
                // Characters whose carr value is 3 get different spawn arguments for the weapon
                // preview than all other values.
                if (PlayerManager.characterInfo.carr == 3)
                {
                    GUIManager.PadCloak.GetWeapenBag().SpawnNuiModel(GUIManager.PadCloak.WeapenParent, AvaId, 120f, 0f, null, 150, 0);
                }
                else
                {
                    GUIManager.PadCloak.GetWeapenBag().SpawnNuiModel(GUIManager.PadCloak.WeapenParent, AvaId, 150, 0, null, 150, 160);
                }
                
            }
            else if (educationPos == (int)Cloth_Type.ATTACH_AVA_RIDE)
            { 
                GUIManager.PadCloak.ModelParent.gameObject.SetActive(false);
                GUIManager.PadCloak.WeapenParent.gameObject.SetActive(false);
                GUIManager.PadCloak.RideParent.gameObject.SetActive(true);

                // The ride id 44506 is spawned with 240 instead of 80 in the third argument.
                if (AvaId ==44506)
                {
                    GUIManager.PadCloak.GetRideBag().SpawnNuiModel(GUIManager.PadCloak.RideParent, AvaId, 240f, 0f);
                }
                else
                {
                    GUIManager.PadCloak.GetRideBag().SpawnNuiModel(GUIManager.PadCloak.RideParent, AvaId, 80f, 0f);
                }
            }
        }
        if (uic != null)
        {
            uic.OnClick();
        }
    }
    
    int GetAvaID(uint educationId)
    {
        // Returns 0 when the config has no entry for this id in the custom group.
        Variant conf = LoadConfigManager.clientGeneralConfig.GetEduConfByIdAndLine(educationId,(uint)Clth_group.Clth_group_custom);
        if (conf == null)
        {
            return 0;
        }
        // When a "cha" list exists, entries are tried in order: the first whose attchk test
        // passes, or that has no attchk, and that carries "ava" supplies the result; matching
        // entries without "ava" are passed over.
        if (conf.ContainsKey("cha"))
        {
            for (int i = 0; i < conf["cha"]._arr.Count; i++)
            {
                Variant item = conf["cha"]._arr[i];
                if (item.ContainsKey("attchk") && PlayerManager.chks.attchk(PlayerManager.characterInfo, item["attchk"]._arr[0]))
                {
                    conf = item;
                    if (item.ContainsKey("ava"))
                    {
                        educationPos = conf["ava"][0]["pos"]._int;
                        return conf["ava"][0]["id"]._int;
                    }
                }
                else if (!item.ContainsKey("attchk"))
                {
                    conf = item;
                    if (item.ContainsKey("ava"))
                    {
                        educationPos = conf["ava"][0]["pos"]._int;
                        return conf["ava"][0]["id"]._int;
                    }
                }
            }
        }
        else if (conf.ContainsKey("ava"))
        {
            // Without a "cha" list, the top-level "ava" entry is used directly.
            educationPos = conf["ava"][0]["pos"]._int;
            return conf["ava"][0]["id"]._int;
        }
        // Also reached when no "cha" entry qualifies, and in that case educationPos is not
        // updated.
        return 0;
    }

    public void ResetPosition()
    {
        // Called on every sibling by ClickMethod, so it undoes both the 20-unit lift and the
        // frame.
        _cont.transform.localPosition = Vector3.zero;
        Frame.SetActive(false);
    }
}
