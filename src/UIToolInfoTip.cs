using UnityEngine;

/**
 * tips提示
 */

public class UIToolInfoTip : MonoBehaviour
{
    /// <summary>
    /// 标题
    /// </summary>
    public UILabel labTitle;
    /// <summary>
    /// 解释
    /// </summary>
    public UILabel labExplane;

    /******show*******/
    public void Show(string title, string info)
    {
        // Text is set before activation.
        labTitle.text = title;
        labExplane.text = info;
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Show(bool isShow)
    {
        gameObject.SetActive(isShow);
    }

}
