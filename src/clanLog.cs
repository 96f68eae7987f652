/*
 * Holds one clan log row. Its two setters fill the text and time labels, skipping any label not
 * assigned, and _Destoryself removes the row's GameObject.
 */
using System;
using UnityEngine;

public class clanLog : MonoBehaviour
{
	public UILabel value;

	public UILabel time;

	public void setvalue(string str)
	{
		bool flag = this.value != null;
		if (flag)
		{
			this.value.text = str;
		}
	}

	public void settime(string str)
	{
		bool flag = this.time != null;
		if (flag)
		{
			this.time.text = str;
		}
	}

	public void _Destoryself()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
