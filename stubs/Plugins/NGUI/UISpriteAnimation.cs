// Stands in for the NGUI plug-in: UISpriteAnimation (steps a sprite through its atlas frames over time)
// and UIFollowTarget (from NGUI's HUD Text add-on: keeps a UI object over a 3D target).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] protected int mFPS = 30;
    [SerializeField] protected string mPrefix = "";
    [SerializeField] protected bool mLoop = true;
    [SerializeField] protected bool mSnap = true;

    protected UISprite mSprite;
    protected float mDelta = 0f;
    protected int mIndex = 0;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int frames { get { return mSpriteNames.Count; } }

    public int framesPerSecond
    {
        get { return mFPS; }
        set { mFPS = value; }
    }

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    public bool loop
    {
        get { return mLoop; }
        set { mLoop = value; }
    }

    public bool isPlaying { get { return mActive; } }

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        if (!mActive) return;
        if (mSpriteNames.Count < 2)
        {
            // Nothing to step through (no atlas frames here): a one-shot animation is over at once.
            if (!mLoop) mActive = false;
            return;
        }
        if (mFPS <= 0 || mSprite == null) return;
        mDelta += Time.unscaledDeltaTime;
        float rate = 1f / mFPS;
        while (mActive && rate < mDelta)
        {
            mDelta = rate > 0f ? mDelta - rate : 0f;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive)
            {
                mSprite.spriteName = mSpriteNames[mIndex];
                if (mSnap) mSprite.MakePixelPerfect();
            }
        }
    }

    /// <summary>The frames: the atlas's sprites whose names start with the prefix, in name order.</summary>
    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
        {
            List<UISpriteData> sprites = mSprite.atlas.spriteList;
            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UISpriteData sprite = sprites[i];
                if (sprite == null || sprite.name == null) continue;
                if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix)) mSpriteNames.Add(sprite.name);
            }
            mSpriteNames.Sort(string.CompareOrdinal);
        }
    }

    public void Play() { mActive = true; }

    public void Pause() { mActive = false; }

    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        if (mSprite != null && mSpriteNames.Count > 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
            if (mSnap) mSprite.MakePixelPerfect();
        }
    }
}

/// <summary>Places the object over a 3D target: the target's screen point seen by the UI camera.</summary>
public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;
    public bool disableIfInvisible = true;

    protected bool mIsVisible = true;

    public bool isVisible { get { return mIsVisible; } }

    /// <summary>Finds the cameras for the target's layer and this object's layer (this game's addition).</summary>
    public void Inital()
    {
        if (target != null)
        {
            if (gameCamera == null) gameCamera = NGUITools.FindCameraForLayer(target.gameObject.layer);
            if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        mIsVisible = true;
        UpdatePosition();
    }

    protected virtual void Start() { Inital(); }

    protected virtual void LateUpdate() { UpdatePosition(); }

    void UpdatePosition()
    {
        if (target == null || gameCamera == null || uiCamera == null) return;
        Vector3 pos = gameCamera.WorldToViewportPoint(target.position);
        // Whether the target is on screen is kept, but nothing is hidden for it (no rendering here).
        mIsVisible = pos.z > 0f && pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f;
        Vector3 world = uiCamera.ViewportToWorldPoint(pos);
        Transform parent = transform.parent;
        Vector3 local = parent != null ? parent.InverseTransformPoint(world) : world;
        local.z = 0f;
        transform.localPosition = local;
    }
}
