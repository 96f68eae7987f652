/*
 * Shows a general dialog with a message and confirm and cancel actions. Show resets the callbacks,
 * picks either a cancel button or a close button, places the confirm button and sets the message
 * and button texts. Each click handler hides the dialog and the tooltips and runs its callback. It
 * re-shows the joystick only when CheckShowJoystick finds no other pad open. OnClickGo reads a
 * "[url=...]" link out of the message text, follows it and then confirms.
 */
using System;
using UnityEngine;

/// <summary>
/// UI tips 对话框
/// </summary>
public class UIToolDialogTip:MonoBehaviour
{

    public UILabel labTitle;
    public GameObject quxiao;
    public GameObject guanbi;
    public GameObject queding;
    public UILabel sureLabel;
    public UILabel cacelLabel;
    /// <summary>
    /// Holds the processed message so OnClickGo can look for a link in it.
    /// </summary>
    string tempUrl;
    private event Action ActionOnSure;
    private event Action ActionOnCancel;
    /// <summary>
    /// g关闭界面
    /// </summary>
    public void Show(bool isShow)
    {
        gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 显示对话框
    /// </summary>
    /// <param name="title">提示内容</param>
    /// <param name="sure">确认回调</param>
    /// <param name="cancel">取消回调</param>
    public void Show(string title, Action sure, Action cancel, bool isCancle = false, string surStr = "確定", string cacelStr = "取消")
    {
        // Callbacks are cleared on every Show, so a previous dialog's actions never fire for this
        // one.
        ActionOnSure = null;
        ActionOnCancel = null;
        gameObject.SetActive(true);
        // True shows a cancel button and moves confirm to x 104. False shows the close button
        // instead and moves confirm to x 1.2.
        if (isCancle)
        {
            guanbi.SetActive(false);
            quxiao.SetActive(true);
            queding.transform.localPosition = new Vector3(104, -76, 0);
        }
        else
        {
            quxiao.SetActive(false);
            guanbi.SetActive(true);
            queding.transform.localPosition = new Vector3(1.2f, -76, 0);
        }

        // Turns each two-character sequence of a backslash and n into a real line break.
        labTitle.text = title.Replace("\\n", System.Environment.NewLine);
        tempUrl = labTitle.text;
        if (sure != null)
        {
            ActionOnSure += sure;
        } 
        if (cancel != null)
        {
            ActionOnCancel += cancel;
        }
        sureLabel.text = surStr;
        cacelLabel.text = cacelStr;
    }
    /// <summary>
    /// OK
    /// </summary>
    public void OnClickSure()
    {
        // The callback runs after both hides, so anything it opens is not hidden by them.
        gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        if (ActionOnSure != null)
        {
            ActionOnSure();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
        if (CheckShowJoystick()&&WorldManager.Instance!=null)
        {
            WorldManager.Instance.ShowJoyStick(true);
        }
    }

    public void OnClickGo()
    {
        
        // Takes the text between "[url=" and the next "]". For example, in "see [url=abc]x[/url]"
        // the start is 9 and the "]" is at 12, giving "abc". If the "]" comes right after "=",
        // nothing happens.
        if (tempUrl.IndexOf("[url=")>-1)
        {
          int tempStrIndex=  tempUrl.IndexOf("[url=")+5;
          int urlStrIndex = tempUrl.IndexOf("]",tempStrIndex);
          if (urlStrIndex>tempStrIndex)
          {
              string url=tempUrl.Substring(tempStrIndex, urlStrIndex - tempStrIndex);
              UrlTrigger.Linkfun(url);
              OnClickSure();
          }
        }
    }
    /// <summary>
    /// cancle
    /// </summary>
    public void OnClickCancel()
    {
        gameObject.SetActive(false);
        UIToolTipManager.Instance.SetToolTipsHide();
        if (CheckShowJoystick()&&WorldManager.Instance!=null)
        {
            WorldManager.Instance.ShowJoyStick(true);
        }
        if (ActionOnCancel != null)
        {
            ActionOnCancel();
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false,true);
    }

    public bool CheckShowJoystick()
    {
        // True when the active pad list is null or empty, or when it holds one pad while the
        // cutscene pad is active and enabled.
        return PadBase.activePadBaseListClone == null||PadBase.activePadBaseListClone.Count==0 ||(PadBase.activePadBaseListClone.Count==1&&GUIManager.CutscenePad.isActiveAndEnabled);
    }
}
