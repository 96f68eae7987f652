/*
 * Chooses from a map id whether to load one of four cutscene prefabs, prepares the GUI and camera
 * around it, and undoes those changes when the cutscene ends. CheckCutsceneCondition first clears
 * any previous cutscene, then calls EnterCutscene. That starts a coroutine which loads the asset
 * bundle, keeps the instance, its Cutscene and its CutsceneTrigger in shared fields, applies its
 * TerrainWorldConfig and then runs an optional start action. The trigger stays disabled until
 * startcutscene enables it. CheckCutSceneEndOp reverts the world config and destroys the
 * references through ClearRef. When the previous map was a cutscene map, it also restores the UI,
 * the camera and the monster hide list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CinemaDirector;
using Mogo.Util;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneManager : MonoBehaviour
{
    /// <summary>
    /// Root of the loaded cutscene instance. It is non-null from a finished load until ClearRef,
    /// and CutscenePlaying reports exactly that.
    /// </summary>
    GameObject cutscenego;
    Cutscene cutscene;

    /// <summary>
    /// Set by CheckCutSceneEndOp so its restore work runs once per loaded cutscene; each successful
    /// load resets it to false.
    /// </summary>
    bool cutsceneEnded;
    /// <summary>
    /// False while a load is pending. True once the map needs no cutscene, its one-time cutscene
    /// was already shown, or the instance has been loaded. A load that yields no instance leaves it
    /// false.
    /// </summary>
    bool _isCheckCutSceneDone = false;
    public bool IsCheckDone
    {
        get
        {
            return _isCheckCutSceneDone;
        }
    }


    /// <summary>
    /// Kept disabled after loading so the cutscene does not fire by itself; startcutscene turns it
    /// on.
    /// </summary>
    CutsceneTrigger trigger;

    /// <summary>
    /// 检测mapid是否含有cutscene
    /// </summary>
    /// <param name="mapid"></param>
    public bool CheckCutsceneCondition(uint mapid)
    {
        // Returns true when a cutscene load has been started, in which case IsCheckDone stays
        // false until the coroutine finishes. Returns false with IsCheckDone already true when
        // there is nothing to play.
        _isCheckCutSceneDone = false;
        
        // Any earlier instance is destroyed first so the new load does not overwrite live
        // references.
        if (cutscenego != null)
            ClearRef();        
        
        if (mapid == Const.skillCseMapid)
        {
            if (MapManager.Instance != null)
                MapManager.Instance.SkillMonsterTrigger = false;

            GUIManager.CutscenePad.ResetCutScenePad();

            // The start action runs only after the instance is loaded and its world config
            // applied, so the clock starts with the cutscene rather than when the request is made.
            EnterCutscene("cutsce001", () => { GUIManager.CutscenePad.StartClock(600); });


            GUIManager.MainGUIPanel.HideMainUIPart(1, true);
            GUIManager.CutscenePad.CloseAllSkillBtn(false);
            WorldManager.Instance.ShowJoyStick(false);
            FreeLookCam.Instance.ChangeAutoBackViewState(false);
            FreeLookCam.Instance.ChangeCamPosRot(false, 15, 7, 60);
            FreeLookCam.Instance.CanRotate = false;

            return true;
        }
        else if (mapid == Const.taitanCseMapid)
        {
            // One-time check. The key joins the server id, a fixed tag and the character id, and
            // it stores that character id. If the stored value matches, this cutscene was already
            // shown for this character on this server, so only the exit is offered.
            string key = SystemManager.sid + "cloakCutScene" + PlayerManager.characterInfo.cid;
            if (PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == (int)PlayerManager.characterInfo.cid)
            {
                _isCheckCutSceneDone = true;
                GUIManager.CutscenePad.ShowExitForForce();
                return false;
            }
            if (MapManager.Instance != null)
                MapManager.Instance.SkillMonsterTrigger = false;

            GUIManager.CutscenePad.ResetCutScenePad();

            EnterCutscene("cutsce002", () => { GUIManager.CutscenePad.StartClock(600); });

            GUIManager.MainGUIPanel.HideMainUIPart(1, true);
            WorldManager.Instance.ShowJoyStick(false);
            // The key is written as soon as loading starts, not when the cutscene finishes.
            PlayerPrefs.SetInt(key, (int)PlayerManager.characterInfo.cid);

            return true;
        }
        else if (mapid == Const.RideCseMapid)
        {
            if (MapManager.Instance != null)
                MapManager.Instance.SkillMonsterTrigger = false;
            GUIManager.CutscenePad.ResetCutScenePad();
            // No start action is passed here, so no clock is started for this map.
            EnterCutscene("cutsce003", null);
            GUIManager.MainGUIPanel.ChangeAlpha(false);
            WorldManager.Instance.ShowJoyStick(false);

            return true;
        }
        else if (mapid == Const.ForceCseMapid)
        {
            // Same one-time key scheme as above but with its own tag, so the two cutscenes are
            // tracked separately.
            string key = SystemManager.sid + "forceCutScene" + PlayerManager.characterInfo.cid;
            if (PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == (int)PlayerManager.characterInfo.cid)
            {
                _isCheckCutSceneDone = true;
                GUIManager.CutscenePad.ShowExitForForce();
                return false;
            }

            if (MapManager.Instance != null)
                MapManager.Instance.SkillMonsterTrigger = false;

            GUIManager.CutscenePad.ResetCutScenePad();
            GUIManager.MainGUIPanel.ChangeAlpha(false);

            GUIManager.MainGUIPanel.HideMainUIPart(1, true);
            GUIManager.headsDisplay.panel.gameObject.SetActive(false);

            if (HeadTextEffectManager.Instance != null)
                HeadTextEffectManager.Instance.CanShowHeadText = false;

            EnterCutscene("cutsce004", () => { GUIManager.CutscenePad.StartClock(600); });

            PlayerPrefs.SetInt(key, (int)PlayerManager.characterInfo.cid);

            return true;
        }

        // Any other map id needs no cutscene, so the check completes at once.
        _isCheckCutSceneDone = true;
        return false;
    }

    public void InvokShowHeadTips()
    {
        GUIManager.headsDisplay.mRootObj.gameObject.SetActive(true);
    }

    public bool CheckMonsterHide(int modelid)
    {
        // A model is hidden only when both hold: the current map is a cutscene map and the id is
        // in hidesterlist. MapManager.Instance is used without a null check, so it must exist when
        // this is called.
        if (MapManager.Instance.IsCurmapCutSceneMap(false) && hidesterlist.Contains(modelid))
            return true;

        return false;
    }

    /// <summary>
    /// Model ids of monsters to hide on cutscene maps; emptied when leaving a cutscene map.
    /// </summary>
    public List<int> hidesterlist = new List<int>();

    /// <summary>
    /// 当cutscene播放完成后调用
    /// </summary>
    public void CheckCutSceneEndOp()
    {
        // Guard so a second finish notification for the same cutscene does nothing.
        if (cutsceneEnded)
            return;

        // Must run before ClearRef, because it reads the TerrainWorldConfig from the instance that
        // ClearRef destroys.
        CheckTerrainWorldConfig(false);

        
        _isCheckCutSceneDone = false;

        cutsceneEnded = true;
        ClearRef();
        
        // The restore below runs only when the previous map was a cutscene map; otherwise only the
        // references are cleared.
        if (SystemManager.instance.isPremapCutSceneMap())
        {
            LoggerHelper.Info("exit from cutscene map reset", true);

            if (GUIManager.CutscenePad != null)
                GUIManager.CutscenePad.ShowPad(false);
            
            // Reverses the skill map's camera and skill button changes made in
            // CheckCutsceneCondition.
            if (SystemManager.instance.PreMapID == Const.skillCseMapid)
            {
                GUIManager.CutscenePad.ResetSkillBtn();
                FreeLookCam.Instance.ChangeAutoBackViewState(true);
                FreeLookCam.Instance.ChangeCamPosRot(true, 0, 0, 0);
                FreeLookCam.Instance.CanRotate = true;
                GameDataManager.skillData.RefreshSkillListAndSkillBtn();
            }
            if (SystemManager.instance.PreMapID == Const.taitanCseMapid)
            {
                GUIManager.CutscenePad.isClickTaiTanGuidSkillButton = false;
                GUIManager.CutscenePad.taitanBtn_Skill.SetActive(false);
                GUIManager.CutscenePad.CloseTaitanCloth();
            }
            GUIManager.MainGUIPanel.HideMainUIPart(1, false);
            GUIManager.MainGUIPanel.ShowArrow(true, false);
            if (GUIManager.NpcPanel != null)
                GUIManager.NpcPanel.OnEnd();
            if (!PlayController.Instance.MainObject.activeSelf)
                PlayController.Instance.MainObject.SetActive(true);
            if (HeadTextEffectManager.Instance != null)
                HeadTextEffectManager.Instance.CanShowHeadText = true;

            GUIManager.MainGUIPanel.ChangeAlpha(true);
            SlowPlay.instance.clear();
            GUIManager.CutscenePad.ResetCutScenePad();
            hidesterlist.Clear();
        }
    }

    public void EnterCutscene(string cutscene, Action startactionj)
    {
        // Loading is asynchronous, so this returns before the instance exists.
        StartCoroutine(_loadCutscene(cutscene, startactionj));
    }

    IEnumerator _loadCutscene(string cutsceneName, Action startaction)
    {
        if (string.IsNullOrEmpty(cutsceneName))
        {
            Debug.Log(cutsceneName + " obj is empty");
            yield break;
        }

        // Polls the load once per frame until done; a null instance ends the coroutine and leaves
        // IsCheckDone false.
        AssetBundles.ABLoadInfo ab = GameManager.assetBundleNew.CreatCutscene(cutsceneName, false, false, true);
        while (!ab.IsDone)
            yield return null;

        if (ab.objInst == null)
            yield break;

        // Destroys any instance stored in the meantime so only one exists.
        if (cutscenego != null)
            GameObject.Destroy(cutscenego);

        cutscenego = null;
        cutscenego = ab.objInst as GameObject;

        cutscene = cutscenego.GetComponentInChildren<Cutscene>();
        // The pad's handler is notified when this cutscene finishes.
        cutscene.CutsceneFinished += GUIManager.CutscenePad.OnCutsceneFinished;
        cutsceneEnded = false;

        trigger = cutscenego.GetComponentInChildren<CutsceneTrigger>();
        // Disabled so playback waits for startcutscene.
        if (trigger != null)
            trigger.enabled = false;

        _isCheckCutSceneDone = true;
        CheckTerrainWorldConfig(true);

        if (startaction != null)
        {
            startaction();
            startaction = null;
        }
    }

    void CheckTerrainWorldConfig(bool isStart)
    {
        // Does nothing without a loaded instance or without a TerrainWorldConfig on its root. A
        // start applies the render and camera settings; an end reverts them.
        if (cutscenego == null)
            return;
        TerrainWorldConfig wc = cutscenego.GetComponent<TerrainWorldConfig>();
        if (wc == null)
            return;

        if (isStart)
        {
            wc.ChangeRender();
            wc.ChangeCameraSet();
        }
        else
        {
            wc.ChangeRenderBack();
            wc.ChangeCameraSetBack();
        }
    }

    /// <summary>
    /// Switches the bloom, sun shaft and global fog effects on the follow camera all on or all off;
    /// each one is skipped if the camera lacks it.
    /// </summary>
    void CameraFogEff(bool isOpen)
    {
        if (FreeLookCam.Instance == null)
            return;

        UnityStandardAssets.ImageEffects.BloomAndFlares b = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
        UnityStandardAssets.ImageEffects.SunShafts s = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>();
        UnityStandardAssets.ImageEffects.GlobalFog f = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.GlobalFog>();

        if (isOpen)
        {
            if (b != null)
                b.enabled = true;
            if (s != null)
                s.enabled = true;
            if (f != null)
                f.enabled = true;
        }
        else
        {
            if (b != null)
                b.enabled = false;
            if (s != null)
                s.enabled = false;
            if (f != null)
                f.enabled = false;
        }
    }

    /// <summary>
    /// Second step after loading: enabling the trigger lets the cutscene begin.
    /// </summary>
    public void startcutscene()
    {
        LoggerHelper.Info("startcutscene", true);
        if (trigger != null)
            trigger.enabled = true;
    }

    /// <summary>
    /// Stops the current cutscene; with nothing loaded it does nothing.
    /// </summary>
    public void JumpCutscene()
    {
        if (cutscene != null)
            cutscene.Stop();
    }

    /// <summary>
    /// True from a finished load until ClearRef, including before the trigger is enabled and after
    /// the cutscene has finished.
    /// </summary>
    public bool CutscenePlaying()
    {
        return cutscenego != null;
    }

    /// <summary>
    /// Destroys the cutscene component, its root and the trigger, then nulls all three fields; each
    /// destroy is skipped when its field is already null.
    /// </summary>
    public void ClearRef()
    {
        if (cutscene != null)
            GameObject.Destroy(cutscene);

        cutscene = null;

        if (cutscenego != null)
            GameObject.Destroy(cutscenego);

        cutscenego = null;

        if (trigger != null)
            GameObject.Destroy(trigger);

        trigger = null;
    }
}
