/*
 * Shows a scrollable help text. show(text, true) sets the text, activates the object and resizes
 * the label's collider to fit. show(text, false) scrolls back to the start, clears the text and
 * deactivates. OnCloseTip hides the tooltips through UIToolTipManager.
 */
using UnityEngine;
/// <summary>
/// 帮助提示
/// </summary>
public class UIToolHelpTip : MonoBehaviour
{


    public UILabel texts;
    public UIScrollView _scrollview;

    /// <summary>
    /// 显示提示
    /// </summary>
    /// <param name="str"></param>
    /// <param name="isshow"></param>
    public void show(string str, bool isshow)
    { 
        if(isshow){
            texts.text = str;
            this.gameObject.SetActive(true);
            // The collider is resized after the text and activation, so it matches the new text
            // size.
            texts.ResizeCollider();
        }
        else
        {
            // Resets the scroll position so the next tip opens at the top.
            _scrollview.SetDragAmount(0f, 0f, false);
            texts.text = string.Empty;
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭提示
    /// </summary>
    public void OnCloseTip()
    {
        UIToolTipManager.Instance.SetToolTipsHide();
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);

    }
}
