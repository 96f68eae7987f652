/*
 * Shows a two-button confirmation box. Show sets the name and title text and replaces any earlier
 * callbacks with sure and cancel, either of which may be null. Each button hides the box before
 * running its callback, so a callback can call Show again to reopen it.
 */
using System;
using UnityEngine;


public  class  UIToolBoxTip  :  MonoBehaviour
{
    public UILabel titleName;

    public UILabel labTitle;

    private event System.Action ActionOnSure;
    private event System.Action ActionOnCancel;

    public void Show(string name, string title, System.Action sure = null, System.Action cancel = null)
    {
        gameObject.SetActive(true);
        titleName.text = name;
        labTitle.text = title;
        ActionOnSure = sure;
        ActionOnCancel = cancel;
    }

    public void OnClickSure()
    {
        gameObject.SetActive(false);
        if (ActionOnSure != null)
        {
            ActionOnSure();
        }
    }
    public void OnClickCancel()
    {
        gameObject.SetActive(false);
        if (ActionOnCancel != null)
        {
            ActionOnCancel();
        }
    }

}
