/*
 * Condition that stops the player's AI, issues an AIActMoveTo toward a ground-plane target, and is
 * satisfied once the player's x and z are within arrivedis of it. The target and radius come from
 * the first three parameters. An optional fourth parameter sets a facing angle, and an optional
 * fifth, if non-empty, requests StartAuto.
 */
using System.Globalization;
using UnityEngine;

public class CSEventConditon_AiMoeveTo : CSEventCondition
{
	private Vector2 targetPos;
	private float arrivedis = 0.2f;

	public CSEventConditon_AiMoeveTo()
	{
		
	}
	
	public override void OnEnter(object[] param)
    {
        if (param.Length < 3)
        {
            Debug.LogError("param is not correct!");
            return;
        }
		// Parsed with the invariant culture; a failed parse leaves the field at 0, so an
		// unparsable radius makes the strict < test in OnCheck never succeed.
		float.TryParse((string)param[0], NumberStyles.Float, CultureInfo.InvariantCulture, out targetPos.x);
		float.TryParse((string)param[1], NumberStyles.Float, CultureInfo.InvariantCulture, out targetPos.y);
		float.TryParse((string)param[2], NumberStyles.Float, CultureInfo.InvariantCulture, out arrivedis);
	
		PlayController.Instance.components.aiMgr.stop();

		Cross.Variant data = null;
		// data stays null when there are four entries and param[3] is empty, when there are five
		// entries and both extras are empty, or when there are six or more entries; AIActMoveTo
		// then receives null.
		if(param.Length < 4)
		{
			data = APP.createGroup("x",targetPos.x,"y",targetPos.y);
		}
		else if(param.Length == 4)
		{
			if(!string.IsNullOrEmpty((string)param[3]))
			{
				float setangle = 0;
				float.TryParse((string)param[3], NumberStyles.Float, CultureInfo.InvariantCulture, out setangle);
				data = APP.createGroup("x",targetPos.x,"y",targetPos.y,"setangleY",setangle);
			}
		}
		else if(param.Length == 5)
		{
			if(string.IsNullOrEmpty((string)param[3]))
			{
				if(!string.IsNullOrEmpty((string)param[4]))
				data = APP.createGroup("x",targetPos.x,"y",targetPos.y,"StartAuto",1);
			}
			else
			{
				float setangle = 0;
				float.TryParse((string)param[3], NumberStyles.Float, CultureInfo.InvariantCulture, out setangle);
				if(!string.IsNullOrEmpty((string)param[4]))
				{
					data = APP.createGroup("x",targetPos.x,"y",targetPos.y,"setangleY",setangle,"StartAuto",1);
				}
				else
				{
					data = APP.createGroup("x",targetPos.x,"y",targetPos.y,"setangleY",setangle);
				}
			}
		}

		AIActMoveTo aiAct = new AIActMoveTo(data);
		PlayController.Instance.components.aiMgr.doAct(aiAct);
    }

    public override bool OnCheck()
    {
        if (PlayController.Instance == null || PlayController.Instance.CacheTrans == null)
            return false;
		Vector3 pos = PlayController.Instance.CacheTrans.position;
		// Compares the world x and z against targetPos.x and targetPos.y, ignoring height.
		// Example: target (3,4), player at (3,y,4.1) and radius 0.2 give distance 0.1, which is
		// satisfied.
		return (Vector2.Distance(new Vector2(pos.x,PlayController.Instance.CacheTrans.position.z), targetPos) < arrivedis);
    }

    public override void OnExit()
    {
    }
}
