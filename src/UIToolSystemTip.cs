/*
 * A confirm/cancel dialog: Show sets the title and button texts and stores the two callbacks, and
 * each click handler hides the dialog and tooltips, then runs its callback and plays a sound.
 */
using UnityEngine;
using System;

public class UIToolSystemTip : MonoBehaviour
{
    private event Action ActionOnSure;
    private event Action ActionOnCancel;

    public UILabel labTitle;
    public UILabel SureBtnLab;
    public UILabel CanelBtnLab;

    public void Show(bool isShow)
    {
        this.gameObject.SetActive(isShow);
    }

    public void Show(string title, Action sure, Action cancel, string surelabel = "確定", string cancellabel = "取消")
    {
        this.gameObject.SetActive(true);
        labTitle.text = title;
        SureBtnLab.text = surelabel;
        CanelBtnLab.text = cancellabel;
		// Clearing both events first makes each Show replace earlier callbacks instead of stacking
		// them; a null argument leaves that button doing nothing.
		ActionOnSure = null;
		ActionOnCancel = null;
        if (sure != null)
		{
			ActionOnSure += sure;
		}
		if (cancel != null)
		{
            ActionOnCancel += cancel;
        }
    }

    public void OnClickSure()
    {
        this.gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        // Hiding comes before the callback, so a callback that calls Show again leaves the dialog
        // open; the sound plays only when a callback was set.
        if (ActionOnSure != null)
        {
            ActionOnSure();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1",false,true);
        }
    }

    public void OnClickCancel()
    {
        this.gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        if (ActionOnCancel != null)
        {
            ActionOnCancel();
            GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1",false,true);
        }
    }
}
