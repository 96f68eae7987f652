/*
 * Drives one skill book slot in a skill panel. SetBookSkill stores the book, covers it with an
 * occlusion overlay until it is learned, and fills the progress sliders. SetChildSkills arranges
 * up to three child skill entries under ChildList and gives each its data. Clicking the book
 * passes the stored book to the skill panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiSkillTemple : MonoBehaviour
{
    public GameObject m_Occlusion;

    public UILabel m_Occlusiontxt;

    public UISlider V1;

    public UISlider V2;

    public bookSkill book;

    public Transform ChildList;

    private skillbooks curbooks;

    private bool _firstSet = true;

    public void SetBookSkill(skillbooks BookData, List<PlayerSkills.cur_process> process)
    {
        this.curbooks = BookData;
        // An unlearned book shows the overlay with its required career level. A learned one hides
        // the overlay and passes 0, which leaves the overlay text untouched.
        if (!BookData.islearn)
        {
            this.SetOcclusion(true, BookData.carr_lvl);
        }
        else
        {
            this.SetOcclusion(false, 0u);
        }
        this.book.Setbook(BookData);
        this._setProcess(process);
    }

    public void SetChildSkills(List<skillsInfo> ChildData)
    {
        // Layout runs only on the first call. Counts of 1, 2 and 3 show that many children, plus
        // V1 and V2 sliders between them, at fixed offsets; any other count changes nothing. Later
        // calls only refresh data, so a changed count keeps the first layout.
        if (this._firstSet)
        {
            if (ChildData.Count == 1)
            {
                this.V1.gameObject.SetActive(false);
                this.V2.gameObject.SetActive(false);
                this.ChildList.GetChild(1).gameObject.SetActive(false);
                this.ChildList.GetChild(2).gameObject.SetActive(false);
                this.ChildList.GetChild(0).localPosition = new Vector3(56f, 0f, 0f);
            }
            else if (ChildData.Count == 2)
            {
                this.V1.gameObject.SetActive(true);
                this.V2.gameObject.SetActive(false);
                this.ChildList.GetChild(1).gameObject.SetActive(true);
                this.ChildList.GetChild(2).gameObject.SetActive(false);
                this.V1.transform.localPosition = new Vector3(41.7f, -71f, 0f);
                this.ChildList.GetChild(0).localPosition = new Vector3(-26f, 0f, 0f);
                this.ChildList.GetChild(1).localPosition = new Vector3(109f, 0f, 0f);
            }
            else if (ChildData.Count == 3)
            {
                this.V1.gameObject.SetActive(true);
                this.V2.gameObject.SetActive(true);
                this.ChildList.GetChild(1).gameObject.SetActive(true);
                this.ChildList.GetChild(2).gameObject.SetActive(true);
                this.V1.transform.localPosition = new Vector3(-12f, -71f, 0f);
                this.V2.transform.localPosition = new Vector3(122f, -71f, 0f);
                this.ChildList.GetChild(0).localPosition = new Vector3(-80f, 0f, 0f);
                this.ChildList.GetChild(1).localPosition = new Vector3(56f, 0f, 0f);
                this.ChildList.GetChild(2).localPosition = new Vector3(193f, 0f, 0f);
            }
            this._firstSet = false;
        }
        // Each entry goes to the child at the same index, so ChildList needs at least as many
        // children as there are entries.
        for (int i = 0; i < ChildData.Count; i++)
        {
            this.ChildList.GetChild(i).GetComponent<actskillprefab>().SetData(ChildData[i]);
        }
    }

    private void _setProcess(List<PlayerSkills.cur_process> process)
    {
        // One entry sets V1, and two entries set V1 and V2, each as cur divided by max, e.g. 3 of
        // 12 gives 0.25. Any other count leaves the sliders unchanged.
        if (process.Count != 1)
        {
            if (process.Count == 2)
            {
                if (this.V2 != null)
                {
                    this.V1.value = (float)process[0].cur / (float)process[0].max;
                    this.V2.value = (float)process[1].cur / (float)process[1].max;
                }
            }
        }
        else if (this.V1 != null)
        {
            this.V1.value = (float)process[0].cur / (float)process[0].max;
        }
    }

    public void ShowLevelName()
    {
    }

    public void ShowText()
    {
    }

    public void SetOcclusion(bool value, uint carrlvl = 0u)
    {
        if (this.m_Occlusion != null)
        {
            // The red requirement text is rebuilt only when showing the overlay with a positive
            // career level. Otherwise the overlay is just toggled and keeps its old text.
            if (carrlvl > 0u && value)
            {
                string text = "[ff0000]" + SystemManager.database.GetLanguagePark("transfer", "transfar_" + carrlvl.ToString()) + SystemManager.database.GetLanguagePark("newpanel", "skill4");
                this.m_Occlusiontxt.text = text;
            }
            this.m_Occlusion.SetActive(value);
        }
    }

    public void OnClickBook()
    {
        if (this.curbooks != null)
        {
            GUIManager.SkillPanel.changebookTxt(this.curbooks);
        }
        // The click sound plays even when no book has been set.
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }

    public void SetSelectFrame(bool state)
    {
        this.book._setBookSelectState(state);
    }
}
