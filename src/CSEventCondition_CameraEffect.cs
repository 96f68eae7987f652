/*
 * Condition that reads an "open" or "close" keyword from param[0] and is satisfied immediately;
 * neither keyword triggers any action, and OnExit does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using CameraEffect;

public class CSEventCondition_CameraEffect : CSEventCondition
{
	private string type;

	public CSEventCondition_CameraEffect()
	{
	}

	public override void OnEnter(object[] param)
    {
        if (param.Length < 1)
        {
            Debug.LogError("CSEventCondition_PauseTimes param not correct");
            return;
        }
        type = (string)param[0];

        if (type.Equals("open"))
        {
        }
		else if(type.Equals("close"))
		{
		}
    }

    // true 退出
    public override bool OnCheck()
    {
        // Always satisfied, so a waiting cutscene resumes on its first check.
        return true;
    }

    public override void OnExit()
    {
        
    }
}
