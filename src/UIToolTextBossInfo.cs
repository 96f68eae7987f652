/*
 * Shows or hides a boss info panel; showing sets only the sprite from str and leaves the title and
 * text labels unchanged.
 */
using UnityEngine;

public class UIToolTextBossInfo : MonoBehaviour
{
    public UILabel Title;
    public UILabel texts;
    public UISprite showinfo;
    
	public void show(string title,string str,bool isshow)
	{
        if (isshow)
        {
            showinfo.spriteName = str;
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
	}

}
