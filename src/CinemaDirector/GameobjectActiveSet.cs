/*
 * Cutscene event that shows or hides one target chosen by Type: the joystick through WorldManager,
 * a referenced object, an object found by name, or every monster whose modelId matches goname. For
 * monsters it also adds hidden model ids to the cutscene manager's hidesterlist and removes them
 * when they are shown again. Any other Type value does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using CinemaDirector;

namespace CinemaDirector
{
    [CutsceneItemAttribute("Go ActiveSet", "GoActiveSet", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class GameobjectActiveSet : CinemaGlobalEvent
    {
        public goType Type;
        public ActiveType active;
        public GameObject go;
        public string goname;

        // Used only when enabling monsters by model id, where it also plays the boss born effect.
        public bool PlayBossOwnCameraShow;

        public override void Trigger()
        {
            if (Type == goType.joyStick)
            {
                if (active == ActiveType.enable)
                {
                    if (WorldManager.Instance != null)
                        WorldManager.Instance.ShowJoyStick(true);
                }
                else
                {
                    if (WorldManager.Instance != null)
                        WorldManager.Instance.ShowJoyStick(false);
                }
            }
            else if (Type == goType.normal)
            {
                if (go != null)
                {
                    if (active == ActiveType.enable)
                        go.SetActive(true);
                    else
                        go.SetActive(false);
                }
            }
            else if (Type == goType.findbyName)
            {
                // This local hides the go field. GameObject.Find returns only active objects, so
                // an inactive object cannot be re-enabled through this path.
                GameObject go = GameObject.Find(goname);
                if (go != null)
                {
                    if (active == ActiveType.enable)
                        go.SetActive(true);
                    else
                        go.SetActive(false);
                }
            }
            else if (Type == goType.findByMid)
            {

                // Walks every monster instead of stopping at the first match, so every instance of
                // the model is shown or hidden.
                Dictionary<uint, MonsterController>.Enumerator enumerator = MonsterManager.Instance.MonsterControllers.GetEnumerator();
                bool isfind = false;//表示已经找到了
                while (enumerator.MoveNext())
                {
                    // goname must be an integer string, otherwise int.Parse throws; it is parsed
                    // again on each comparison.
                    if (enumerator.Current.Value.modelId == int.Parse(goname))
                    {
                        GameObject monstergo = enumerator.Current.Value.CoreModel;
                        // Monsters without a CoreModel are skipped.
                        if (monstergo != null)
                        {
                            isfind = true;
                            if (active == ActiveType.enable)
                            {
                                enumerator.Current.Value.OnCutSceneHide(false);
                                if (PlayBossOwnCameraShow)
                                enumerator.Current.Value.BossShowBornEffect(true);
                            }
                            else
                            {
                                enumerator.Current.Value.OnCutSceneHide(true);
                            }
                        }
                    }
                }
                enumerator.Dispose();
                // The hidesterlist update runs even when no monster matched, so ids can be
                // recorded before such monsters exist; the Contains checks keep each id in the
                // list at most once.
                if (active == ActiveType.disable)
                {
                    if (!GameManager.Cutscenemgr.hidesterlist.Contains(int.Parse(goname)))
                    {
                        GameManager.Cutscenemgr.hidesterlist.Add(int.Parse(goname));
                    }
                }
                else
                {
                    if (GameManager.Cutscenemgr.hidesterlist.Contains(int.Parse(goname)))
                    {
                        GameManager.Cutscenemgr.hidesterlist.Remove(int.Parse(goname));
                    }
                }
            }
        }
       
    }
}
