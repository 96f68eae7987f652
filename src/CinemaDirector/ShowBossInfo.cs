/*
 * Event that either shows the boss info panel with the database monster's name and description for
 * mid, or clears and hides it. Both paths run only while UIToolTipManager.Instance exists, and
 * showing also needs the monster record; otherwise nothing happens.
 */
using UnityEngine;
using CinemaDirector;

namespace CinemaDirector
{
    [CutsceneItemAttribute("ShowBossInfo", "ShowBossInfo", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class ShowBossInfo : CinemaGlobalEvent
    {
        public bool IsShow;
        public int mid;
        public override void Trigger()
        {
            if (IsShow)
            {
                Monster monster = SystemManager.database.GetMonster(mid);
                if (monster != null)
                {
                    if (UIToolTipManager.Instance != null)
                    {
                        GUIManager.Bossinfo.ShowBossInfo(monster.name, monster.monsterdes, true);
                    }
                }
            }
            else
            {
                if (UIToolTipManager.Instance != null)
                {
                    GUIManager.Bossinfo.ShowBossInfo(string.Empty, string.Empty, false);
                }
            }
        }
    }
}
