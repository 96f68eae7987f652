/*
 * Stores the given markup string and puts it on the label, falling back to the UILabel on the same
 * object.
 */
using UnityEngine;

/// <summary>
/// 聊天行的图文文本：NGUI 标签上显示带颜色/链接标记（[url=…]、[28e7f8]…[-]）的文字。
/// 标签取自 label 字段，未设置时取同一物体上的 UILabel。
/// </summary>
public class RichText : MonoBehaviour
{
    public UILabel label;

    private string _text = string.Empty;

    public string text
    {
        get { return _text; }
    }

    public void SetText(string str)
    {
        // Null input is stored as an empty string.
        _text = str ?? string.Empty;
        if (label == null)
        {
            // The lookup result is kept in label, so later calls reuse it.
            label = GetComponent<UILabel>();
        }
        if (label != null)
        {
            label.text = _text;
        }
    }
}
