/*
 * Lets the player pick a PK state from a group of toggles named "Toggle" plus a number. showPad
 * opens the panel and checks the toggle whose number equals the current pk_state. OnToggleChange
 * remembers the name of the toggle just checked in group 4, and OnClickSure turns that name back
 * into a number and sends it.
 */
using System;
using UnityEngine;

public class UIToolChangePK : MonoBehaviour
{
    private string mToggleName;

    public GameObject toggleParent;

   


    public void OnToggleChange()
    {
        if (UIToggle.current.value == false)
        {
            return;
        }
        if (UIToggle.current.group == 4)
        {
            mToggleName = UIToggle.current.name;
        }
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
    public void OnClickSure()
    {
        // A toggle named Toggle2 sends state 2, with 1 as the second argument.
        GameDataManager.generalData.SendPKState(mToggleName.Replace("Toggle", string.Empty).ToUint(), 1);
        gameObject.SetActive(false);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void showPad(bool isShow)
    {
        if (isShow)
        {
            gameObject.SetActive(true);
            UIToggle[] _toggles = toggleParent.GetComponentsInChildren<UIToggle>(true);
            for (int i = 0; i < _toggles.Length; i++)
            {
                if (PlayerManager.characterInfo.pk_state == _toggles[i].name.Replace("Toggle", string.Empty).ToUint())
                {
                    _toggles[i].value = true;
                }
                else
                {
                    _toggles[i].value = false;
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
