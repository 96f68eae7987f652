/*
 * Manages the mount ridden by one BaseController. GetOnMount spawns a GameObject carrying a
 * MountController, whose ready callback, MountInitReady, reparents the character onto the mount's
 * bind point, retargets the camera for the major character and sets the ride state. HideMount and
 * GetDownMount both move the character back under characterRoot. HideMount only deactivates the
 * mount object, so ShowMount can reactivate it and rerun MountInitReady. GetDownMount releases the
 * mount with OnLeave and clears the id. characterRoot is captured on the first ready callback, so
 * dismounting before that leaves the character's parent unchanged.
 */
using UnityEngine;
using Nordarix;

namespace Nordarix
{
    public class Mount
    {
        public BaseController inst;
        public MountController mountInst;
        public int currentmountid;

        public Transform addon_lefthand_child;
        public Transform addon_lefthand;
        public Transform addon_lefthand_back;
        public Transform characterRoot;
        public Transform TargetCamera; 
        public bool IsHideMount = true;
        private float cameraHight = 1.5f;

        public Mount(BaseController es)
        {
            inst = es;
        }

        void OnDestroy()
        {
            addon_lefthand = null;
            addon_lefthand_back = null;
            addon_lefthand_child = null;
            characterRoot = null;
            inst = null;
            TargetCamera = null;
        }

        public bool HasMunt()
        {
            if(mountInst == null)
                return false;
            return true;
        }
        public void GetOnMount(int modelId)
        {
            // Asking for the model already spawned never respawns it. It is only shown again if it
            // was hidden.
            if(mountInst != null && currentmountid == modelId)
            {
                if(IsHideMount)
                    ShowMount();
                return ;
            } 

            currentmountid = modelId;
            _spawnMount(currentmountid, inst, inst.CacheTrans.position, inst.CacheTrans.localEulerAngles.y);
        }

        void _spawnMount(int modelId, BaseController master, Vector3 pos, float rotation)
        {
            GameObject gObj = null;
            if(gObj == null)
            {
                gObj = new GameObject();
            }
            gObj.SetActive(true);
            gObj.name = string.Format("{0}{1}", "mount", inst.GUID);
            gObj.transform.position = pos;
            gObj.transform.localEulerAngles = new Vector3(0, rotation, 0);
            gObj.transform.parent = PlayerManager.Instance.mountParent.transform;
            
            MountController mount = gObj.AddComponent<MountController>();
            if(mount == null)
               UnityEngine.Object.Destroy(gObj);
            
            CheckEnvironment.SetLayer(gObj,SceneLayer.Npc);
            NGUITools.SetChildLayer(gObj.transform, LayerMask.NameToLayer("npc"));

            // The ready callback is stored before SpawnMount so the new MountController can report
            // back to MountInitReady.
            mountInst = mount;
            mountInst.BcInitialReady = MountInitReady;
            mount.SpawnMount(master, modelId);
        }

        void MountInitReady()
        {

            // If the owner is gone or the mount has no transform, the mount is released. mountInst
            // itself is not cleared here.
            if (inst == null || !inst.IsValid() || mountInst == null || mountInst.CacheTrans == null) {
                if(mountInst != null){
                    mountInst.OnLeave();
                } 
                return;
            }


            // This is recorded only once, while the character still hangs under its original
            // parent. Later dismounts and hides return it there.
            if (null == characterRoot) {
                characterRoot = inst.CacheTrans.parent;

            }
            IsHideMount = false;


            // In the Taitan state the mount is hidden right away, and HideMount is kept in
            // cacheReadyState.
            if(inst.readyState == eReadyState.Taitan){
                inst.cacheReadyState = eReadyState.HideMount;
                HideMount ();
                return;
            }

            if (mountInst != null) {
                mountInst.SetEntityPosition (inst.CacheTrans.position);
                mountInst.SetRotation (inst.CacheTrans.localEulerAngles.y);
           }
            
            // resetpos defaults to true, so the character's local position and rotation are zeroed
            // on the bind point.
            TransferPosition(inst.CacheTrans.transform, mountInst.cacheModelInfo.mountBindTrans);

            inst.CacheTrans.transform.localPosition = Vector3.zero;
            
            if (inst.ObType == ObjectType.MajorCharacter && null != FreeLookCam.Instance)
            {
                FreeLookCam.Instance.ChangeTarget(mountInst.CacheTrans);
            }
            
            inst.AnimState.SetAction(90);
            inst.UpDownNameTrans(true);
            inst.readyState = eReadyState.Mount;

            // Any object state other than Run or Idle hides the mount instead of playing an
            // animation.
            if (null != inst.AnimState) {
                if(inst.ObState == ObjectState.Run)
                {
                    inst.AnimState.PlayMoveAnim();
                } else 
                if(inst.ObState == ObjectState.Idle)
                {
                    inst.AnimState.PlayIdelAnim();
                } else
                    inst.HideMount();
            }

            // Maps that hide pets hide the mount as well.
            if (MapManager.Instance != null && MapManager.Instance.IsCurMapHidePets())
            {
                inst.HideMount();
            }

        }

        public void ChangeLeftHandEquipToBack()
        {
            inst.AnimState.ChangeLeftHandEquip(true);
        }
        

        public void GetDownMount()
        {
            if(mountInst == null)
                return;
            // With resetpos false, the character keeps its current world position while going back
            // under characterRoot.
            TransferPosition(inst.CacheTrans, characterRoot, 0, false);
            if (inst.ObType == ObjectType.MajorCharacter && null != FreeLookCam.Instance)
            {
                FreeLookCam.Instance.ChangeTarget(inst.CacheTrans);
            }

            mountInst.OnLeave();
            mountInst = null;

            // A zero id makes the next GetOnMount spawn again, and it makes ShowMount and
            // IsHidingMount treat the mount as absent.
            currentmountid = 0;
        }

        public void ShowMount()
        {
            // Acts only on a hidden mount. It snaps the mount to the rider, then reruns
            // MountInitReady to reattach the character.
            if(mountInst != null && currentmountid != 0 && IsHideMount)
            {
                mountInst.SetEntityPosition(inst.CacheTrans.position);
                mountInst.SetRotation(inst.CacheTrans.localEulerAngles.y);
                mountInst.gameObject.SetActive(true);
                MountInitReady();
            }
        }
        public void HideMount()
        {
            if(mountInst == null)
            {
                Debug.LogWarning("mount is not ride.");
                return;
            }
            IsHideMount = true;
            TransferPosition(inst.CacheTrans, characterRoot, 0, false);
            if (inst.ObType == ObjectType.MajorCharacter && null != FreeLookCam.Instance)
            {
                FreeLookCam.Instance.ChangeTarget(inst.CacheTrans);
            }

            // The object is kept, not released, so ShowMount can reuse it.
            mountInst.gameObject.SetActive(false);
        }

        /// <summary>
        /// Example: riding model 5, newMountId 5 gives false and 7 gives true. With no mount
        /// spawned, the result is always true.
        /// </summary>
        public bool NeedGetDownMount(int newMountId)
        {
            if(mountInst != null && currentmountid == newMountId )
                return false;
            return true;
        }

        public bool IsHidingMount()
        {
            if(mountInst != null && currentmountid != 0 && IsHideMount)
                return true;
            return false;
        }        


        /// <summary>
        /// Does nothing if either transform is null. positiony sets the local height only when
        /// resetpos is true.
        /// </summary>
        void TransferPosition(Transform start, Transform end, float positiony = 0, bool resetpos = true)
        {
            if (start == null || end == null)
            {
                return;
            }
            start.transform.parent = end;
            if (resetpos)
            {
                start.transform.localPosition = new Vector3(0, positiony, 0);
                start.transform.localEulerAngles = Vector3.zero;
            }
        }
    }


}
