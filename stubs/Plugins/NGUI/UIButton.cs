// Stands in for the NGUI plug-in: the interactive components. Each clickable one has NGUI's OnClick()
// message handler, which the Player host's "click" sends by reflection (as Unity's SendMessage would).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour { }

/// <summary>Is the object clickable? NGUI needs an enabled collider; without a collider here, yes.</summary>
static class NGUIColliders
{
    public static bool Enabled(Component c)
    {
        Collider col = c.GetComponent<Collider>();
        return col == null || col.enabled;
    }
}

/// <summary>
/// The state changes only through state, SetState or isEnabled. NGUI's component also switches
/// state itself on hover, press, select and drag messages.
/// </summary>
public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    public float duration = 0.2f;

    [NonSerialized] protected Color mDefaultColor;
    [NonSerialized] protected bool mInitDone = false;
    [NonSerialized] protected UIWidget mWidget;
    [NonSerialized] protected State mState = State.Normal;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    public Color defaultColor
    {
        get { if (!mInitDone) OnInit(); return mDefaultColor; }
        set { if (!mInitDone) OnInit(); mDefaultColor = value; if (mState == State.Normal) UpdateColor(true); }
    }

    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    protected virtual void Awake()
    {
        if (!mInitDone) OnInit();
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget != null ? tweenTarget.GetComponent<UIWidget>() : null;
        if (mWidget != null) mDefaultColor = mWidget.color;
    }

    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone) OnInit();
        if (mState != state)
        {
            mState = state;
            UpdateColor(instant);
        }
    }

    /// <summary>
    /// The colour is set at once, whatever 'instant' says, and 'duration' is never used. NGUI's
    /// version tweens the target's colour over 'duration' seconds unless instant is true.
    /// </summary>
    public void UpdateColor(bool instant)
    {
        if (mWidget == null) return;
        switch (mState)
        {
            case State.Hover: mWidget.color = hover; break;
            case State.Pressed: mWidget.color = pressed; break;
            case State.Disabled: mWidget.color = disabledColor; break;
            default: mWidget.color = mDefaultColor; break;
        }
    }

    public void ResetDefaultColor() { defaultColor = mDefaultColor; }
}

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running.</summary>
    public static UIButton current;

    public bool dragHighlight = false;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public bool pixelSnap = false;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [NonSerialized] UISprite mSprite;
    [NonSerialized] string mNormalSprite;

    /// <summary>Enabled and its collider (if any) enabled; setting it switches the collider (or the component).</summary>
    public override bool isEnabled
    {
        // Only a 3D Collider is looked at. NGUI's getter also counts the button as enabled when it
        // has an enabled Collider2D.
        get { return enabled && NGUIColliders.Enabled(this); }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
            UIButton[] buttons = GetComponents<UIButton>();
            for (int i = 0; i < buttons.Length; ++i) buttons[i].SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    public string normalSprite
    {
        get { if (!mInitDone) OnInit(); return mNormalSprite; }
        set
        {
            if (!mInitDone) OnInit();
            if (mSprite != null && !string.IsNullOrEmpty(mNormalSprite) && mNormalSprite == mSprite.spriteName)
            {
                mNormalSprite = value;
                SetSprite(value);
            }
            else
            {
                mNormalSprite = value;
                if (mState == State.Normal) SetSprite(value);
            }
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = mWidget as UISprite;
        if (mSprite != null) mNormalSprite = mSprite.spriteName;
    }

    protected virtual void OnEnable()
    {
        if (!isEnabled) SetState(State.Disabled, true);
        else if (mInitDone) SetState(State.Normal, true);
    }

    /// <summary>NGUI's click: runs onClick with UIButton.current set to this button.</summary>
    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            try
            {
                // Unlike NGUI's OnClick, which resets current only after Execute returns, the
                // finally block here clears it even when a delegate throws.
                EventDelegate.Execute(onClick);
            }
            finally
            {
                current = null;
            }
        }
    }

    public override void SetState(State state, bool immediate)
    {
        base.SetState(state, immediate);
        switch (state)
        {
            case State.Normal: SetSprite(mNormalSprite); break;
            case State.Hover: SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
            case State.Pressed: SetSprite(string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite); break;
            case State.Disabled: SetSprite(string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite); break;
        }
    }

    protected void SetSprite(string sp)
    {
        if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp)
        {
            mSprite.spriteName = sp;
            if (pixelSnap) mSprite.MakePixelPerfect();
        }
    }
}

/// <summary>Forwards NGUI's event messages to delegates. UIEventListener.Get(go).onClick = ...</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    public object parameter;

    public VoidDelegate onSubmit;
    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public FloatDelegate onScroll;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;
    public ObjectDelegate onDrop;
    public KeyCodeDelegate onKey;
    public BoolDelegate onTooltip;

    bool isColliderEnabled { get { return NGUIColliders.Enabled(this); } }

    void OnSubmit() { if (isColliderEnabled && onSubmit != null) onSubmit(gameObject); }
    void OnClick() { if (isColliderEnabled && onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (isColliderEnabled && onDoubleClick != null) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (isColliderEnabled && onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (isColliderEnabled && onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (isColliderEnabled && onSelect != null) onSelect(gameObject, selected); }
    void OnScroll(float delta) { if (isColliderEnabled && onScroll != null) onScroll(gameObject, delta); }
    void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragOver() { if (isColliderEnabled && onDragOver != null) onDragOver(gameObject); }
    void OnDragOut() { if (isColliderEnabled && onDragOut != null) onDragOut(gameObject); }
    void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
    void OnDrop(GameObject go) { if (isColliderEnabled && onDrop != null) onDrop(gameObject, go); }
    void OnKey(KeyCode key) { if (isColliderEnabled && onKey != null) onKey(gameObject, key); }
    void OnTooltip(bool show) { if (isColliderEnabled && onTooltip != null) onTooltip(gameObject, show); }

    public void Clear()
    {
        onSubmit = null; onClick = null; onDoubleClick = null; onHover = null; onPress = null; onSelect = null;
        onScroll = null; onDragStart = null; onDrag = null; onDragOver = null; onDragOut = null; onDragEnd = null;
        onDrop = null; onKey = null; onTooltip = null;
    }

    /// <summary>The listener on the object, added if there is none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>A check box or radio button. Toggles with the same non-zero group are exclusive.</summary>
public class UIToggle : UIWidgetContainer
{
    public delegate bool Validate(bool choice);

    /// <summary>Every enabled toggle (used to switch the others of a group off).</summary>
    public static BetterList<UIToggle> list = new BetterList<UIToggle>();

    /// <summary>The toggle whose onChange list is running.</summary>
    public static UIToggle current;

    public int group = 0;
    public UIWidget activeSprite;
    public bool startsActive = false;
    public bool instantTween = false;
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public Validate validator;

    [SerializeField] bool mIsActive = true;
    [NonSerialized] bool mStarted = false;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value);
        }
    }

    public bool isColliderEnabled { get { return NGUIColliders.Enabled(this); } }

    public static UIToggle GetActiveToggle(int group)
    {
        for (int i = 0; i < list.size; ++i)
        {
            UIToggle toggle = list[i];
            if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
        }
        return null;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>As in NGUI, the starting state is applied at Start, which runs onChange.</summary>
    public void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        bool instant = instantTween;
        instantTween = true;
        Set(startsActive);
        instantTween = instant;
    }

    void OnClick()
    {
        if (enabled && isColliderEnabled && UICamera.currentTouchID != -2) value = !value;
    }

    public void Set(bool state) { Set(state, true); }

    public void Set(bool state, bool notify)
    {
        if (validator != null && !validator(state)) return;
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;

        if (group != 0 && state)
        {
            for (int i = 0, imax = list.size; i < imax;)
            {
                UIToggle cb = list[i];
                if (cb != this && cb != null && cb.group == group) cb.Set(false);
                if (list.size != imax)
                {
                    imax = list.size;
                    i = 0;
                }
                else ++i;
            }
        }

        mIsActive = state;
        // The alpha jumps at once, even when instantTween is false. NGUI tweens the active
        // sprite's alpha over a short time unless instantTween is set or the toggle is inactive.
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

        if (notify && current == null)
        {
            UIToggle tog = current;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = tog;
            }
        }
    }
}

/// <summary>A text field. The typed text is 'value'; its label shows it (or the default text when empty).</summary>
public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, Filename }
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public enum OnReturnKey { Default, Submit, NewLine }

    public delegate char OnValidate(string text, int charIndex, char addedChar);

    /// <summary>The input whose onChange / onSubmit list is running.</summary>
    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public OnReturnKey onReturnKey = OnReturnKey.Default;
    public KeyboardType keyboardType = KeyboardType.Default;
    public bool hideInput = false;
    public bool selectAllTextOnFocus = true;
    public Validation validation = Validation.None;
    public int characterLimit = 0;
    public string savedAs;
    public GameObject selectOnTab;
    public Color activeTextColor = Color.white;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public OnValidate onValidate;

    [SerializeField] protected string mValue = "";

    [NonSerialized] protected string mDefaultText = "";
    [NonSerialized] protected bool mDoInit = true;
    [NonSerialized] protected bool mLoadSavedValue = true;

    public string defaultText
    {
        get { if (mDoInit) Init(); return mDefaultText; }
        set { if (mDoInit) Init(); mDefaultText = value; UpdateLabel(); }
    }

    /// <summary>The text. Setting a different value updates the label and runs onChange.</summary>
    public string value
    {
        get { if (mDoInit) Init(); return mValue; }
        set { Set(value, true); }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (!value) { if (isSelected) UICamera.selectedObject = null; }
            else UICamera.selectedObject = gameObject;
        }
    }

    public void Set(string value, bool notify)
    {
        if (mDoInit) Init();
        value = Validate(value);
        if (mValue == value) return;
        mValue = value;
        mLoadSavedValue = false;
        if (!isSelected) SaveToPlayerPrefs(value);
        UpdateLabel();
        if (notify) ExecuteOnChange();
    }

    protected void ExecuteOnChange()
    {
        if (current == null && EventDelegate.IsValid(onChange))
        {
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = null;
            }
        }
    }

    /// <summary>Applies the validation type (or onValidate) to every character, then the character limit.</summary>
    public string Validate(string val)
    {
        if (string.IsNullOrEmpty(val)) return "";
        StringBuilder sb = new StringBuilder(val.Length);
        for (int i = 0; i < val.Length; ++i)
        {
            char c = val[i];
            if (onValidate != null) c = onValidate(sb.ToString(), sb.Length, c);
            else if (validation != Validation.None) c = Validate(sb.ToString(), sb.Length, c);
            if (c != 0) sb.Append(c);
        }
        if (characterLimit > 0 && sb.Length > characterLimit) return sb.ToString(0, characterLimit);
        return sb.ToString();
    }

    protected char Validate(string text, int pos, char ch)
    {
        switch (validation)
        {
            case Validation.Integer:
                if (ch >= '0' && ch <= '9') return ch;
                if (ch == '-' && pos == 0 && !text.Contains("-")) return ch;
                return (char)0;
            case Validation.Float:
                if (ch >= '0' && ch <= '9') return ch;
                if (ch == '-' && pos == 0 && !text.Contains("-")) return ch;
                if (ch == '.' && !text.Contains(".")) return ch;
                return (char)0;
            case Validation.Alphanumeric:
                // Any Unicode letter or digit passes here. NGUI's Alphanumeric validation keeps
                // only the ASCII letters A–Z and a–z and the digits 0–9.
                if (char.IsLetterOrDigit(ch)) return ch;
                return (char)0;
            case Validation.Username:
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '-' || ch == '@' || ch == '.') return char.ToLowerInvariant(ch);
                return (char)0;
            case Validation.Filename:
                if (ch == ':' || ch == '/' || ch == '\\' || ch == '<' || ch == '>' || ch == '|' || ch == '^' || ch == '*' || ch == ';' || ch == '"' || ch == '`' || ch == '\t' || ch == '\n') return (char)0;
                return ch;
            // Validation.Name has no case here, so it falls to default and keeps every character.
            // NGUI's Name validation keeps letters, spaces and apostrophes, and it capitalises the
            // first letter of each word.
            default:
                return ch;
        }
    }

    protected void Init()
    {
        if (mDoInit && label != null)
        {
            mDoInit = false;
            mDefaultText = label.text;
        }
    }

    protected virtual void Start()
    {
        if (mLoadSavedValue && !string.IsNullOrEmpty(savedAs)) LoadValue();
        else Set(mValue.Replace("\\n", "\n"), true);
        UpdateLabel();
    }

    public void LoadValue()
    {
        if (string.IsNullOrEmpty(savedAs)) return;
        string val = mValue.Replace("\\n", "\n");
        mValue = "";
        value = PlayerPrefs.HasKey(savedAs) ? PlayerPrefs.GetString(savedAs) : val;
    }

    public void SaveValue() { SaveToPlayerPrefs(mValue); }

    protected void SaveToPlayerPrefs(string val)
    {
        if (string.IsNullOrEmpty(savedAs)) return;
        if (string.IsNullOrEmpty(val)) PlayerPrefs.DeleteKey(savedAs);
        else PlayerPrefs.SetString(savedAs, val);
    }

    /// <summary>What pressing Return does: runs onSubmit with UIInput.current set.</summary>
    public void Submit()
    {
        if (!NGUITools.GetActive(this)) return;
        if (current == null)
        {
            current = this;
            try
            {
                EventDelegate.Execute(onSubmit);
            }
            finally
            {
                current = null;
            }
        }
        SaveToPlayerPrefs(mValue);
    }

    public void UpdateLabel()
    {
        if (label == null) return;
        if (mDoInit) Init();
        string full = mValue;
        if (string.IsNullOrEmpty(full)) label.text = isSelected ? "" : mDefaultText;
        else if (inputType == InputType.Password) label.text = new string('*', full.Length);
        else label.text = full;
    }

    public void RemoveFocus() { isSelected = false; }

    protected virtual void OnSelect(bool isSelected)
    {
        if (isSelected) selection = this;
        else if (selection == this) selection = null;
        UpdateLabel();
    }
}

/// <summary>Plays a sound on an event. Sound is a placeholder here (NGUITools.PlaySound does nothing).</summary>
public class UIPlaySound : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, Custom, OnEnable, OnDisable }

    public AudioClip audioClip;
    public Trigger trigger = Trigger.OnClick;
    public float volume = 1f;
    public float pitch = 1f;

    /// <summary>
    /// Only the OnClick trigger is handled, so a clip set to any other trigger never plays here.
    /// NGUI's component also plays on hover, press, release, enable and disable.
    /// </summary>
    void OnClick()
    {
        if (trigger == Trigger.OnClick) Play();
    }

    public void Play() { NGUITools.PlaySound(audioClip, volume, pitch); }
}

/// <summary>Clicking the item centres its scroll view on it.</summary>
public class UICenterOnClick : MonoBehaviour
{
    public void OnClick()
    {
        // Only the panel path is followed. NGUI's version first looks for a UICenterOnChild above
        // the item and, when it finds one, lets that component do the centring.
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || panel.clipping == UIDrawCall.Clipping.None) return;
        Transform pt = panel.cachedTransform;
        Vector3 offset = -pt.InverseTransformPoint(transform.position);
        UIScrollView sv = panel.GetComponent<UIScrollView>();
        if (sv != null)
        {
            if (!sv.canMoveHorizontally) offset.x = pt.localPosition.x;
            if (!sv.canMoveVertically) offset.y = pt.localPosition.y;
        }
        offset.z = 0f;
        // SpringPanel would move there over a few frames; here the panel is moved at once.
        Vector3 before = pt.localPosition;
        Vector3 after = new Vector3(offset.x, offset.y, before.z);
        pt.localPosition = after;
        Vector2 co = panel.clipOffset;
        co.x -= after.x - before.x;
        co.y -= after.y - before.y;
        panel.clipOffset = co;
    }
}

/// <summary>Turns a model about its vertical axis as it is dragged (this game's addition to NGUI).</summary>
public class UIDragRotation : MonoBehaviour
{
    public Transform target;
    public float speed = 1f;

    void OnDrag(Vector2 delta) { OnDragObject(delta); }

    public void OnDragObject(Vector2 delta)
    {
        Transform t = target != null ? target : transform;
        t.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * t.localRotation;
    }
}

/// <summary>A drop-down list: holds its items, the chosen value and its font.</summary>
public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    public UIAtlas atlas;
    public UIFont bitmapFont;
    public Font trueTypeFont;
    public int fontSize = 16;
    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (current == null)
            {
                current = this;
                try
                {
                    EventDelegate.Execute(onChange);
                }
                finally
                {
                    current = null;
                }
            }
        }
    }

    public void AddItem(string text) { items.Add(text); itemData.Add(null); }
    public void AddItem(string text, object data) { items.Add(text); itemData.Add(data); }
    public void Clear() { items.Clear(); itemData.Clear(); }
}
