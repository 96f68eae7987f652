/*
 * Event that fades the main UI in or out through ChangeAlpha according to IsShow. isShowArror
 * matters only when showing, where it also shows the arrow; the hide path does not touch the
 * arrow.
 */
using CinemaDirector;
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItemAttribute("MainUi", "HideshowMainUi", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]

    public class HideShowMainUI : CinemaGlobalEvent
    {
        public bool IsShow;
    	public bool isShowArror;
        public override void Trigger()
        {
            if (IsShow)
            {
                GUIManager.MainGUIPanel.ChangeAlpha(true);
    			if(isShowArror)
    			{
    				GUIManager.MainGUIPanel.ShowArrow(true);
    			}
            }
            else
            {
    			GUIManager.MainGUIPanel.ChangeAlpha(false);
            }
        }
    }
}
