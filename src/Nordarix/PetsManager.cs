/*
 * Keeps up to two companions for a master controller, an elf and a baobao, each an ElfController
 * on a new GameObject under petParent, and tracks their current model ids. SpawnElf and SpawnBB
 * replace any existing companion of that kind. They return the new id, or 0 when the id is
 * unchanged, the add fails, or the id is not positive. ForceRemovePets and HideShowPets act only
 * on companions with a positive id and a live controller. Destroy drops the references without
 * releasing them.
 */
using UnityEngine;

namespace Nordarix
{
    public class PetsManager
    {
        private BaseController master = null;
        public ElfController elfcontroller = null;
        public ElfController baobaocontroller = null;
        public int currentElfModelId = 0;
        public int currentBaobaoModelId = 0;

 


        public PetsManager(BaseController es)
        {
            master = es;
        }

 


        /// <summary>
        /// No OnLeave is called on either controller here. ForceRemovePets is the path that
        /// releases them.
        /// </summary>
        public void Destroy()
        {
            currentElfModelId = 0;
            currentBaobaoModelId = 0;
            elfcontroller = null;
            baobaocontroller = null;
            master = null;
        }


        public void ForceRemovePets(bool isRemoveElf,  bool isRemoveBaobao)
        {

            // A companion is removed only when its id is positive, its flag is set and its
            // controller exists. Otherwise its fields are left untouched.
            if (currentElfModelId > 0)
            {
                if (isRemoveElf && null != elfcontroller)
                {
                    currentElfModelId = 0;
                    elfcontroller.OnLeave();
                    elfcontroller = null;
                }
            }
            if (currentBaobaoModelId > 0)
            {
                if (isRemoveBaobao && null != baobaocontroller)
                {
                    currentBaobaoModelId = 0;
                    baobaocontroller.OnLeave();
                    baobaocontroller = null;
                }
            }
        }

        public void HideShowPets(bool isshow)
        {
            if (currentElfModelId > 0 && null != elfcontroller)
            {
                elfcontroller.ShowHide(isshow);
            }

            if (currentBaobaoModelId > 0 && null != baobaocontroller)
            {
                baobaocontroller.ShowHide(isshow);
            }
        }


        public int SpawnElf(BaseController owner, int modelId)
        {
            // Example: with elf 12 active, SpawnElf(owner, 12) returns 0 and changes nothing.
            // SpawnElf(owner, 8) releases elf 12, spawns 8 and returns 8. A 0 result therefore
            // does not mean that no elf is present.
            if(currentElfModelId == modelId)
                return 0;
            
            if(elfcontroller != null)
            {
                elfcontroller.OnLeave();
                elfcontroller = null;
                currentElfModelId = 0;
            }

            // A model id of zero or less only removes the current elf, and the method returns 0.
            if (modelId > 0)
            {
                GameObject gObj = new GameObject();

                // master must still be set, so spawning after Destroy fails here. Only the name
                // uses master. Rotation, spawning and the master link use owner.
                gObj.name = "elf" + master.GUID;
                gObj.SetActive(true);
                gObj.transform.rotation = owner.CacheTrans.rotation;
                gObj.transform.parent = PlayerManager.Instance.petParent.transform;
                elfcontroller = gObj.AddComponent<ElfController>();
                // On failure the new object is destroyed. The old elf is already gone and the id
                // is 0, so the result is no elf.
                if(elfcontroller == null)
                {
                    UnityEngine.Object.Destroy(gObj);
                    return 0;
                }
                CheckEnvironment.SetLayer(gObj,SceneLayer.Npc);

                // The id is stored before SpawnElf runs, so the next call with the same id returns
                // early even while this elf is still loading.
                currentElfModelId = modelId;
                elfcontroller.SpawnElf(ObjectType.Elf,owner,modelId, ElfController.ElfType.Elf);

                elfcontroller.SetMaster(owner);
            } 
            return currentElfModelId;
        }

        public int SpawnBB(BaseController owner, int bbmodelID)
        {
            // Same rule as for the elf: an unchanged id returns 0 without touching the current
            // baobao.
            if(currentBaobaoModelId == bbmodelID)
                return 0;

            if(baobaocontroller != null)
            {
               baobaocontroller.OnLeave();
               baobaocontroller = null;
               currentBaobaoModelId = 0;
            }
            
            if (bbmodelID > 0)
            {
                GameObject gObj = new GameObject();
                gObj.name = "baobao" + master.GUID;
                gObj.SetActive(true);
                gObj.transform.rotation = owner.CacheTrans.rotation;
                gObj.transform.parent = PlayerManager.Instance.petParent.transform;
                baobaocontroller = gObj.AddComponent<ElfController>();
                if(baobaocontroller == null)
                {
                    UnityEngine.Object.Destroy(gObj);
                    return 0;
                }
                CheckEnvironment.SetLayer(gObj,SceneLayer.Npc);
                // Unlike the elf, the baobao's child objects are also moved to the npc layer.
                NGUITools.SetChildLayer(gObj.transform, LayerMask.NameToLayer("npc"));

                currentBaobaoModelId = bbmodelID;
                baobaocontroller.SpawnElf(ObjectType.Baobao,owner,bbmodelID, ElfController.ElfType.BaoBao);
                
                baobaocontroller.SetMaster(owner);

            } 

            // Returns the new baobao id, or 0 when bbmodelID was zero or less and only removal
            // happened.
            return currentBaobaoModelId;
        }


        public void ModelInitialReady()
        {

        }
    }
}
