// Stands in for the NGUI plug-in: UIPanel, UIDrawCall, UIRoot, UICamera and UIScrollView as plain holders
// of their values (nothing is drawn, no input is raycast: the Player host sends the events).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public static List<UIPanel> list = new List<UIPanel>();

    public enum RenderQueue { Automatic, StartAt, Explicit }

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] int mSortingOrder = 0;
    [SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public int sortingOrder
    {
        get { return mSortingOrder; }
        set { mSortingOrder = value; }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    /// <summary>Clip rectangle before the offset: (center x, center y, width, height).</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    /// <summary>The clip rectangle as drawn: the base region moved by the clip offset.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping == UIDrawCall.Clipping.None)
                return new Vector4(0f, 0f, Screen.width, Screen.height);
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>
    /// These three do nothing in this stub; in NGUI they mark the panel's geometry for rebuilding
    /// or rebuild its draw calls.
    /// </summary>
    public void Refresh() { }
    public void SetDirty() { }
    public void RebuildAllDrawCalls() { }

    /// <summary>The panel the transform belongs to: the nearest UIPanel on it or its parents.</summary>
    public static UIPanel Find(Transform trans) { return Find(trans, false, -1); }

    public static UIPanel Find(Transform trans, bool createIfMissing) { return Find(trans, createIfMissing, -1); }

    public static UIPanel Find(Transform trans, bool createIfMissing, int layer)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(trans);
        // layer is ignored in this stub, and a missing panel is added to the transform's own
        // object; NGUI instead creates a new UI hierarchy with a root, camera and panel on that
        // layer.
        if (panel == null && createIfMissing && trans != null)
            panel = trans.gameObject.AddComponent<UIPanel>();
        return panel;
    }
}

/// <summary>NGUI's batch of drawn geometry. Nothing is drawn here, so the active list stays empty.</summary>
public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }

    public static BetterList<UIDrawCall> activeList = new BetterList<UIDrawCall>();
    public static BetterList<UIDrawCall> inactiveList = new BetterList<UIDrawCall>();

    public int depthStart = int.MaxValue;
    public int depthEnd = int.MinValue;
    public UIPanel manager;
    public UIPanel panel;
    public bool alwaysOnScreen = false;

    int mRenderQueue = 3000;

    public int renderQueue
    {
        get { return mRenderQueue; }
        set { mRenderQueue = value; }
    }

    public int finalRenderQueue { get { return mRenderQueue; } }
}

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth = false;
    public bool fitHeight = true;
    public bool adjustByDPI = false;
    public bool shrinkPortraitUI = false;

    /// <summary>The virtual height the UI is laid out for.</summary>
    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.Flexible)
            {
                int h = Screen.height;
                if (h <= 0) return manualHeight;
                if (h < minimumHeight) return minimumHeight;
                if (h > maximumHeight) return maximumHeight;
                return h;
            }
            // Constrained styles always return manualHeight in this stub, whatever fitWidth and
            // fitHeight say; NGUI, when fitWidth is set, derives the height from the screen's
            // aspect against manualWidth by manualHeight.
            return manualHeight;
        }
    }

    public float pixelSizeAdjustment
    {
        get
        {
            int h = Screen.height;
            return h > 0 ? (float)activeHeight / h : 1f;
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}

/// <summary>NGUI's event system component. Holds the values event handlers read.</summary>
public class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public Camera pressedCam;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public float pressTime = 0f;
        public float clickTime = 0f;
        public bool touchBegan = true;
        public bool pressStarted = false;
        public bool dragStarted = false;
    }

    public static BetterList<UICamera> list = new BetterList<UICamera>();

    public static UICamera current;
    public static Camera currentCamera;
    public static ControlScheme currentScheme = ControlScheme.Mouse;
    public static int currentTouchID = -1;
    public static MouseOrTouch currentTouch;
    public static Vector2 lastTouchPosition = Vector2.zero;
    public static RaycastHit lastHit;
    public static GameObject hoveredObject;
    public static bool inputHasFocus = false;
    public static GameObject fallThrough;
    public static GameObject genericEventHandler;

    static GameObject mSelected;

    public bool useMouse = true;
    public bool useTouch = true;
    public bool useKeyboard = true;
    public bool useController = true;
    public float tooltipDelay = 1f;
    public float mouseDragThreshold = 4f;
    public float touchDragThreshold = 40f;

    /// <summary>The object that has the focus (input fields receive typed text while selected).</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set { mSelected = value; }
    }

    public static bool isOverUI { get { return hoveredObject != null; } }

    /// <summary>
    /// At most 1 in this stub, depending only on whether currentTouch is set; NGUI counts the
    /// touches currently held down.
    /// </summary>
    public static int touchCount { get { return currentTouch != null ? 1 : 0; } }

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public static UICamera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        for (int i = 0; i < list.size; ++i)
        {
            UICamera cam = list[i];
            Camera uc = cam != null ? cam.cachedCamera : null;
            if (uc != null && (uc.cullingMask & layerMask) != 0) return cam;
        }
        return null;
    }

    void Awake()
    {
        if (current == null) current = this;
        if (currentCamera == null) currentCamera = cachedCamera;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    void OnDisable()
    {
        list.Remove(this);
        if (current == this) current = list.size > 0 ? list[0] : null;
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public bool disableDragIfFits = false;
    public bool smoothDragStart = true;
    public float momentumAmount = 35f;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public Vector2 contentPivot = Vector2.zero;
    public Vector2 customMovement = new Vector2(1f, 0f);

    /// <summary>The last drag amount set (0..1 on each axis: where in its content the view stands).</summary>
    public Vector2 dragAmount = Vector2.zero;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        // This stub only stores the clamped amounts; NGUI also moves the panel's content to the
        // matching place within its bounds.
        dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
        if (updateScrollbars) UpdateScrollbars();
    }

    public void ResetPosition()
    {
        SetDragAmount(contentPivot.x, 1f - contentPivot.y, false);
        SetDragAmount(contentPivot.x, 1f - contentPivot.y, true);
    }

    public void UpdatePosition() { }

    public void UpdateScrollbars()
    {
        if (horizontalScrollBar != null) horizontalScrollBar.value = dragAmount.x;
        if (verticalScrollBar != null) verticalScrollBar.value = dragAmount.y;
    }

    /// <summary>
    /// This stub never moves anything and always returns false; NGUI springs or snaps the content
    /// back inside the panel's clip area and returns true when it had to move it.
    /// </summary>
    public bool RestrictWithinBounds(bool instant) { return false; }

    public void DisableSpring() { }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            p.clipOffset = co;
        }
    }
}
