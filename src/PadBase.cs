/*
 * Base behaviour for UI panels ("pads"). It shows and hides them, keeps static lists of which pads
 * are active and in what depth order, loads or registers their atlases and fonts through
 * LuaPanelManager, and runs delayed actions as coroutines. When a pad is enabled it checks its
 * atlases and, unless its name is exempt, hides the other active pads and becomes the only entry
 * in activePadBaseList. When it is disabled it releases atlas references, refreshes the red point
 * and the title, and re-shows a cached pad if one is waiting. The cache works in a set order: set
 * needCallBack, then ShowPad stores that pad in cachePb, and the next different pad to disable
 * shows it again and runs callback once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PadBase : MonoBehaviour
{
	/// <summary>
	/// GetPrefabs reads this array with 1-based indexes.
	/// </summary>
	[SerializeField]
	private GameObject[] ReusePrefabs;

	/// <summary>
	/// HideActivePad keeps this pad visible, and LinkFace uses it as the starting value in its
	/// search loops.
	/// </summary>
	public static PadBase mainGUI;

	[HideInInspector]
	public UnityObjectDictionary unityObjects = new UnityObjectDictionary();

	[SerializeField]
	private TextAsset assertScript;

	[DoNotToLua]
	public UIAtlas[] allAtlas = new UIAtlas[0];

	[DoNotToLua]
	public UIFont[] allFonts = new UIFont[0];

	[DoNotToLua]
	public PopListFont[] allPopFont = new PopListFont[0];

	public bool isOne = true;

	/// <summary>
	/// When this is true, the next ShowPad call stores its pad in cachePb and clears this flag.
	/// </summary>
	public static bool needCallBack;

	/// <summary>
	/// Holds the pad that OnDisable of another pad shows again. It is cleared when that happens, or
	/// when this pad is itself disabled.
	/// </summary>
	public static PadBase cachePb;

	/// <summary>
	/// Runs once, right after cachePb is shown again, and is then cleared. If cachePb is itself
	/// disabled, it is dropped without running.
	/// </summary>
	public static Action callback;

	/// <summary>
	/// These names are compared with gameObject.name; a match shows the shared title on enable and
	/// hides it on disable. The "(Clone)" entries match copies made by Instantiate, which appends
	/// that suffix.
	/// </summary>
	private string[] showTitleObjName = new string[] { "Pad_CloakConvert", "Pad_Lottery", "Pad_Cloak", "Pad_ActivityHall", "Pad_Bag", "Pad_Skills", "Pad_Forge", "Pad_wuxun", "Pad_Compose", "Pad_OnlineShop", "Pad_PlayerShop", "Pad_Transfer", "Pad_Clan", "Pad_Team", "Pad_CopyMap", "Pad_Rank", "Pad_Xunshou", "Pad_GetTreasure", "Pad_GiftPad", "Pad_NewServerActive(Clone)", "Pad_NewServerActive", "Pad_FestivalActive", "Pad_FestivalActive(Clone)", "Pad_Sheild", "Pad_CrossServiceHall", "Pad_RoleInfo", "Pad_Marry" };

	/// <summary>
	/// A pad with one of these names neither hides the other active pads on enable nor joins
	/// activePadBaseList.
	/// </summary>
	private string[] noHidePanel = new string[] { "Pad_MainGUI", "ToolTipsManager", "Panel_HeadTextDisplay", "Panel_HeadsDisplay", "Pad_ScriptEnter", "Pad_Tutorial", "EffectManager", "MobileInfo", "Pad_CopyGuide", "Pad_GetItmSuccess", "Pad_SceneName" };

	/// <summary>
	/// These pads stay visible when another pad is enabled and hides the rest.
	/// </summary>
	private string[] persistPanel = new string[] { "Pad_CutScene", "pad_CopyEnd" };

	/// <summary>
	/// An all-zero rect means the size has not been measured yet, so the RootRect getter measures
	/// it on first read.
	/// </summary>
	private Rect _rootRect = new Rect(0f, 0f, 0f, 0f);

	/// <summary>
	/// Face value of each pad, used by LinkFace: a negative value leaves the pad out, 0 makes it
	/// exclusive, and any other value groups it for side-by-side layout.
	/// </summary>
	private Dictionary<PadBase, int> allFace = new Dictionary<PadBase, int>();

	/// <summary>
	/// Pads that were enabled and hid the others; right after a non-exempt OnEnable it holds only
	/// that pad.
	/// </summary>
	[DoNotToLua]
	public static List<PadBase> activePadBaseList = new List<PadBase>();

	public static List<PadBase> activePadBaseListClone = new List<PadBase>();

	[DoNotToLua]
	public string luaModelName;

	[DoNotToLua]
	public bool initedLuaScript;

	[DoNotToLua]
	public static PadBase FocusPad;

	[SerializeField]
	private bool _isFixationDepth;

	[SerializeField]
	private int _depth;

	/// <summary>
	/// Focus order used by DoDepth: the last entry is the front pad and gets the highest Depth.
	/// </summary>
	[DoNotToLua]
	private static readonly List<PadBase> ListPads = new List<PadBase>();

	/// <summary>
	/// Hiding a pad whose name is not listed here plays a sound.
	/// </summary>
	private string[] noSoundPanel = new string[] { "Pad_MainGUI", "Panel_HeadTextDisplay", "Panel_HeadsDisplay", "Pad_CutScene", "Pad_Tutorial", "Pad_SceneName", "Pad_CopyGuide", "ToolTipsManager", "pad_CopyEnd" };

	/// <summary>
	/// With 3 prefabs, index 1 returns element 0 and index 3 returns element 2; index 0 or 4
	/// returns null.
	/// </summary>
	public GameObject GetPrefabs(int index)
	{
		if (ReusePrefabs.Length == 0)
		{
			return null;
		}
		if (index < 1 || index > ReusePrefabs.Length)
		{
			return null;
		}
		return ReusePrefabs[index - 1];
	}

	/// <summary>
	/// Rebuilds allAtlas without its null entries, keeping the order. It is run from the inspector
	/// context menu.
	/// </summary>
	[ContextMenu("delllist")]
	public void delllist()
	{
		List<UIAtlas> list = new List<UIAtlas>();
		int i = 0;
		for (int length = allAtlas.Length; i < length; i++)
		{
			UIAtlas uIAtlas = allAtlas[i];
			if (uIAtlas != null)
			{
				list.Add(uIAtlas);
			}
		}
		allAtlas = list.ToArray();
	}

	public virtual void InitScript()
	{
	}

	public void UpdateValue()
	{
	}

	/// <summary>
	/// Runs only when SystemManager exists and dynamic atlas loading is on. An atlas missing its
	/// material or texture is loaded by name, one at a time, waiting for each load before the next,
	/// and the result becomes its replacement. Atlases that are already complete go into the cache
	/// with a false flag. Fonts follow the same pattern: a dynamic font needs dynamicFont, and a
	/// bitmap font needs bmFont, material and texture.
	/// </summary>
	private IEnumerator CheckAtlas()
	{
		if ((bool)SystemManager.instance && !SystemManager.instance.disableDynamicLoadAtlas)
		{
			for (int j = 0; j < allAtlas.Length; j++)
			{
				UIAtlas uIAtlas = allAtlas[j];
				if (!(uIAtlas != null))
				{
					continue;
				}
				if (uIAtlas.spriteMaterial == null || uIAtlas.spriteMaterial.mainTexture == null)
				{
					UIAtlas atlas = null;
					if ((bool)LuaPanelManager.Instance)
					{
						yield return LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadAtlas(((UnityEngine.Object)uIAtlas).name.ToLower(), delegate(UIAtlas obj)
						{
							if (obj == null)
							{
								Debug.LogError("xiazai shibai===" + ((UnityEngine.Object)uIAtlas).name.ToLower());
							}
							atlas = obj;
						}));
						// This runs only after the load coroutine has finished. If the load
						// failed, replacement is set to null after the error is logged.
						uIAtlas.replacement = atlas;
					}
				}
				else
				{
					LuaPanelManager.Instance.SetLoadedAtlasAndFontToCache(((UnityEngine.Object)uIAtlas).name.ToLower(), uIAtlas, false);
				}
			}
			for (int i = 0; i < allFonts.Length; i++)
			{
				UIFont uIFont = allFonts[i];
				if (!(uIFont == null))
				{
					if ((uIFont.isDynamic && uIFont.dynamicFont == null) || (!uIFont.isDynamic && (uIFont.bmFont == null || uIFont.material == null || uIFont.material.mainTexture == null)))
					{
						UIFont atlas2 = null;
						yield return LuaPanelManager.Instance.StartCoroutine(LuaPanelManager.Instance.LoadAtlas(((UnityEngine.Object)uIFont).name.ToLower(), delegate(UIFont obj)
						{
							atlas2 = obj;
						}));
						uIFont.replacement = atlas2;
					}
					else
					{
						LuaPanelManager.Instance.SetLoadedAtlasAndFontToCache(((UnityEngine.Object)uIFont).name.ToLower(), uIFont, false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Only Lua-backed pads, those with a model name, are marked for script initialisation again.
	/// </summary>
	public void OnUnload()
	{
		if (!string.IsNullOrEmpty(luaModelName))
		{
			initedLuaScript = false;
		}
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void OnEnable()
	{
		try
		{
			// Pads with an empty model name, or this model name, check their own atlases by
			// coroutine; other pads hand the check to LuaPanelManager by name.
			if (luaModelName == string.Empty || luaModelName == "Pad_MainUI")
			{
				StartCoroutine(CheckAtlas());
			}
			else
			{
				LuaPanelManager.CheckAtlas(luaModelName);
			}
			// Every active pad not in persistPanel is hidden before the list is reset to hold just
			// this pad.
			if (Array.IndexOf(noHidePanel, base.gameObject.name) <= -1)
			{
				for (int i = 0; i < activePadBaseList.Count; i++)
				{
					if (Array.IndexOf(persistPanel, activePadBaseList[i].gameObject.name) == -1)
					{
						activePadBaseList[i].ShowPad(isShow: false);
					}
				}
				activePadBaseList.Clear();
				if (!activePadBaseList.Contains(this))
				{
					activePadBaseList.Add(this);
				}
				// After this line both static fields refer to the same list object, so later
				// Remove calls on one show in the other.
				activePadBaseListClone = activePadBaseList;
			}
		}
		catch (Exception ex)
		{
			// The error is logged with the pad's model name and rethrown, so the title step below
			// does not run.
			Debug.Log(luaModelName + ".OnEnable error " + ex.ToString());
			throw;
		}
		if (showTitleObjName.Contains(base.gameObject.name))
		{
			GUIManager.Instance.titleShow.ShowTitle(isShow: true);
		}
	}

	/// <summary>
	/// Adds to the cache, with a true flag, each atlas that is already usable (it has a texture or
	/// a replacement) and each font that has a dynamic font or a complete bitmap set.
	/// </summary>
	public void InitialCacheLoadAtlasInfo()
	{
		for (int i = 0; i < allAtlas.Length; i++)
		{
			if (allAtlas[i] != null && ((allAtlas[i].spriteMaterial != null && allAtlas[i].spriteMaterial.mainTexture != null) || allAtlas[i].replacement != null))
			{
				LuaPanelManager.Instance.SetLoadedAtlasAndFontToCache(((UnityEngine.Object)allAtlas[i]).name.ToLower(), allAtlas[i], true);
			}
		}
		for (int j = 0; j < allFonts.Length; j++)
		{
			if (allFonts[j] != null && (allFonts[j].dynamicFont != null || (allFonts[j].bmFont != null && allFonts[j].material != null && allFonts[j].material.mainTexture != null)))
			{
				LuaPanelManager.Instance.SetLoadedAtlasAndFontToCache(((UnityEngine.Object)allFonts[j]).name.ToLower(), allFonts[j], true);
			}
		}
	}

	protected virtual void OnDisable()
	{
		// Release work runs only in play mode and only while LuaPanelManager exists.
		if (!(LuaPanelManager.Instance == null) && Application.isPlaying)
		{
			try
			{
				activePadBaseList.Remove(this);
				if (LuaPanelManager.Instance != null)
				{
					for (int i = 0; i < allAtlas.Length; i++)
					{
						if (allAtlas[i] == null)
						{
							continue;
						}
						LuaPanelManager.AtlasDownloadInfo atlas = LuaPanelManager.Instance.GetAtlas(((UnityEngine.Object)allAtlas[i]).name.ToLower());
						// Only entries flagged IsUnLoad are unloaded with Unload(false) and then
						// marked as able to destroy themselves.
						if (atlas != null && atlas.IsUnLoad)
						{
							atlas.Unload(false);
							atlas.CanDestroySelf = true;
						}
					}
					for (int j = 0; j < allFonts.Length; j++)
					{
						if (!(allFonts[j] == null))
						{
							LuaPanelManager.AtlasDownloadInfo atlas2 = LuaPanelManager.Instance.GetAtlas(((UnityEngine.Object)allFonts[j]).name.ToLower());
							if (atlas2 != null && atlas2.IsUnLoad)
							{
								// A font whose reference count is at most 1 is logged as an error
								// but is still unloaded.
								if (atlas2.referenceCount <= 1)
								{
									Debug.LogError(((UnityEngine.Object)allFonts[j]).name.ToLower() + "  ===ref is null");
								}
								atlas2.Unload(false);
								atlas2.CanDestroySelf = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.LogError(luaModelName + ".OnDisable error " + ex.ToString());
				throw;
			}
			if (NeedCheckSelfRedPoint())
			{
				GUIManager.MainGUIPanel.CheckSelfRedPoint();
			}
			if (showTitleObjName.Contains(base.gameObject.name))
			{
				GUIManager.Instance.titleShow.ShowTitle(isShow: false);
			}
			// This is the other half of the needCallBack handshake started in ShowPad.
			if (!(cachePb != null))
			{
				return;
			}
			if (cachePb != this)
			{
				cachePb.ShowPad(isShow: true);
				cachePb = null;
				if (callback != null)
				{
					callback();
					callback = null;
				}
			}
			else
			{
				cachePb = null;
				callback = null;
			}
		}
	}

	/// <summary>
	/// Returns false for three named pads, when there is no MapManager, or when the current map is
	/// a cutscene map.
	/// </summary>
	private bool NeedCheckSelfRedPoint()
	{
		if (base.gameObject.name.Equals("Pad_CutScene") || base.gameObject.name.Equals("Pad_mail") || base.gameObject.name.Equals("Pad_System"))
		{
			return false;
		}
		if (MapManager.Instance == null)
		{
			return false;
		}
		if (MapManager.Instance.IsCurmapCutSceneMap(false))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Always returns null.
	/// </summary>
	[DoNotToLua]
	public static PadBase HoverPad => null;

	private bool IsFixationDepth()
	{
		return _isFixationDepth;
	}

	public int Depth
	{
		get
		{
			return _depth;
		}
		set
		{
			_depth = value;
		}
	}

	[DoNotToLua]
	public void BringForward(GameObject go)
	{
		if (Application.isPlaying)
		{
			DoDepth(this);
		}
	}

	/// <summary>
	/// Moves the pad to the end of ListPads, then walks backward giving Depth 10, 9, 8 and so on to
	/// pads without a fixed depth, and drops destroyed entries on the way. For example, with
	/// [A,B,C], DoDepth(A) gives [B,C,A] and sets A=10, C=9, B=8; if C has a fixed depth, A=10 and
	/// B=9.
	/// </summary>
	[DoNotToLua]
	public static void DoDepth(PadBase pad)
	{
		FocusPad = pad;
		ListPads.Remove(pad);
		ListPads.Add(pad);
		int num = 10;
		for (int num2 = ListPads.Count - 1; num2 >= 0; num2--)
		{
			// The Unity null check also catches destroyed pads. Walking backward keeps the lower
			// indexes valid after a removal.
			if (ListPads[num2] == null)
			{
				ListPads.Remove(ListPads[num2]);
				continue;
			}
			if (!ListPads[num2].IsFixationDepth())
			{
				ListPads[num2].Depth = num--;
			}
		}
	}

	/// <summary>
	/// With a UIPanel on the root, every child panel is rebased so the root's depth becomes
	/// adjustment while the offsets between panels stay the same. For example, root 5, child 7 and
	/// adjustment 20 give root 20 and child 22, and the method returns 1. Otherwise adjustment is
	/// added to every widget and it returns 2; a null go returns 0.
	/// </summary>
	private static int AdjustDepth(GameObject go, int adjustment)
	{
		if (go != null)
		{
			UIPanel component = go.GetComponent<UIPanel>();
			if (component != null)
			{
				int num = component.depth;
				UIPanel[] componentsInChildren = go.GetComponentsInChildren<UIPanel>(includeInactive: true);
				foreach (UIPanel uIPanel in componentsInChildren)
				{
					uIPanel.depth = uIPanel.depth - num + adjustment;
				}
				return 1;
			}
			UIWidget[] componentsInChildren2 = go.GetComponentsInChildren<UIWidget>(includeInactive: true);
			int i = 0;
			for (int num2 = componentsInChildren2.Length; i < num2; i++)
			{
				UIWidget obj = componentsInChildren2[i];
				obj.depth += adjustment;
			}
			return 2;
		}
		return 0;
	}

	protected static void SetFalsToolTip()
	{
	}

	/// <summary>
	/// Runs inTimeAction every frame until yieldDelay has passed, then runs onTimeAction once.
	/// </summary>
	public void DelayAction(YieldInstruction yieldDelay, Action inTimeAction, Action onTimeAction)
	{
		StartCoroutine(DoAction(yieldDelay, inTimeAction, onTimeAction));
	}

	private IEnumerator DoAction(YieldInstruction yieldDelay, Action inTimeAction, Action onTimeAction)
	{
		bool notAction = false;
		// A second coroutine waits on yieldDelay and sets the flag. The flag is tested before the
		// first yield, so inTimeAction runs at least once.
		DelayAction(yieldDelay, delegate
		{
			notAction = true;
		});
		while (!notAction)
		{
			inTimeAction?.Invoke();
			yield return null;
		}
		onTimeAction?.Invoke();
	}

	public void DelayAction(YieldInstruction yieldDelay, Action action)
	{
		StartCoroutine(DoAction(yieldDelay, action));
	}

	/// <summary>
	/// action is invoked without a null check once yieldDelay completes.
	/// </summary>
	private IEnumerator DoAction(YieldInstruction yieldDelay, Action action)
	{
		yield return yieldDelay;
		action();
	}

	public void DelayAction(Func<bool> funcBool, Action action)
	{
		StartCoroutine(DoAction(funcBool, action));
	}

	/// <summary>
	/// funcBool is polled once per frame, and action runs in the first frame it returns true.
	/// </summary>
	private IEnumerator DoAction(Func<bool> funcBool, Action action)
	{
		while (!funcBool())
		{
			yield return null;
		}
		action();
	}

	public void DelayAction(GameObject go, Func<bool> funcBool, Action action)
	{
		StartCoroutine(DoAction(go, funcBool, action));
	}

	/// <summary>
	/// If go is destroyed while waiting, the coroutine ends without calling action.
	/// </summary>
	private IEnumerator DoAction(GameObject go, Func<bool> funcBool, Action action)
	{
		while (go != null && !funcBool())
		{
			yield return null;
		}
		if (go != null)
		{
			action();
		}
	}

	/// <summary>
	/// The coroutine runs on GUIManager, so deactivating this pad does not stop it. For example,
	/// framTimes 2 calls action after two frames, and 0 or less calls it at once, inside
	/// StartCoroutine.
	/// </summary>
	public void DelayAction(int framTimes, Action action)
	{
		GUIManager.Instance.StartCoroutine(DoAction(framTimes, action));
	}

	private IEnumerator DoAction(int framTimes, Action action)
	{
		while (framTimes > 0)
		{
			yield return null;
			framTimes--;
		}
		action();
	}

	private void HideActivePad()
	{
		HideAllPadBut(mainGUI);
	}

	public void HideActivePadButTutorial()
	{
	}

	public void HidePadButTaskTalk()
	{
	}

	/// <summary>
	/// Hides every shown pad in ListPads that is not one of pads, compared by reference.
	/// </summary>
	private void HideAllPadBut(params PadBase[] pads)
	{
		for (int i = 0; i < ListPads.Count; i++)
		{
			PadBase pad = ListPads[i];
			if (!Array.Exists(pads, (PadBase padTemp) => padTemp == pad) && pad.IsShow())
			{
				pad.ShowPad(isShow: false);
			}
		}
	}

	/// <summary>
	/// Reuses the tweener on go or adds one, lets the caller set its from and to values, then
	/// restarts it from the beginning.
	/// </summary>
	public void PlayUiTweener<T>(GameObject go, Action<T> actionSetFromTo) where T : UITweener
	{
		T val = go.GetComponent<T>();
		if (val == null)
		{
			val = go.AddComponent<T>();
		}
		actionSetFromTo(val);
		val.ResetToBeginning();
		val.PlayForward();
	}

	/// <summary>
	/// Wraps prefab in a new object named after T, puts both on layer 23 under the camera for that
	/// layer, and resets their positions and scales. The tweener is added to the wrapper and is
	/// configured but not started.
	/// </summary>
	public GameObject AddUiTweener<T>(GameObject prefab, Action<T> actionSetFromTo) where T : UITweener
	{
		GameObject gameObject = new GameObject(string.Format("{0}", typeof(T)));
		gameObject.layer = 23;
		prefab.layer = 23;
		prefab.transform.parent = gameObject.transform;
		gameObject.transform.parent = NGUITools.FindCameraForLayer(23).transform;
		prefab.transform.localPosition = Vector3.zero;
		prefab.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
		T val = gameObject.AddComponent<T>();
		actionSetFromTo(val);
		return gameObject;
	}

	/// <summary>
	/// The first read measures the widget bounds relative to this transform and caches them with
	/// the local x and y. The setter changes only the position and keeps the cached size, so after
	/// a measurement a default(Rect) only moves the pad to (0,0).
	/// </summary>
	[DoNotToLua]
	public Rect RootRect
	{
		get
		{
			if (_rootRect != new Rect(0f, 0f, 0f, 0f))
			{
				return _rootRect;
			}
			Rect result = _rootRect;
			Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(base.transform, base.transform);
			Rect result2 = result;
			Vector3 size = bounds.size;
			result2.width = size.x;
			Vector3 size2 = bounds.size;
			result2.height = size2.y;
			result2.x = base.transform.localPosition.x;
			result2.y = base.transform.localPosition.y;
			_rootRect = result2;
			return result2;
		}
		set
		{
			_rootRect = new Rect(value.x, value.y, _rootRect.width, _rootRect.height);
		}
	}

	/// <summary>
	/// Lays out the active pads that share a face group side by side, centred horizontally. Pads
	/// are hidden first by the face rules, then by low depth while their total width is wider than
	/// the screen.
	/// </summary>
	protected void LinkFace(bool isChange)
	{
		if (allFace.Count < 1)
		{
			return;
		}
		if (allFace.ContainsKey(this))
		{
			if (allFace[this] < 0)
			{
				return;
			}
			// Collects, in ListPads order, the active pads with a face value of 0 or more.
			Dictionary<PadBase, int> dictionary = new Dictionary<PadBase, int>();
			for (int i = 0; i < ListPads.Count; i++)
			{
				PadBase padBase = ListPads[i];
				if (padBase != null && padBase.gameObject.activeSelf)
				{
					int value = -1;
					if (allFace.TryGetValue(padBase, out value) && value >= 0)
					{
						dictionary.Remove(padBase);
						dictionary.Add(padBase, value);
					}
				}
			}
			float num = 0f;
			if (base.gameObject.activeSelf)
			{
				int num2 = allFace[this];
				switch (num2)
				{
				// Face 0 is exclusive: the other active grouped pads are hidden, and this pad is
				// moved back to the origin.
				case 0:
				{
					foreach (KeyValuePair<PadBase, int> item in dictionary)
					{
						PadBase key = item.Key;
						if (key != this && key.gameObject.activeSelf)
						{
							key.ShowPad(isShow: false);
						}
					}
					RootRect = default(Rect);
					return;
				}
				default:
				{
					foreach (KeyValuePair<PadBase, int> item2 in dictionary)
					{
						PadBase key2 = item2.Key;
						int value2 = item2.Value;
						// Another active pad is hidden only when its face value equals this pad's
						// or is 0; pads with value 2 are never hidden here.
						if (!(key2 != this) || (value2 != allFace[this] && value2 != 0) || value2 == 2 || !key2.gameObject.activeSelf)
						{
							continue;
						}
						key2.ShowPad(isShow: false);
					}
					int num3 = 10;
					PadBase padBase2 = mainGUI;
					num = dictionary.Where((KeyValuePair<PadBase, int> formInstance) => formInstance.Key.gameObject.activeSelf).Sum((KeyValuePair<PadBase, int> formInstance) => formInstance.Key.RootRect.width);
					int num4 = 0;
					// While the group is wider than the screen, the pad with the lowest Depth (10
					// or less, the later one on ties) leaves the group and its width is
					// subtracted. It is hidden only if its depth is below 10. The loop stops after
					// 300 rounds.
					while (num > (float)Screen.width && num4 < 300)
					{
						num4++;
						if (num4 > 300)
						{
							Debug.LogError(" padBase linkFace wrong!!");
						}
						foreach (KeyValuePair<PadBase, int> item3 in dictionary)
						{
							PadBase key3 = item3.Key;
							int value3 = item3.Value;
							if (key3.Depth <= num3)
							{
								padBase2 = key3;
								num3 = key3.Depth;
							}
						}
						dictionary.Remove(padBase2);
						if (padBase2.gameObject.activeSelf && num3 < 10)
						{
							padBase2.ShowPad(isShow: false);
						}
						num -= padBase2.RootRect.width;
					}
					break;
				}
				}
			}
			else
			{
				num = dictionary.Where((KeyValuePair<PadBase, int> formInstance) => formInstance.Key.gameObject.activeSelf).Sum((KeyValuePair<PadBase, int> formInstance) => formInstance.Key.RootRect.width);
			}
			List<PadBase> list = new List<PadBase>();
			Dictionary<PadBase, int> dictionary2 = dictionary.ToDictionary((KeyValuePair<PadBase, int> dic) => dic.Key, (KeyValuePair<PadBase, int> dic) => dic.Value);
			float num5 = 0f;
			// Each pass picks the active pad with the smallest face value from dictionary and adds
			// it to list if no pad of its type is there yet and it is not mainGUI. The pass then
			// removes it from dictionary2, and the loop ends when dictionary2 is empty or after 10
			// passes.
			for (int j = 0; dictionary2.Count > 0 && j < 10; j++)
			{
				PadBase padBase3 = mainGUI;
				int num6 = 99;
				foreach (KeyValuePair<PadBase, int> item4 in dictionary)
				{
					PadBase key4 = item4.Key;
					int value4 = item4.Value;
					if (key4.gameObject.activeSelf && value4 < num6)
					{
						num6 = value4;
						padBase3 = key4;
					}
				}
				if (!Array.Exists(list.ToArray(), (PadBase formbase) => (object)formbase.GetType() == padBase3.GetType()) && padBase3 != mainGUI)
				{
					list.Add(padBase3);
				}
				if (dictionary2.ContainsKey(padBase3))
				{
					dictionary2.Remove(padBase3);
				}
			}
			foreach (KeyValuePair<PadBase, int> item5 in dictionary)
			{
				PadBase key5 = item5.Key;
				int value5 = item5.Value;
				if (key5.gameObject.activeSelf && key5.RootRect.height > num5)
				{
					num5 = key5.RootRect.height;
				}
			}
			// Placement starts at minus half the total width. For example, with widths 400 and 600
			// (total 1000), the first pad's x is -500+200=-300 and the second's is -100+300=200;
			// each y centres its height within the tallest pad.
			Rect rectLast = default(Rect);
			rectLast.x = (0f - num) / 2f;
			rectLast.y = num5 / 2f;
			for (int k = 0; k < list.Count; k++)
			{
				PadBase padBase4 = list[k];
				if (padBase4.gameObject.activeSelf)
				{
					padBase4.RootRect = new Rect(rectLast.x + padBase4.RootRect.width / 2f, num5 / 2f - padBase4.RootRect.height / 2f, padBase4.RootRect.width, padBase4.RootRect.height);
					rectLast.x += padBase4.RootRect.width;
				}
			}
		}
	}

	/// <summary>
	/// type is ignored; only the visibility is passed on.
	/// </summary>
	public virtual void ShowPad(bool isShow, int type)
	{
		ShowPad(isShow);
	}

	public void ShowPad()
	{
		ShowPad(true);
	}

	/// <summary>
	/// Hiding plays a sound unless the name is in noSoundPanel. Showing hides the joystick for most
	/// pads and moves every child off any layer other than 23 or 24 onto layer 23. Hiding brings
	/// the joystick back when no pad is active or when this pad is in the active list.
	/// </summary>
	public virtual void ShowPad(bool isShow)
	{
		if (!isShow && Array.IndexOf(noSoundPanel, base.gameObject.name) == -1)
		{
			GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", isLoop: false, checkSameAudio: true);
		}
		if (base.gameObject.activeSelf != isShow)
		{
			base.gameObject.SetActive(isShow);
		}
		if (isShow)
		{
			if (base.gameObject.name != "Pad_MainGUI" && base.gameObject.name != "Pad_CutScene" && base.gameObject.name != "Pad_SceneName" && base.gameObject.name != "Pad_CopyGuide" && WorldManager.Instance != null)
			{
				WorldManager.Instance.ShowJoyStick(isShow: false);
			}
			// Without includeInactive, only active children have their layer changed.
			Transform[] componentsInChildren = GetComponentsInChildren<Transform>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (componentsInChildren[i].gameObject.layer != 23 && componentsInChildren[i].gameObject.layer != 24)
				{
					componentsInChildren[i].gameObject.layer = 23;
				}
			}
		}
		else if (base.gameObject.name != "Pad_MainGUI" && base.gameObject.name != "Pad_CutScene" && base.gameObject.name != "Pad_SceneName")
		{
			if (activePadBaseListClone == null || activePadBaseListClone.Count == 0)
			{
				if (WorldManager.Instance != null)
				{
					WorldManager.Instance.ShowJoyStick(isShow: true);
				}
			}
			else if (activePadBaseListClone.Contains(this) && WorldManager.Instance != null)
			{
				WorldManager.Instance.ShowJoyStick(isShow: true);
			}
		}
		if (needCallBack)
		{
			cachePb = this;
			needCallBack = false;
		}
	}

	/// <summary>
	/// Switches visibility by calling ShowPad with the opposite of the current active state.
	/// </summary>
	public virtual void TogglePad()
	{
		ShowPad(!base.gameObject.activeSelf);
	}

	public bool IsShow()
	{
		return base.gameObject.activeSelf;
	}

	/// <summary>
	/// Keeps destroyed pads out of the shared active list.
	/// </summary>
	protected virtual void OnDestroy()
	{
		activePadBaseList.Remove(this);
	}

	public void showLUaGc()
	{
	}

	/// <summary>
	/// Returns false unless a subclass overrides it.
	/// </summary>
	public virtual bool CheckRedPoint()
	{
		return false;
	}
}
