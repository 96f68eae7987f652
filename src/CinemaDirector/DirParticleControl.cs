/*
 * Cutscene event that drives the DirParticleShow singleton. destroy takes precedence and skips the
 * show/hide step; otherwise isShow either shows the effect at TargetPos or hides it. Nothing
 * happens when no instance exists.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("Add Go", "Dir", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class DirParticleControl : CinemaGlobalEvent
    {
    	public bool isShow;
    	public bool destroy;

    	public Vector2 TargetPos;
    	public override void Trigger()
    	{
    		if(DirParticleShow.Instance == null)
    		{
    			return;
    		}

    		if(destroy)
    		{
    			DirParticleShow.Instance.DestroyDir();
    			return;
    		}

    		if(isShow)
    		{
    			DirParticleShow.Instance.Show(TargetPos);
    		}
    		else
    		{
    			DirParticleShow.Instance.Hide();
    		}


    	}

    }
}
