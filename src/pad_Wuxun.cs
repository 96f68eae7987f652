/*
 * Fills the level and point labels from the character's noblv and nobpt, and does nothing while no
 * character info exists. It also shows an appearance model under modelParent.
 */
using UnityEngine;

/// <summary>
/// 武勋界面：武勋等级与点数，预览武勋外观模型
/// </summary>
public class pad_Wuxun : PadBase
{
    public UILabel levelLabel;
    public UILabel pointLabel;
    /// <summary>预览模型的父节点</summary>
    public Transform modelParent;

    /// <summary>按角色当前的武勋刷新</summary>
    public void refrshpanel()
    {
        if (PlayerManager.characterInfo == null)
        {
            return;
        }
        if (levelLabel != null)
        {
            levelLabel.text = PlayerManager.characterInfo.noblv.ToString();
        }
        if (pointLabel != null)
        {
            pointLabel.text = PlayerManager.characterInfo.nobpt.ToString();
        }
    }

    /// <summary>在预览区显示外观 avatarid 的模型</summary>
    public void AddModeToPanel(int avatarid)
    {
        if (modelParent == null)
        {
            return;
        }
        // Old children are destroyed first, so each call leaves only the newly requested model in
        // the preview.
        NGUITools.DestroyChildren(modelParent);
        GameManager.assetBundleNew.CreateUIModelAB(avatarid, modelParent, false, false, 150f, null);
    }
}
