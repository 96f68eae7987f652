/*
 * Scrolls one message leftward across a label. Show replaces any queued text and sets how many
 * passes to run. Each UpdateTime call, driven from outside, moves the label 2.5 units. Once the
 * label is more than its width plus 200 off to the left, the pass ends and the message is queued
 * again while passes remain. With nothing queued, the object is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIToolRollTip : MonoBehaviour
{
	public UILabel labInfo;

	private List<string> strList = new List<string>();

    private string _msg;

	private Vector3 gap = new Vector3(2.5f, 0, 0);

    private int _times = 1;

	// Use this for initialization
	void Start()
	{
		labInfo.transform.localPosition = new Vector3(-0.1f, -2, 0);
	}

    public void Show(string msg, int times = 1)
	{
		strList.Clear();
        _times = times;
        _msg = msg;
		msg = msg.Replace(System.Environment.NewLine, string.Empty);
		if (!strList.Contains(msg))
		{
			strList.Add(msg);		
		} 
	}

	public void UpdateTime()
	{
		if (strList.Count > 0)
		{
			if (!this.gameObject.activeSelf) 
			{
				this.gameObject.SetActive(true);
			}  

			if (this.labInfo.text != strList[0])
			{
				this.labInfo.text = strList[0];
			}

			var newpos = labInfo.transform.localPosition;
			// Resets place the label at -0.1 or -2.5, never exactly 0, so it keeps moving.
			// Example: a 300-wide label passes end after x drops below -500.
			if (newpos.x != 0)
			{
				labInfo.transform.localPosition -= gap;
			}
			if (labInfo.transform.localPosition.x < -(labInfo.width + 200))
			{
				labInfo.transform.localPosition = Vector3.zero - gap;
                this.labInfo.text = string.Empty; 
				strList.RemoveAt(0);
                _times--;
                if (_times > 0)
                {
                    Show(_msg, _times);
                }
			}
		}
		else
		{
            if (this.gameObject.activeSelf)
			{
				this.gameObject.SetActive(false);
			}
		}
	}


}
