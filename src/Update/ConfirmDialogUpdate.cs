/*
 * One update-screen dialog. Awake registers the instance, wires the confirm button and hides the
 * panel; ShowConfirm fills the three labels and stores one callback, and the confirm click hides
 * the panel and runs that callback once.
 */
using System;
using UnityEngine;

/// <summary>
/// 更新界面的确认框：标题、内容、确定按钮文字，点确定执行回调
/// </summary>
public class ConfirmDialogUpdate : MonoBehaviour
{
    public static ConfirmDialogUpdate Instance;

    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel confirmLabel;
    public GameObject confirmButton;

    private Action confirmAction;

    void Awake()
    {
        Instance = this;
        if (confirmButton != null)
        {
            UIEventListener.Get(confirmButton).onClick = delegate(GameObject go)
            {
                OnClickConfirm();
            };
        }
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void ShowConfirm(string title, string content, string confirmText, Action confirmAction)
    {
        titleLabel.text = title;
        contentLabel.text = content;
        confirmLabel.text = confirmText;
        this.confirmAction = confirmAction;
        gameObject.SetActive(true);
    }

    public void OnClickConfirm()
    {
        gameObject.SetActive(false);
        Action a = confirmAction;
        // The action is cleared before the call, so a callback that reopens the dialog through
        // ShowConfirm keeps its new action instead of having it wiped.
        confirmAction = null;
        if (a != null)
        {
            a();
        }
    }
}
