/*
 * Shows a single-line text prompt with a title, button caption and initial text. Confirming hides
 * the prompt and tooltips and passes non-empty input to the callback given to Show; close discards
 * the callback.
 */
using System;
using UnityEngine;

public class UIToolWriteTip : MonoBehaviour
{
    public UILabel Title;
    public UILabel TitleBtn;
    public UIInput input;


    private event Action<string> ActionOnSave;
    public void Show(string title, string titleBtn, string msg, Action<string> act, bool isFirst)
    {
        //保存按钮  设置为确认
        _setTitle(title);
        _setTitleBtn(titleBtn);
        _setMsg(msg);
        // A null act keeps whatever callback an earlier Show registered. A non-null one replaces
        // it rather than adding to it.
        if (act != null)
        {
            ActionOnSave = null;
            ActionOnSave += act;
        }
        this.gameObject.SetActive(true);
    }
    void _setTitle(string txt)
    {
        if (Title != null)
        {
            Title.text = txt;
        }
    }
    void _setMsg(string msg)
    {
        if (input != null)
        {
            input.value = msg;
        }
    }
    void _setTitleBtn(string txt)
    {
        if (TitleBtn != null)
        {
            TitleBtn.text = txt;
        }
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        var str = input.value;
        // Empty input closes the prompt without calling back.
        if (!string.IsNullOrEmpty(str) && ActionOnSave != null)
        {
            ActionOnSave(str);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void close()
    {
        ActionOnSave = null;
        gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}
