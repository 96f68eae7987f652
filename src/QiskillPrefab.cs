/*
 * Shows up to three skills of one group in fixed template slots. One skill goes to template2
 * alone, two fill template1 and template2, and larger lists fill all three with the first three
 * entries.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

public class QiskillPrefab : MonoBehaviour {

	public skillprefab template1;
	public skillprefab template2;
	public skillprefab template3;
	
	public void SetData(List<skillsInfo> sk, int index, int addlvl = 0)
	{
		
		// A null list leaves the templates and their active states unchanged.
		if(sk != null)
		{
            this._setCarrLVLname(index);
			if(sk.Count == 1)
			{	
				this.template2.SetData(sk[0], addlvl);
				this.template2.gameObject.SetActive(true);
				this.template1.gameObject.SetActive(false);
				this.template3.gameObject.SetActive(false);
			}
			else if(sk.Count == 2)
			{
				this.template1.SetData(sk[0], addlvl);
				this.template2.SetData(sk[1], addlvl);
				this.template1.gameObject.SetActive(true);
				this.template2.gameObject.SetActive(true);
				this.template3.gameObject.SetActive(false);
			}
			else
			{
				this.template1.SetData(sk[0], addlvl);
				this.template2.SetData(sk[1], addlvl);
				this.template3.SetData(sk[2], addlvl);
				this.template1.gameObject.SetActive(true);
				this.template2.gameObject.SetActive(true);
				this.template3.gameObject.SetActive(true);
			}
		}
	}
    /// <summary>
    /// Looks up the transfer label for the index. "升天1" is shortened to "升天", and index 0 becomes
    /// "基础" unless the lookup already matched "升天1".
    /// </summary>
    void _setCarrLVLname(int index)
    {
        string curText = string.Empty;

        curText = SystemManager.database.GetLanguagePark("transfer", "transfar_" + index);

        if (curText == "升天1")
        {
            curText = "升天";
        }
        else if (index == 0)
        {
            curText = "基础";
        }
    }
}
