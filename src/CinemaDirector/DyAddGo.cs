/*
 * Cutscene event that loads a list of models or particles from asset bundles, one coroutine per
 * entry, and places each one at its configured position, rotation and scale. A shared counter of
 * outstanding loads lets the last load to finish start the given cutscene with Play, so that
 * cutscene waits on every entry. Audio entries, and loads that return no info, count as finished
 * at once without spawning anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CinemaDirector;
using AssetBundles;

namespace CinemaDirector
{
    /// <summary>
    /// One object to load and place; scale defaults to one, so an entry left unset keeps its normal
    /// size.
    /// </summary>
    [System.Serializable]
    public class DyObject
    {
        public LoadType obtype;
        public string resourcename;
        public string gameobjectname;
        public Vector3 targetPos;
    	public Vector3 angle ;
    	public Vector3 scale = Vector3.one;
    }

    [CutsceneItemAttribute("Add Go", "DyAddGo", new CutsceneItemGenre[] { CutsceneItemGenre.GlobalItem })]
    public class DyAddGo : CinemaGlobalEvent
    {
        public DyObject[] dys;
        public Cutscene cutscene;
        // Number of loads still outstanding; each Spawn coroutine decrements it exactly once, and
        // the one that brings it to 0 calls cutscene.Play.
        private int dycount;

        public override void Trigger()
        {
            // Without the asset bundle manager nothing loads, and cutscene.Play is not called from
            // here.
            if (GameManager.assetBundleNew == null)
            {
                return;
            }
            // Set before any coroutine starts; with an empty dys array it stays 0 and no coroutine
            // ever calls Play.
            dycount = dys.Length;
            for (int i = 0;i<dys.Length;i++)
            {
                SpawnGameobject(dys[i].resourcename, dys[i].gameobjectname, dys[i].obtype,dys[i].targetPos,dys[i].angle,dys[i].scale);
            }
            
        }

        public void SpawnGameobject(string resname, string goname, LoadType type, Vector3 pos, Vector3 angle, Vector3 scale)
        {
            StartCoroutine(Spawn(resname,goname, type,pos,angle,scale));
        }

        IEnumerator Spawn(string resname, string goname,LoadType type,Vector3 pos,Vector3 angle,Vector3 scale)
        {
           
            ABLoadInfo loadinfo = null;
            switch (type)
            {
                case LoadType.audio:
                    break;
                case LoadType.character:
                case LoadType.monster:
                    loadinfo = GameManager.assetBundleNew.CreateModelABWithName(resname, false, true, true);
                    break;
                case LoadType.particle:
                    loadinfo = GameManager.assetBundleNew.CreatParticleAB(resname, false, true, true);
                    break;
            }
            if (loadinfo == null)
            {
                dycount--;
                if (dycount == 0)
                {
                    cutscene.Play();
                }
                yield break;
            }
            // Polls once per frame until the bundle load completes.
            while (!loadinfo.IsDone)
            {
                yield return null;
            }

            // Counted before the instance is checked, so a load that finished without an instance
            // still counts. Play may run before this coroutine positions its own object, though
            // within the same frame.
            dycount--;
            if (dycount == 0)
            {
                cutscene.Play();
            }

            if (loadinfo.objInst == null)
            {
                yield break;
            }
            switch (type)
            {
                case LoadType.audio:
                    break;
                case LoadType.character:
                case LoadType.monster:
                    GameObject chara = loadinfo.objInst as GameObject;
                    chara.transform.position = pos;
    				chara.transform.localEulerAngles = angle;
                    chara.transform.localScale = scale;
                    chara.name = goname;
                    chara.SetActive(true);
                    break;
                case LoadType.particle:
                    GameObject particlego = loadinfo.objInst as GameObject;
                    particlego.transform.position = pos;
    				particlego.transform.localEulerAngles = angle;
                    particlego.transform.localScale = scale;
                    particlego.SetActive(true);
                    particlego.name = goname;
                    break;
            }

        }
    }
}
