/*
 * Builds and shows an NGUI drop-down list of text items under a parent transform and reports the
 * chosen index through a callback. The static Create makes the host object and finds its panel.
 * Show lays out one row per item, places the list above or below its anchor, selects it and may
 * tween it in. A press on a row runs Select, which fires onItemSelect and then Close; losing
 * selection also closes the list. In hide mode the widgets stay in the lists and the next Show
 * reuses them.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using NetSocket;
using NetSocket.Request;
using LitJson;
using Cross;

/// <summary>
/// Popup list that can act as a replacement for NGUI's native version. It's also easier to customize.
/// </summary>
public class CustomPopupList : MonoBehaviour
{
	/// <summary>
	/// Where Show puts the list; Auto opens it above when the object sits in the lower half of the
	/// viewport, and below otherwise.
	/// </summary>
	public enum Position
	{
		Auto,
		Above,
		Below,
	}
	
	public Position position = Position.Auto;
	/// <summary>
	/// Widgets made by Show; in hide mode they persist across Close and the next Show reuses them
	/// in order, otherwise the lists are cleared.
	/// </summary>
	public List<UISprite> mSpriteList = new List<UISprite>();
	public List<UILabel> mLabelList = new List<UILabel>();
	public UIPanel mPanel;
	public GameObject mChild;
	public Transform mChildTransform; // for fast access of mChild.transform
	/// <summary>
	/// When true, one sliced sprite spans all rows and the labels carry the colliders; when false,
	/// each row gets its own sprite and collider.
	/// </summary>
	public bool onceBackground = false;
	
	public UIAtlas backgroundAtlas;
	public UIFont font;
	public int fontSize;

	public Vector2 padding = new Vector3(0f, 0f);
	public Vector2 everyItemPadding = new Vector2(0f, 0f);
	public List<string> items = new List<string>();
	public string backgroundSpriteName = string.Empty;

	public bool useGradient;
	public Color[] itemsColorTop;
	public Color[] itemsColorBottom;

	/// <summary>
	/// Row size; a zero x makes Show take it from the first row sprite's pixel-perfect size.
	/// </summary>
	public Vector2 itemRect = new Vector2(0f, 0f);
	private float mBgBorder = 0f;
	/// <summary>
	/// The upward shift Show last applied for above placement, and the position it produced; Show
	/// undoes that shift when the object has not moved since, so shifts do not pile up.
	/// </summary>
	private float mAboveShift = 0f;
	private Vector3 mShiftedPos = Vector3.zero;
	
	public bool isAnimated = true;
	public float animSpeed = 0.15f;

	public bool hide = false;
	/// <summary>
	/// With hide off, true destroys the whole object on Close; false destroys only its children so
	/// the component can be shown again.
	/// </summary>
	public bool autoDestroy = true;

	public int depth;

	/// <summary>
	/// With hide on, the lists keep their widgets after Close, so the list only counts as open
	/// while the object is also active.
	/// </summary>
	public bool isOpen{
		get{
			return (hide) ? (mChild.activeSelf && mLabelList.Count > 0) : (mLabelList.Count > 0);
		}
	}

	public Action<CustomPopupList, int, object> onItemSelect;
	public object customParameter;

	/// <summary>
	/// Create a instance dropdown list.
	/// </summary>
	/// <returns>Instance of a Dropdown list.</returns>
	/// <param name="atlas">Atlas containing the 'backgroundSpriteName' sprite.</param>
	/// <param name="backgroundSpriteName">Sprite for the background of list.</param>
	/// <param name="depth">Depth.</param>
	/// <param name="font">Font.</param>
	/// <param name="fontSize">Font size.</param>
	/// <param name="items">Collection of items for this instance.</param>
	/// <param name="parent">Parent.</param>
	/// <param name="pos">Position in parent.</param>
	/// <param name="onItemSelect">Delegate called when one of the items is selected.</param>
	/// <param name="customParameter">Any object passed to CustomPopupList and handed back to onItemSelect.</param>
	public static CustomPopupList Create(UIAtlas atlas, string backgroundSpriteName, int depth, UIFont font, int fontSize, List<string> items, Transform parent, Vector3 pos, System.Action <CustomPopupList, int, object> onItemSelect, object customParameter = null)
	{
		GameObject child = new GameObject("Drop-down List");
		CustomPopupList list = child.AddComponent<CustomPopupList>();
		list.mChild = child;
		Transform t = list.mChild.transform;
		list.mChildTransform = t;
		t.parent = parent;
		t.localPosition = pos;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		
		// Copying the parent's layer lets the UI camera that handles that layer draw the list and
		// send presses to it.
		t.gameObject.layer = parent.gameObject.layer;
		
		// A fresh component has no panel, so the nearest UIPanel is looked up from the new
		// transform; if there is none, Create returns null.
		if (list.mPanel == null)
		{
			list.mPanel = UIPanel.Find(t);
			
			if (list.mPanel == null)
			{
				return null;
			}
		}
		
		list.depth = depth;
		list.onItemSelect = onItemSelect;
		list.customParameter = customParameter;
		list.items = items;
		list.backgroundAtlas = atlas;
		list.font = font;
		list.fontSize = fontSize;
		list.backgroundSpriteName = backgroundSpriteName;

		return list;
	}

	public void Create(string[] _items, Vector3 _pos, System.Action<CustomPopupList, int, object> _onItemSelect, object _customParameter){
		items = _items.ToList<string>();
		customParameter = _customParameter;
		onItemSelect = _onItemSelect;
		mChild.transform.localPosition = _pos;
	}

	
	/// <summary>
	/// Colors are stored only when gradient is on; Show indexes both arrays by item index, so each
	/// array needs at least items.Count entries.
	/// </summary>
	public void SetStyle(bool _useGradient, Color[] _itemsColorTop, Color[] _itemsColorBottom){
		useGradient = _useGradient;
		if (useGradient){
			itemsColorTop = _itemsColorTop;
			itemsColorBottom = _itemsColorBottom;
		}
	}

	/// <summary>
	/// Show hooks this to every pressable row; it acts when the press goes down, not on release.
	/// </summary>
	void OnItemPress (GameObject go, bool isPressed)
	{
		if (isPressed)
			Select(go, true);
	}
	
	/// <summary>
	/// Show makes this the selected object, so UICamera sends OnSelect(false) when a press lands
	/// elsewhere; without a shared background, a press on a row sprite is left to OnItemPress and
	/// does not close the list here.
	/// </summary>
	void OnSelect (bool isSelected)
	{
		if (!isSelected)
		{
			bool close = true;

			if (!onceBackground)
				close = mSpriteList.Find(obj => obj.GetComponent<Collider>() == UICamera.lastHit.collider) == null;

			if (close)
				Close();
		}
	}
	
	void AnimateColor (UIWidget widget)
	{
		Color c = widget.color;
		widget.color = new Color(c.r, c.g, c.b, 0f);
		UITweener tweener = TweenColor.Begin(widget.gameObject, animSpeed, c);
		tweener.method = UITweener.Method.EaseOut;
	}
	
	/// <summary>
	/// Starts the widget at y = 0, or at the last row's y when placed above, and eases it to its
	/// laid-out position.
	/// </summary>
	void AnimatePosition (UIWidget widget, bool placeAbove, float bottom)
	{
		Vector3 pos = widget.cachedTransform.localPosition;
		Vector3 start = (placeAbove) ? new Vector3(pos.x, bottom, pos.z) : new Vector3(pos.x, 0f, pos.z);
		widget.cachedTransform.localPosition = start;
		
		GameObject go = widget.gameObject;
		UITweener tweener = TweenPosition.Begin(go, animSpeed, pos);
		tweener.method = UITweener.Method.EaseOut;	
	}
	
	void AnimateScale (UIWidget widget, bool placeAbove, float bottom)
	{
		GameObject go = widget.gameObject;
		Transform t = widget.cachedTransform;
		float hr = mBgBorder * 2f;
		t.localScale = new Vector3(1f, hr / widget.height, 1f);
		UITweener tweener = TweenScale.Begin(go, animSpeed, Vector3.one);
		tweener.method = UITweener.Method.EaseOut;
		
		if (placeAbove)
		{
			Vector3 pos = t.localPosition;
			t.localPosition = new Vector3(pos.x, pos.y - widget.height + hr, pos.z);
			TweenPosition.Begin(go, animSpeed, pos).method = UITweener.Method.EaseOut;
		}
	}

	void Animate (UIWidget widget, bool placeAbove, float bottom)
	{
		AnimateColor(widget);
		AnimatePosition(widget, placeAbove, bottom);
	}

	public void Close(){
		if (!mChild.activeSelf)
			return;

		if (!hide){
			// Outside hide mode the widgets are destroyed below, so the lists drop them and isOpen
			// becomes false.
			mSpriteList.Clear();
			mLabelList.Clear();
		}

		float animDelay = 0f;
		// Colliders are turned off so no row can be pressed while the list closes; Show turns them
		// back on.
		Collider[] cols = mChild.GetComponentsInChildren<Collider>();
		for (int i = 0, imax = cols.Length; i < imax; ++i) cols[i].enabled = false;
		
		if (hide)
			StartCoroutine("Hide", animDelay);
		else{
			if (!autoDestroy){
				Transform t = mChild.transform;
				int lenChild = t.childCount;
				for (int i = 0; i < lenChild; i++) {
					Destroy(t.GetChild(i).gameObject, animDelay);
				}
			}
			else{
				Destroy(gameObject, animDelay);
			}
		}
	}

	/// <summary>
	/// Started by name so that Show can cancel a pending deactivation with StopCoroutine.
	/// </summary>
	IEnumerator Hide (float delayTime)
	{
		if (delayTime > 0f)
			yield return new WaitForSeconds(delayTime);
		
		mChild.SetActive(false);
	}

	void Select (GameObject go, bool instant)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		// The listener parameter holds the item index Show gave this row.
		int currentIndex = Convert.ToInt32(listener.parameter);

		if (onItemSelect != null)
			onItemSelect(this, currentIndex, customParameter);

		UIPlaySound[] sounds = GetComponents<UIPlaySound>();
		
		for (int i = 0, imax = sounds.Length; i < imax; ++i)
		{
			UIPlaySound snd = sounds[i];
			
			if (snd.trigger == UIPlaySound.Trigger.OnClick)
				NGUITools.PlaySound(snd.audioClip, snd.volume, 1f);
		}
		
		if (isOpen)
			Close();
	}

	/// <summary>
	/// Does nothing unless the component is enabled, an atlas is set, there are items and the list
	/// is not already open.
	/// </summary>
	public void Show(){
		if (enabled && backgroundAtlas != null && items.Count > 0 && !isOpen){
			StopCoroutine("Hide");
			// These count the sprites and labels used in this call; in hide mode, widgets at these
			// indexes are reused before new ones are added, and any beyond them are hidden at the
			// end.
			int countSprite = 0;
			int countLabel = 0;

			if (!hide){
				mSpriteList.Clear();
				mLabelList.Clear();
			}
			else
				mChild.SetActive(true);
			
			Transform t = mChild.transform;
			float dy = 0f;
			
			
			if (!onceBackground){
				if (itemRect.y == 0f)
					dy = backgroundAtlas.GetSprite(backgroundSpriteName).height;
				else
					dy = itemRect.y;
			}
			else{
				dy = itemRect.y;
				if (!hide || mSpriteList.Count == 0){
					UISprite back = NGUITools.AddWidget<UISprite>(mChild, int.MaxValue);
					back.pivot = UIWidget.Pivot.TopLeft;
					back.atlas = backgroundAtlas;
					back.spriteName = backgroundSpriteName;
					back.MakePixelPerfect();
					back.type = UIBasicSprite.Type.Sliced;

					back.cachedTransform.localPosition = new Vector3(padding.x, -padding.y, 0f);
						
					// The height covers every row plus the gaps between rows: itemRect (200, 40),
					// three items and a gap of 5 give ceil(40*3 + 2*5) = 130.
					back.SetDimensions(Mathf.CeilToInt(itemRect.x), Mathf.CeilToInt(itemRect.y * items.Count + (items.Count - 1) * everyItemPadding.y));
					back.depth = depth - 1;
					mSpriteList.Add(back);
					++countSprite;
				}
				else{
					UISprite back = mSpriteList[countSprite];
					back.pivot = UIWidget.Pivot.TopLeft;
					back.atlas = backgroundAtlas;
					back.spriteName = backgroundSpriteName;
					back.MakePixelPerfect();
					back.type = UIBasicSprite.Type.Sliced;

					back.cachedTransform.localPosition = new Vector3(padding.x, -padding.y, 0f);
						
					back.SetDimensions(Mathf.CeilToInt(itemRect.x), Mathf.CeilToInt(itemRect.y * items.Count + (items.Count - 1) * everyItemPadding.y));
					back.depth = depth - 1;
					back.cachedGameObject.SetActive(true);
					back.color = Color.white;
					++countSprite;
				}
			}
			
			// Rows use a left or center pivot, so y is the row's vertical center: padding.y 10 and
			// dy 40 give -30 for the first row.
			float y = -padding.y - dy * 0.5f;
			
			List<UISprite> backgrounds = new List<UISprite>();
			List<UILabel> labels = new List<UILabel>();
			
			bool placeAbove = (position == Position.Above);
			
			// If no camera handles this layer, Auto keeps the below placement.
			if (position == Position.Auto){
				UICamera cam = UICamera.FindCameraForLayer(gameObject.layer);
				if (cam != null)
				{
					Vector3 viewPos = cam.cachedCamera.WorldToViewportPoint(transform.position);
					placeAbove = (viewPos.y < 0.5f);
				}
			}
			
			// lenItems counts the gaps still to add, so y stops at the last row's center (-30,
			// -75, -120 for a row height of 40 and a gap of 5) and later sizes the above shift.
			int lenItems = items.Count - 1;
			int len = items.Count;
			for (int i = 0; i < len; i++){
				
				string s = items[i];
				
				Vector3 labelPos = new Vector3(padding.x, y, -1f);
				
				if (!onceBackground){
					UISprite highlight;
					// A new sprite is made when widgets are not being reused or when the pool has
					// none left at this index.
					if (!hide || mSpriteList.Count <= countSprite){

						highlight = NGUITools.AddWidget<UISprite>(mChild, int.MaxValue);
						highlight.pivot = UIWidget.Pivot.Left;
						highlight.atlas = backgroundAtlas;
						highlight.spriteName = backgroundSpriteName;
						highlight.MakePixelPerfect();
						
						highlight.cachedTransform.localPosition = labelPos;
						
						// A zero row width takes the first sprite's size as itemRect and keeps
						// that sprite Simple; later rows, and any preset size, use a Sliced sprite
						// stretched to itemRect.
						if (itemRect.x == 0f){
							itemRect = new Vector2(highlight.width, highlight.height);
							if (highlight.type != UIBasicSprite.Type.Simple){
								highlight.type = UIBasicSprite.Type.Simple;
								highlight.SetDimensions(highlight.width, highlight.height);
							}
						}
						else if (highlight.type != UIBasicSprite.Type.Sliced){
							highlight.type = UIBasicSprite.Type.Sliced;
							highlight.SetDimensions((int)itemRect.x, (int)itemRect.y);
						}

						UIEventListener listener = UIEventListener.Get(highlight.gameObject);
						listener.onPress = OnItemPress;
						listener.parameter = i;

						
						NGUITools.AddWidgetCollider(highlight.gameObject);
						highlight.depth = depth;
						backgrounds.Add(highlight);
						mSpriteList.Add(highlight);
						++countSprite;
					}
					else{
						highlight = mSpriteList[countSprite];
						highlight.pivot = UIWidget.Pivot.Left;
						highlight.atlas = backgroundAtlas;
						highlight.spriteName = backgroundSpriteName;
						highlight.MakePixelPerfect();
						
						highlight.cachedTransform.localPosition = labelPos;
						
						if (itemRect.x == 0f){
							itemRect = new Vector2(highlight.width, highlight.height);
							if (highlight.type != UIBasicSprite.Type.Simple){
								highlight.type = UIBasicSprite.Type.Simple;
								highlight.SetDimensions(highlight.width, highlight.height);
							}
						}
						else if (highlight.type != UIBasicSprite.Type.Sliced){
							highlight.type = UIBasicSprite.Type.Sliced;
							highlight.SetDimensions((int)itemRect.x, (int)itemRect.y);
						}
						
						UIEventListener listener = UIEventListener.Get(highlight.gameObject);
						listener.onPress = OnItemPress;
						listener.parameter = i;
						
						
						NGUITools.AddWidgetCollider(highlight.gameObject);
						highlight.depth = depth;
						highlight.cachedGameObject.SetActive(true);
						highlight.color = Color.white;
						backgrounds.Add(highlight);
						++countSprite;
					}
				}
				
				UILabel textLabel = null;
				if (!hide || mLabelList.Count <= countLabel){
					
					textLabel = NGUITools.AddWidget<UILabel>(mChild, int.MaxValue);
					
					mLabelList.Add(textLabel);
					++countLabel;
					
				}
				else{
					textLabel = mLabelList[countLabel];
					textLabel.cachedGameObject.SetActive(true);
					textLabel.color = Color.white;
					++countLabel;
				}
				
				textLabel.pivot = UIWidget.Pivot.Center;
				textLabel.bitmapFont = font;
				textLabel.fontSize = fontSize;
				// Centers the text across the row width and one unit further in front than the
				// row.
				textLabel.cachedTransform.localPosition = labelPos + new Vector3(itemRect.x * 0.5f, 0f, -1f);

				textLabel.text = s;
				
				if (useGradient){
					textLabel.applyGradient = useGradient;
					textLabel.gradientTop = itemsColorTop[i];
					textLabel.gradientBottom = itemsColorBottom[i];
				}
				
				// With a shared background the label is the press target; its collider is resized
				// to the whole row so presses beside the text still count.
				if (onceBackground){
					UIEventListener listener = UIEventListener.Get(textLabel.gameObject);
					listener.onPress = OnItemPress;
					listener.parameter = i;
					
					NGUITools.AddWidgetCollider(textLabel.gameObject);
					BoxCollider collider = textLabel.GetComponent<Collider>() as BoxCollider;
					collider.center = new Vector3(0f, 0f, 0f);
					
					collider.size = new Vector3(itemRect.x, itemRect.y, 0f);
				}
				
				if (lenItems > 0){
					--lenItems;
					y -= (itemRect.y + everyItemPadding.y);
				}
				
				labels.Add(textLabel);
			}
			
			// An object still at the position the last Show left undoes that shift first; an
			// object moved since then keeps its new position as the base.
			Vector3 basePos = (t.localPosition == mShiftedPos) ? t.localPosition - new Vector3(0f, mAboveShift, 0f) : t.localPosition;
			// Above placement lifts the list by its full height so its bottom edge sits at the
			// anchor: last row y -120, dy 40 and padding 10 give 120 + 20 + 10 = 150.
			mAboveShift = (placeAbove) ? (-y + dy * 0.5f + padding.y) : 0f;
			t.localPosition = basePos + new Vector3(0f, mAboveShift, 0f);
			mShiftedPos = t.localPosition;

			
			// Selecting the list makes UICamera report the loss of selection through OnSelect,
			// which closes it.
			UICamera.selectedObject = gameObject;
			
			
			// The loop runs over the row sprites, so with a shared background no widget is
			// animated.
			if (isAnimated){
				float bottom = y;
				
				for (int i = 0; i < backgrounds.Count; ++i) {
					Animate(backgrounds[i], placeAbove, bottom);
					Animate(labels[i], placeAbove, bottom);
				}
			}
			
			// Reused widgets left over from a longer earlier list are hidden.
			for (int i = countSprite; i < mSpriteList.Count; ++i) {
				mSpriteList[i].cachedGameObject.SetActive(false);
			}

			for (int i = countLabel; i < mLabelList.Count; ++i) {
				mLabelList[i].cachedGameObject.SetActive(false);
			}

			Collider[] cols = mChild.GetComponentsInChildren<Collider>();
			for (int i = 0, imax = cols.Length; i < imax; ++i) cols[i].enabled = true;
		}
	}
}
