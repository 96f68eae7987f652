/*
 * Condition that ignores its parameters and is satisfied when the audio manager's
 * judeClipIsPlayDone reports true; it has no setup or cleanup.
 */
using UnityEngine;

public class CSEventConditon_isPlayMusicDone : CSEventCondition
{
	private Vector2 targetPos;
	private float arrivedis = 0.2f;
	
	public CSEventConditon_isPlayMusicDone()
	{
		
	}
	
	public override void OnEnter(object[] param)
    {
    }

    public override bool OnCheck()
    {
		return audioMgr.instance.judeClipIsPlayDone();
    }

    public override void OnExit()
    {
    }
}
