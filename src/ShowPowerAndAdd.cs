/*
 * Shows a power value rising by an added amount. ShowPower sets the labels and, when the main GUI
 * panel is shown, starts a coroutine that counts the label up, then fades the background and hides
 * the object. isRunning keeps a second call from starting another coroutine; that call only resets
 * the start and goal of the running count.
 */
using UnityEngine;
using System.Collections;

public class ShowPowerAndAdd : MonoBehaviour {

	public GameObject Bg;
	public UILabel PowerLabel;
	public UILabel PowerAddLabel;
	
	private int currentNum;
	private int goalNum;
	private bool isRunning = false;
	
	public void ShowPower( int CurrentNum, int AddNum )
	{
		gameObject.SetActive(true);
		TweenAlpha.Begin(Bg, 0.1f, 1f);

		currentNum = CurrentNum;
		goalNum = AddNum + currentNum;
		

		PowerLabel.text = CurrentNum.ToString();
		PowerAddLabel.text = "+";
		string numStr = AddNum.ToString();
		for(int i=0;i<numStr.Length;i++)
		{
			// Each digit gets a "g" prefix, so an AddNum of 45 yields "+g4g5".
			string str = "g"+numStr[i];
			PowerAddLabel.text += str; 
		}
		
		if(!isRunning)
		{
			if(GUIManager.MainGUIPanel.IsShow())
			{
				StartCoroutine("NumberAnimating");
			}
			else
			{
				gameObject.SetActive(false);
			}
			
		}
		
	}
	
	IEnumerator NumberAnimating()
	{
		isRunning = true;
		
		yield return null;
		yield return null;
		yield return null;
		
		// The gap is covered in twenty steps, rounded up: going from 100 to 145 steps by 3, with
		// one step every third frame.
		int addNum = Mathf.CeilToInt((goalNum - currentNum) / 20f);

		while (currentNum < goalNum)
		{
			currentNum = Mathf.Min(currentNum + addNum, goalNum);
			
			PowerLabel.text = currentNum.ToString();
			
			yield return null; 
			yield return null;
			yield return null;
		}
		
		PowerLabel.text = currentNum.ToString();
		
		yield return new WaitForSeconds(1f);
		
		TweenAlpha.Begin(Bg, 0.8f, 0f);
		yield return new WaitForSeconds(0.8f);
		gameObject.SetActive(false);
		
		isRunning = false;
	}
	
	public void ClosePowerEff()
	{
		if(gameObject.activeSelf && GUIManager.MainGUIPanel.IsShow())
		{
			StopCoroutine("NumberAnimating");
		}
		
		isRunning = false;
		
		gameObject.SetActive(false);
	}
	
}
