/*
 * Builds a character model from a base model id, then swaps its body cloth and attaches part
 * models at bind points, loading every asset in coroutines hosted on GameManager.assetBundleNew.
 * _Create sets characterRoot and normalRoot, caches the bones and base skin, applies shaders and
 * creates the PartBindTransform that the part methods need. equipsModelCache holds the latest
 * requested model per bind point ("body" for cloth). A load that finishes after a newer request or
 * a removal therefore destroys its own object. The destroy flag makes pending loads discard their
 * result after DestroyCha. Shader and layer choices depend on whether the character is the major
 * or a remote one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;
public class CharacterGene
{
	/// <summary>
	/// Null until _Create finishes and again after DestroyCha; GetPartObject and the part methods
	/// do nothing while it is null.
	/// </summary>
	public PartBindTransform partBindTransform;
	/// <summary>
	/// Non-null means the base model has loaded (isDone), and a second _Create returns early while
	/// it is set.
	/// </summary>
	public GameObject characterRoot;
	/// <summary>
	/// Holds the bones, skinned meshes, cloth and bind points; _Create only assigns it when it is
	/// still null.
	/// </summary>
	public GameObject normalRoot;
	public GameObject nguiRoot;
	private GameObject showBody;

	// change cloth 分步加载问题, 所以需要判断人已经销毁, 且没装备穿装备了
	// 比如1  加载过程中要destroy
	// 比如2  一开始是衣服, 后来脱了, 加载衣服的过程中收到脱衣服命令, 然后收到穿衣服命令, 这个时候两次change cloth加载的是同一个身体, 
	//		  那么会导致一些问题, 之前找骨骼的时候全是空的, 导致body bind 失败, 表现为穿了衣服没有用, 
	private bool destroy = false;
	//change body 的时候可以先隐藏才加载, 时间不会间断
	private bool hide = false;
	//身体模型id
	public int baseModelId;
	//是否是自己, 客户端区别对待(材质)
	private ObjectType charobtype;

	//骨骼和基础蒙皮的信息, 骨骼和蒙皮是一开始就有的，后面不会变化，变化的只是蒙皮的材质成分
	private Transform[] bonetrans;
	/// <summary>
	/// Parallel to bonetrans by index, so a matching name at j selects bonetrans[j] in
	/// _ChangeBodyCloth.
	/// </summary>
	private List<string> boneNames;
	private SkinnedMeshRenderer baseSkinMesh;

	//由于可能分步加载，衣服对象一开始没有，衣服对象产生后渲染会隐藏基础蒙皮
	private SkinnedMeshRenderer newSkinMesh;
	/// <summary>
	/// Filled once and never refreshed; _ChangeBodyCloth refuses to run while it is null.
	/// </summary>
	private SkinnedMeshRenderer[] skins;

	//装备模型的模型缓存
	private Dictionary<string, int> equipsModelCache = new Dictionary<string, int>();

	public CharacterGene(ObjectType type)
	{
		charobtype = type;
	}

	/// <summary>
	/// Setting destroy makes in-flight _Create and _ChangeBodyCloth loads destroy what they loaded.
	/// Passing false keeps the GameObject alive and only drops the references.
	/// </summary>
	public void DestroyCha(bool destroyObject = true)
	{
		destroy = true;
		if (destroyObject && characterRoot != null)
		{
			UnityEngine.Object.Destroy(characterRoot);
			characterRoot = null;
		}

		bonetrans = null;
		partBindTransform = null;

		normalRoot = null;
		nguiRoot = null;
		showBody = null;
	}

	public bool isDone
	{
		get
		{
			return characterRoot != null;
		}
	}

    public int CreateCharByJobAndSex(int job, int sex, bool isNGUI, bool isMajor = false)
	{
		baseModelId = GetModelByJobAndSex(job, sex);
		CreateCharByModelID(baseModelId, isNGUI,isMajor);

		return baseModelId;
	}

	public void CreateCharByModelID(int modelid, bool isNGUI, bool isMajor)
	{
		baseModelId = modelid;

		// CharacterGene is a plain class, so its coroutines run on the asset bundle manager's
		// MonoBehaviour.
		GameManager.assetBundleNew.StartCoroutine(_Create(baseModelId, isNGUI,isMajor));
	}

	private IEnumerator _Create(int modelid, bool isNGUI,bool isMajor)
	{
		if (characterRoot != null)
		{
			Debug.Log("!!! character root is exist");
			yield break;
		}

        // The major character passes false as the map-relevance flag to CreateModelAB; every other
        // case passes true.
        bool isMapRelevant = true;
		if(isMajor){
			isMapRelevant = false;
		}


        AssetBundleManagerNew ab = GameManager.assetBundleNew;
        // The object cache is tried first, and the asset bundle is loaded only on a cache miss.
        var baseObj = GameManager.objectCacheMgr.SpawnByModelID(CacheType.ResName_Model, baseModelId, true);
        if (baseObj == null)
        {
            ABLoadInfo abinfo = ab.CreateModelAB(modelid, false, true, isMapRelevant, isNGUI);
            if (abinfo == null)
            {
                yield break;
            }
            // Polls once per frame until the bundle load completes.
            while (!abinfo.IsDone)      // 阻塞任务, 等待下载模型
            {
                yield return null;
            }

            if (destroy)
            {
                GameObject lateObj = abinfo.objInst as GameObject;
                if (lateObj != null)
                {
                    UnityEngine.Object.Destroy(lateObj);
                }
                yield break;
            }


            baseObj = abinfo.objInst as GameObject;
            if (baseObj == null)
            {
                Debug.Log("!!! generate char base model error " + baseModelId);
                yield break;
            }
        }
        if (baseObj == null)
        {
            yield break;
        }

        // The base object is left inactive here.
        baseObj.SetActive(false);

        Transform btf = baseObj.transform;
        int cnt = btf.childCount;

        if (normalRoot == null)
        {
            normalRoot = baseObj;
        }

        characterRoot = baseObj;
        // Order matters: ChangeSkinShader needs baseSkinMesh from GetbonesAndBaseSkin, and
        // PartBindTransform needs normalRoot.
        GetbonesAndBaseSkin();
        ChangeSkinShader();

		partBindTransform = new PartBindTransform();
		partBindTransform.StartBindTransform(normalRoot.transform);
	}

	public SkinnedMeshRenderer baseMesh
	{
		get { return baseSkinMesh; }
	}

	public SkinnedMeshRenderer newMesh
	{
		get { return newSkinMesh; }
	}

	/// <summary>
	/// Treats every Transform under normalRoot, including the root itself, as a bone. The list is
	/// built only while it is empty, and the first SkinnedMeshRenderer found becomes the base skin.
	/// </summary>
	private void GetbonesAndBaseSkin()
	{
		if (normalRoot == null)
		{
			return;
		}

		if (bonetrans == null || bonetrans.Length == 0)
		{
			bonetrans = normalRoot.transform.GetComponentsInChildren<Transform>();
			if (boneNames == null)
			{
				boneNames = new List<string>();
			}
			boneNames.Clear();
			for (int i = 0; i < bonetrans.Length; i++)
			{
				boneNames.Add(bonetrans[i].name);
			}
		}

		if (skins == null)
		{
			skins = normalRoot.GetComponentsInChildren<SkinnedMeshRenderer>();
		}

		if (skins.Length > 1)
		{
			Debug.LogError("there are 2 more skin in body");
		}

        //找出人物的蒙皮
		baseSkinMesh = normalRoot.GetComponentInChildren<SkinnedMeshRenderer>();

		if (baseSkinMesh == null)
		{
			Debug.LogError("can not find base skin mesh");
		}
	}

	public void ChangeBodyCloth(int clothid, bool isNgui = false)
	{
		// Recorded before the load starts, so a later request or removal supersedes this one when
		// the load finishes.
		equipsModelCache["body"] = clothid;

		AssetBundleManagerNew ab = GameManager.assetBundleNew;
		ab.StartCoroutine(_ChangeBodyCloth(clothid, isNgui));
	}

	public void RemoveBodyCloth(int clothid)
	{
		if (characterRoot == null)
		{
			Debug.Log("!!! character root is not exist");
			return;
		}
		// Setting 0 makes a cloth load still in flight discard its object.
		equipsModelCache["body"] = 0;


        if (newSkinMesh != null)
		{
			newSkinMesh.gameObject.SetActive(false);
			baseSkinMesh.gameObject.SetActive(true);
		}
	}


	private IEnumerator _ChangeBodyCloth(int clothid, bool isNgui)
	{
		if (characterRoot == null)
		{
			Debug.Log("!!! character root is not exist");
			yield break;
		}

		AssetBundleManagerNew ab = GameManager.assetBundleNew;
        bool isMapRelevant = true;
        if(isNgui){
            isMapRelevant = true;
        }
        var abinfo = ab.CreateModelAB(clothid, false, true, isMapRelevant, isNgui);
		if (abinfo == null)
		{
			yield break;
		}
		while (!abinfo.IsDone)
		{
			yield return null;
		}

        GameObject newskinobj = abinfo.objInst as GameObject;
        if (newskinobj == null)
		{
			Debug.Log("!!! generate char base model error " + clothid);
            yield break;
		}

		//中间可能被destroy了
		if (destroy)
		{
			UnityEngine.Object.Destroy(newskinobj);
			yield break;
		}

		//正在加载中就被摘了
		if (!equipsModelCache.ContainsKey("body") || equipsModelCache["body"] != clothid)
		{
			UnityEngine.Object.Destroy(newskinobj);
			yield break;
		}

		if (skins == null)
		{
			Debug.LogError("no skin");
			yield break;
		}

		SkinnedMeshRenderer newskin = newskinobj.GetComponent<SkinnedMeshRenderer>();
		SkinBonesRecord skinbonesRecord = newskinobj.GetComponent<SkinBonesRecord>();

		if (newskin == null)
		{
			Debug.LogError("new skin obj no skinnedmeshrender " + newskinobj.name);
			UnityEngine.Object.Destroy(newskinobj);
			yield break;
		}

		if (skinbonesRecord == null)
		{
			Debug.LogError("new skin obj no SkinBonesRecord " + newskinobj.name);
			UnityEngine.Object.Destroy(newskinobj);
			yield break;
		}

		// Maps each bone name recorded on the cloth to the body bone with the same name by linear
		// scan. Unmatched names are skipped, so the bone array can be shorter than the recorded
		// list.
		List<Transform> bones = new List<Transform>(40);
		for (var i = 0; i < skinbonesRecord.BoneNames.Count; ++i)
		{
			for (var j = 0; j < bonetrans.Length; ++j)
			{
				if (boneNames[j] == skinbonesRecord.BoneNames[i])
				{
					bones.Add(bonetrans[j]);
					break;
				}
			}
		}

		if (normalRoot == null)
		{
			UnityEngine.Object.Destroy(newskinobj);
			yield break;
		}

		// The first cloth simply hides the base skin. A later cloth is activated first, and then
		// the previous cloth object is destroyed immediately and replaced.
		if (newSkinMesh == null)
		{
			newSkinMesh = newskin;
			newskin.bones = bones.ToArray();
			newskinobj.transform.SetParent(normalRoot.transform);
			newskinobj.transform.localPosition = Vector3.zero;
			newskinobj.transform.localEulerAngles = new Vector3(-90, 0, 0);
			newskinobj.transform.localScale = Vector3.one;
			baseSkinMesh.gameObject.SetActive(false);
			newskinobj.SetActive(true);
		}
		else
		{
			newskin.bones = bones.ToArray();
			newskinobj.transform.SetParent(normalRoot.transform);
			newskinobj.transform.localPosition = Vector3.zero;
			newskinobj.transform.localEulerAngles = new Vector3(-90, 0, 0);
			newskinobj.transform.localScale = Vector3.one;
			baseSkinMesh.gameObject.SetActive(false);
			newskinobj.SetActive(true);
			GameObject.DestroyImmediate(newSkinMesh.gameObject);
			newSkinMesh = newskin;
		}

        if(isNgui){
			NGUITools.SetLayer(newSkinMesh.gameObject, 23);
        }


		// Runs after newSkinMesh is swapped so that the new cloth gets the character's shader and
		// layer.
		ChangeSkinShader();
	}

	/// <summary>
	/// For example, the major character with job 2 and sex 1 gives 10000 + 4 + 0 = 10004, and a
	/// remote character with job 2 and sex 2 gives 20005.
	/// </summary>
	public int GetModelByJobAndSex(int job, int sex)
	{
		if (charobtype == ObjectType.MajorCharacter)
		{
			return 10000 + 2 * job + sex - 1;
		}
		else
		{
			return 20000 + 2 * job + sex - 1;
		}
	}

	private int GetModelByClothID(int clothid)
	{
		return 0;
	}

	public void Show(bool flag)
	{
		// The flag is stored even before the root exists, but only the parts under
		// partBindTransform are shown or hidden.
		hide = !flag;

		if (characterRoot == null)
		{
			return;
		}

		if (partBindTransform != null)
		{
			partBindTransform.ShowAll(flag);
		}
	}

	public void ShowPart(string partName, bool flag)
	{
		if (partBindTransform != null)
		{
			partBindTransform.Show(partName, flag);
		}
	}

	public void ShowPartChild(string partName, bool flag)
	{
		if (partBindTransform != null)
		{
			partBindTransform.ShowChild(partName, flag);
		}
	}

	public void ChangePartSimple(int modelId,bool isNgui = false)
	{
		ChangePart(modelId, isNgui, null, true);
	}

	/// <summary>
	/// Looks up the model's bind point and destroys the current part there, except at "Bip001
	/// Spine1", where the existing part is kept. It then records the id and starts the load.
	/// </summary>
	public void ChangePart(int modelId, bool isNgui, Action<int, GameObject, string> action, bool byLight = true)
	{
        BaseModelTemplate modelInfo = SystemManager.database.GetModle(modelId);
		if (modelInfo == null)
		{
			Debug.Log("!!! ChangePart error - no model " + modelId);
			return;
		}
		// "body" resolves to characterRoot, and every other name resolves through
		// partBindTransform.
		GameObject parentGo = GetPartObject(modelInfo.bindPoint);
		if (parentGo == null)
		{
			Debug.Log("!!! ChangePart error - no part " + modelInfo.bindPoint);
			return;
		}

		Transform parent = parentGo.transform;
		if (parent == null)
		{
			Debug.Log("!!! ChangePart error - no part " + modelInfo.bindPoint);
			return;
		}
		if (partBindTransform != null)
		{
            if (modelInfo.bindPoint != "Bip001 Spine1")  //处理极品弓的bingdingdian是Spine1的；
            {
                DestroyPartObject(modelInfo.bindPoint);
            }
		}
		equipsModelCache[modelInfo.bindPoint] = modelId;

		AssetBundleManagerNew ab = GameManager.assetBundleNew;
        var createpartModelCoroutine = _CreatePartModel(modelId, parent, isNgui, action, byLight, modelInfo.bindPoint);
		ab.StartCoroutine(createpartModelCoroutine);
    }

	private IEnumerator _CreatePartModel(int modelId, Transform parent, bool isNgui, Action<int, GameObject, string> action = null, bool byLight = true, string bindPoint = "")
	{

		bool isMapRelevant = true;

		if(isNgui){
			isMapRelevant = true;
		}

		var abinfo = GameManager.assetBundleNew.CreateModelAB(modelId, false, true, isMapRelevant, isNgui);
		if (abinfo == null)
		{
			yield break;
		}
		while (!abinfo.IsDone)
		{
			yield return null;
		}
		GameObject modelObj = abinfo.objInst as GameObject;
		if (modelObj == null)
		{
			Debug.Log("!!! change char model error " + modelId);
			yield break;
		}

		//上面在分步加载的时候destroy， 则销毁
		if (parent == null)
		{
			UnityEngine.Object.Destroy(modelObj);
			yield break;
		}

		//缓存里的modelid已经变化
		if (!equipsModelCache.ContainsKey(bindPoint) || equipsModelCache[bindPoint] != modelId)
		{
			UnityEngine.Object.Destroy(modelObj);
			yield break;
		}

		Transform trans = modelObj.transform;

	    trans.parent = parent;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        // Parts default to 1.2 scale. In NGUI they use 1 when the player's carr is 3 and 1.5
        // otherwise.
        trans.localScale = new Vector3(1.2f,1.2f,1.2f);
        
	    if (isNgui)
	    {
		    if(PlayerManager.characterInfo.carr == 3)
		    {
			    trans.localScale = Vector3.one;
		    }
		    else
		    {
			    trans.localScale = Vector3.one * 1.5f;
		    }
	    }
        
	    // Moves every mesh and skinned mesh under the part, inactive ones included, to
	    // SceneLayer.Item.
	    if (byLight)
	    {
            foreach (MeshRenderer mr in trans.GetComponentsInChildren<MeshRenderer>(true))
            {
                CheckEnvironment.SetLayer(mr.gameObject, SceneLayer.Item);
            }
            foreach (SkinnedMeshRenderer smr in trans.GetComponentsInChildren<SkinnedMeshRenderer>(true))
            {
                CheckEnvironment.SetLayer(smr.gameObject, SceneLayer.Item);
            }
	    }
	    if (isNgui)
	    {
		    NGUITools.SetLayer(modelObj, 23);
		    NGUITools.SetChildLayer(modelObj.transform, 23);
	    }
	    if (bindPoint == "addon_righthand")
	    {
		    ChangeWeaponShader(trans);
	    }
	    modelObj.SetActive(true);
		// The callback receives the model id, the instance and the bind point only after the part
		// is parented and activated.
		if (action != null && modelObj != null)
		{
			action(modelId, modelObj, bindPoint);
		}
	}

	//bundlename 有可能要另外销毁资源
	public void DestroyPartObject(string bindpoint, string bundlename = null)
	{

		// Zeroing the cache entry also makes any pending load for this bind point discard its
		// object.
		equipsModelCache[bindpoint] = 0;

		if (partBindTransform != null)
		{


			partBindTransform.DestroyPartObject(bindpoint, bundlename);
		}
	}

	public void AddGoToPartObj(Transform go, string partname, string goname)
	{
		if (go == null)
		{
			return;
		}

		GameObject parentPartGo = GetPartObject(partname);
		if (parentPartGo == null)
		{
			return;
		}

		// The name is what RmvGoInPartObj later searches for among the part's direct children.
		go.name = goname;
		go.SetParent(parentPartGo.transform);
		go.localPosition = Vector3.zero;
		go.localEulerAngles = Vector3.zero;
	}

	public void RmvGoInPartObj(string partname, string goname, bool isDestroy, Transform targetParent, Vector3 targetPos, Vector3 angle)
	{
		GameObject parentPartGo = GetPartObject(partname);
		if (parentPartGo == null)
		{
			return;
		}

		Transform tran = parentPartGo.transform.FindChild(goname);
		if (tran == null)
		{
			return;
		}

		// Either destroys the child or moves it to targetParent using world position and angles;
		// with no targetParent and isDestroy false nothing happens.
		if (isDestroy)
		{
			UnityEngine.Object.Destroy(tran.gameObject);
		}
		else if (targetParent != null)
		{
			tran.SetParent(targetParent);
			tran.position = targetPos;
			tran.eulerAngles = angle;
		}
	}

	private GameObject GetPartObject(string partName)
	{
		if (partBindTransform == null)
		{
			return null;
		}

		if (partName == "body")
		{
			return characterRoot;
		}

		return partBindTransform.GetPartObject(partName);
	}

	/// <summary>
	/// For the major character, materials whose shader name lacks "main" get mainRoleSkinShader and
	/// the layer "Player". For a remote character, names containing "main" past index 0 get
	/// remotePlayerSkinShader and the layer "RemotePlayer". Other object types are left unchanged.
	/// </summary>
	private void ChangeSkinShader()
	{
		if (charobtype == ObjectType.MajorCharacter)
		{
			if (baseSkinMesh != null)
			{
				for (var i = baseSkinMesh.materials.Length - 1; i >= 0; --i)
				{
					string ss = baseSkinMesh.materials[i].shader.name;
					if (ss.IndexOf("main") < 0)
					{
						baseSkinMesh.materials[i].shader = PlayerManager.Instance.mainRoleSkinShader;
					}
				}
				baseSkinMesh.gameObject.layer = LayerMask.NameToLayer("Player");

			}
			if (newSkinMesh != null)
			{
				for (var i = newSkinMesh.materials.Length - 1; i >= 0; --i)
				{
					string ss = newSkinMesh.materials[i].shader.name;
					if (ss.IndexOf("main") < 0)
					{
						newSkinMesh.materials[i].shader = PlayerManager.Instance.mainRoleSkinShader;
					}
				}
				newSkinMesh.gameObject.layer = LayerMask.NameToLayer("Player");

			}
		}
		else if (charobtype == ObjectType.RemoteCharacter)
		{
			if (baseSkinMesh != null)
			{
				for (var i = baseSkinMesh.materials.Length - 1; i >= 0; --i)
				{
					string ss = baseSkinMesh.materials[i].shader.name;
					if (ss.IndexOf("main") > 0)
					{
						baseSkinMesh.materials[i].shader = PlayerManager.Instance.remotePlayerSkinShader;
					}
				}
				baseSkinMesh.gameObject.layer = LayerMask.NameToLayer("RemotePlayer");

			}
			if (newSkinMesh != null)
			{
				for (var i = newSkinMesh.materials.Length - 1; i >= 0; --i)
				{
					string ss = newSkinMesh.materials[i].shader.name;
					if (ss.IndexOf("main") > 0)
					{
						newSkinMesh.materials[i].shader = PlayerManager.Instance.remotePlayerSkinShader;
					}
				}
				newSkinMesh.gameObject.layer = LayerMask.NameToLayer("RemotePlayer");

			}
		}
	}

	private void ChangeWeaponShader(Transform weapon)
	{
		// Overrides the identity rotation set in _CreatePartModel with -90 degrees on x before the
		// shaders are swapped using the same name test with "weapon".
		weapon.gameObject.transform.localRotation = Quaternion.Euler(-90, 0, 0);

		if (charobtype == ObjectType.MajorCharacter)
		{
			if (weapon != null)
			{
				MeshRenderer weaponrender = weapon.GetComponent<MeshRenderer>();
				for (var i = weaponrender.materials.Length - 1; i >= 0; --i)
				{
					string ss = weaponrender.materials[i].shader.name;
					if (ss.IndexOf("weapon") < 0)
					{
						weaponrender.materials[i].shader = PlayerManager.Instance.mainRoleWeaponShader;
					}
				}
				weapon.gameObject.layer = LayerMask.NameToLayer("Player");

			}
		}
		else if (charobtype == ObjectType.RemoteCharacter)
		{
			if (weapon != null)
			{
				MeshRenderer weaponrender = weapon.GetComponent<MeshRenderer>();
				for (var i = weaponrender.materials.Length - 1; i >= 0; --i)
				{
					string ss = weaponrender.materials[i].shader.name;
					if (ss.IndexOf("weapon") > 0)
					{
						weaponrender.materials[i].shader = PlayerManager.Instance.remotePlayerWeaponShader;
					}
				}
				weapon.gameObject.layer = LayerMask.NameToLayer("RemotePlayer");
			}
		}
	}
}
