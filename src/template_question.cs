/*
 * One row in the quiz results list. SetData fills the number from the num label's object name
 * rather than the index argument, chooses the right or wrong text by the flag, and appends the exp
 * value.
 */
using UnityEngine;

public class template_question : MonoBehaviour {
    public UILabel num;
    public UILabel type;
    public UILabel expText;
    public void SetData(int index, bool right, int exp)
    {
        num.text = SystemManager.database.GetLanguagePark("lan_panel", "qa10").Printf(num.gameObject.name);
        if (right)
        {
            type.text = SystemManager.database.GetLanguagePark("lan_panel", "qa8");
        }
        else
        {
            type.text = SystemManager.database.GetLanguagePark("lan_panel", "qa6");
        }
        expText.text = SystemManager.database.GetLanguagePark("lan_panel", "qa7")+exp;
    }
}
