/*
 * Shows a titled text tip, with an optional button that opens the forge panel. Awake loads three
 * button captions from the language table. When isbaglink is set, show matches the title exactly
 * against three link names. A match binds the button to open ForgePanel on tab 0, 1 or 2 and
 * captions it from BtnStrs at the same index. A title matching none of the three leaves the button
 * visible with its earlier handler and caption. Hiding clears both labels and the button.
 */
using UnityEngine;

public class UIToolTextTip : MonoBehaviour
{
    public UILabel Title;
    public UILabel texts;
    public GameObject Btn;
    public UILabel BtnLabel;
    private string[] BtnStrs;
    UIEventListener listener;

    public void Awake()
    {
        listener = UIEventListener.Get(Btn);
        if (listener == null)
        {
            Debug.LogError("there is no UIEventListener on " + Btn.name);
            return;
        }
        // The captions load only when none are set, in the order the show branches index them: 0,
        // 1, then 2.
        if (BtnStrs == null || BtnStrs.Length <= 0)
        {
            var qhsf = SystemManager.database.GetLanguagePark("newpanel", "tool19");
            var yqsf = SystemManager.database.GetLanguagePark("newpanel", "tool20");
            var cpsf = SystemManager.database.GetLanguagePark("newpanel", "tool21");
            BtnStrs = new string[] { qhsf, yqsf, cpsf };

        }
    }

	void OnclickStrengthenTip(GameObject go)
    {
        // Each handler opens its forge tab, then hides all tooltips, this one included.
        GUIManager.ForgePanel.ShowPad(true, 0);
        UIToolTipManager.Instance.SetToolTipsHide();
    }

    void OnclickInlayTip(GameObject go)
    {
        GUIManager.ForgePanel.ShowPad(true, 1);
        UIToolTipManager.Instance.SetToolTipsHide();
    }

    void OnclickSoulTip(GameObject go)
    {
        GUIManager.ForgePanel.ShowPad(true, 2);
        UIToolTipManager.Instance.SetToolTipsHide();
    }

    public void show(string name, string info, bool isshow, bool isbaglink)
    {
        if (isshow)
        {
            if (isbaglink)
            {
                Btn.SetActive(true);
                if (name == "强化连锁")
                {
                    listener = UIEventListener.Get(Btn);
                    // Assigning onClick, rather than adding to it, replaces the previous target,
                    // so one button press opens one tab.
                    listener.onClick = OnclickStrengthenTip;
                    BtnLabel.text = BtnStrs[0];
                }
                else if (name == "镶嵌连锁")
                {

                    listener = UIEventListener.Get(Btn);
                    listener.onClick = OnclickInlayTip;
                    BtnLabel.text = BtnStrs[1];

                }
                else if (name == "赋属连锁")
                {

                    listener = UIEventListener.Get(Btn);
                    listener.onClick = OnclickSoulTip;
                    BtnLabel.text = BtnStrs[2];
                }
            }
            else
            {
                Btn.SetActive(false);
            }

            texts.text = info;
            Title.text = name;
            this.gameObject.SetActive(true);
        }
        else
        {
            // Clearing the labels on hide means no stale text shows before the next show sets
            // them.
            Title.text = string.Empty;
            texts.text = string.Empty;
            Btn.SetActive(false);
            this.gameObject.SetActive(false);

        }
    }
}
