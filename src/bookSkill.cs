/*
 * Draws one skill-book slot. It loads the icon once, shows the name as a texture or a label, greys
 * the slot when not learned, and shows a level counter from the book config.
 */
using UnityEngine;
using Cross;
public class bookSkill : MonoBehaviour {
	public GameObject booksSklvl;
	public UILabel bookSklvl;
	public GameObject Effect;
		
	public UISprite SkillSpite;
	public UISprite Skillframe;
	public UILabel SkillName;
	public GameObject SkillSelectObj;

    public TextureManager SkillNameTexture;
	
	
	/// <summary>
	/// Stays true until the icon has loaded, so Setbook retries the load until a non-empty icon
	/// name and GUIManager are both available.
	/// </summary>
	private bool _firstset = true;

	public void Setbook(skillbooks Book)
	{
		string iconName;
		if(_firstset)
		{
			iconName = LoadConfigManager.svrSkillConfig.GetbookSkillIconName((int)Book.bkid);
			if(!string.IsNullOrEmpty( iconName))
			{
				if(GUIManager.Instance != null)
				{
					GUIManager.Instance._LoadTexture(iconName,SkillSpite);
					_firstset = false;
				}
			}
		}

        // A non-empty bookSpriteName entry switches the name to a texture chosen by book id and
        // clears the label; otherwise the bookName text is shown.
        if (SystemManager.database.GetLanguagePark("bookSpriteName", Book.bkid.ToString()) != string.Empty)
        {
            SkillName.text = string.Empty;
            SkillNameTexture.gameObject.SetActive(true);
            this._setbookSpriteName(Book.bkid);
        }
        else
        {
            SkillNameTexture.gameObject.SetActive(false);
            this._setbookName(SystemManager.database.GetLanguagePark("bookName", Book.bkid.ToString()));
        }
		if(!Book.islearn)
		{
			_setgrey(true);
		}else {
			_setgrey(false);
		}
		Variant skill_conf = LoadConfigManager.svrSkillConfig.get_book_conf((int)Book.bkid);
		// The limit is the number of bk_lvl entries minus one, so six entries with level 2 give
		// "2/5".
		_setbookSklvl(Book.bk_lvl, skill_conf["bk_lvl"].Count - 1);
	}
	void _setbookSklvl(uint lvl,int limit)
	{
		if (booksSklvl != null && bookSklvl != null)
        {
			// Level 0 hides the counter object instead of showing "0/limit".
			if(lvl == 0)
			{
				booksSklvl.SetActive(false);
			}else {
				bookSklvl.text = lvl + "/" + limit;
				booksSklvl.SetActive(true);
			}
        }
	}
    void _setbookName(string name)
    {
        if(SkillName != null)
        {
            SkillName.text = name;
        }
    }
    void _setbookSpriteName(uint name)
    {
        if (SkillNameTexture != null)
        {
            this.SkillNameTexture.LoadTextureNow(this.getSkillTypeName((int)name));
        }
    }

    /// <summary>
    /// Maps blocks of four book ids to name textures. Ids outside every block fall back to "mu-ji",
    /// the same as 3031–3034.
    /// </summary>
    string getSkillTypeName(int id)
    {
        if (id >= 3001 && id <= 3004)
        {
            return "tu-ji"; //土系
        }
        if (id >= 3011 && id <= 3014)
        {
            return "huo-ji"; //火系
        }
        if (id >= 3021 && id <= 3024)
        {
            return "shui-ji";// 水系
        }
        if (id >= 3031 && id <= 3034)
        {
            return "mu-ji";
        }
        if (id >= 3041 && id <= 3044)
        {
            return "jin-ji";// 金系
        }
        return "mu-ji";
    }

    void _setgrey(bool flag)
    {
        if (flag) 
        {
            SkillSpite.SetGray(true);
            Skillframe.SetGray(true);
        }
        else
        {
            SkillSpite.SetGray(false);
            Skillframe.SetGray(false);
        }
        
    }
    public void _setBookSelectState(bool state)
    {
        SkillSelectObj.SetActive(state);
    }
}
