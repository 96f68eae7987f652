// Stands in for the NGUI plug-in: the widget classes (UIRect, UIWidget, UIBasicSprite, UISprite, UILabel,
// UITexture). They hold their state (text, sprite name, colour, size, depth...) and draw nothing.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The widgets only keep the values set on them; results that depend on layout, such as label sizes
/// and sprite pixel sizes, are simpler than in NGUI, as noted below.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    /// <summary>Resize the BoxCollider on the same object whenever the widget's size changes.</summary>
    public bool autoResizeBoxCollider = false;
    public bool hideIfOffScreen = false;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public int width
    {
        get { return mWidth; }
        set { SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(mWidth, value); }
    }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>The panel the widget belongs to (the nearest UIPanel up the hierarchy).</summary>
    public UIPanel panel { get { return UIPanel.Find(transform); } }

    /// <summary>
    /// Only the widget's own alpha is checked; NGUI's isVisible uses the final alpha, which also
    /// takes in the alpha of parent rects.
    /// </summary>
    public bool isVisible { get { return mColor.a > 0.001f && NGUITools.GetActive(this); } }

    public virtual Texture mainTexture { get { return null; } set { } }
    public virtual Material material { get { return null; } set { } }

    /// <summary>Local-space rectangle (x0, y0, x1, y1) the widget covers, around its pivot.</summary>
    public virtual Vector4 drawingDimensions
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth;
            float y0 = -po.y * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    public void SetDimensions(int w, int h)
    {
        if (mWidth == w && mHeight == h) return;
        mWidth = w < 0 ? 0 : w;
        mHeight = h < 0 ? 0 : h;
        if (autoResizeBoxCollider) ResizeCollider();
    }

    public void ResizeCollider()
    {
        if (NGUITools.GetActive(this)) NGUITools.UpdateWidgetCollider(gameObject);
    }

    public virtual void MakePixelPerfect() { }

    public virtual void MarkAsChanged() { }
}

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public enum AdvancedType { Invisible, Sliced, Tiled }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1f;
    [SerializeField] protected bool mInvert = false;
    [SerializeField] protected Flip mFlip = Flip.Nothing;

    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public FillDirection fillDirection
    {
        get { return mFillDirection; }
        set { mFillDirection = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }

    public bool invert
    {
        get { return mInvert; }
        set { mInvert = value; }
    }

    public Flip flip
    {
        get { return mFlip; }
        set { mFlip = value; }
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";
    [SerializeField] bool mGray = false;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value ?? ""; }
    }

    /// <summary>Whether the sprite is drawn greyed out (this game's addition to NGUI's UISprite).</summary>
    public bool isGray { get { return mGray; } }

    public void SetGray(bool gray) { mGray = gray; }

    public bool isValid { get { return GetAtlasSprite() != null; } }

    public override Material material
    {
        get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
        set { }
    }

    public override Texture mainTexture
    {
        get { Material mat = material; return mat != null ? mat.mainTexture : null; }
        set { }
    }

    public UISpriteData GetAtlasSprite()
    {
        return (mAtlas != null && !string.IsNullOrEmpty(mSpriteName)) ? mAtlas.GetSprite(mSpriteName) : null;
    }

    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        if (mType == Type.Simple || mType == Type.Filled || !sp.hasBorder)
        {
            // NGUI multiplies these by the atlas pixel size and rounds odd results up to even;
            // here the padded sprite size is used as it is.
            int w = sp.width + sp.paddingLeft + sp.paddingRight;
            int h = sp.height + sp.paddingTop + sp.paddingBottom;
            if (w > 0 && h > 0) SetDimensions(w, h);
        }
    }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] Font mTrueTypeFont;
    [SerializeField] UIFont mFont;
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] bool mEncoding = true;
    [SerializeField] int mMaxLineCount = 0;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] bool mApplyGradient = false;
    [SerializeField] Color mGradientTop = Color.white;
    [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
    [SerializeField] int mSpacingX = 0;
    [SerializeField] int mSpacingY = 0;

    public string text
    {
        get { return mText; }
        set
        {
            if (mText == value) return;
            mText = value ?? "";
            if (autoResizeBoxCollider) ResizeCollider();
        }
    }

    /// <summary>The text as NGUI would print it (symbols and colour codes removed when encoding is on).</summary>
    public string processedText { get { return mEncoding ? NGUIText.StripSymbols(mText) : mText; } }

    public UIFont bitmapFont
    {
        get { return mFont; }
        set { mFont = value; if (value != null) mTrueTypeFont = null; }
    }

    public Font trueTypeFont
    {
        get { return mTrueTypeFont != null ? mTrueTypeFont : (mFont != null ? mFont.dynamicFont : null); }
        set { mTrueTypeFont = value; if (value != null) mFont = null; }
    }

    public UnityEngine.Object ambigiousFont
    {
        get { return mFont != null ? (UnityEngine.Object)mFont : mTrueTypeFont; }
        set
        {
            UIFont bf = value as UIFont;
            if (bf != null) bitmapFont = bf;
            else trueTypeFont = value as Font;
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = Mathf.Clamp(value, 0, 256); }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { mAlignment = value; }
    }

    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; }
    }

    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set { mMaxLineCount = value; }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { mOverflow = value; }
    }

    public bool applyGradient
    {
        get { return mApplyGradient; }
        set { mApplyGradient = value; }
    }

    public Color gradientTop
    {
        get { return mGradientTop; }
        set { mGradientTop = value; }
    }

    public Color gradientBottom
    {
        get { return mGradientBottom; }
        set { mGradientBottom = value; }
    }

    public int spacingX
    {
        get { return mSpacingX; }
        set { mSpacingX = value; }
    }

    public int spacingY
    {
        get { return mSpacingY; }
        set { mSpacingY = value; }
    }

    /// <summary>
    /// Returns the widget's own size, not, as in NGUI, the size the text takes once printed.
    /// </summary>
    public Vector2 printedSize { get { return new Vector2(mWidth, mHeight); } }

    static readonly Regex mUrl = new Regex(@"\[url=([^\]]*)\]", RegexOptions.IgnoreCase);

    /// <summary>
    /// The [url=...] link under a point. Nothing is laid out here, so the label's first link is the one
    /// under any point of the label.
    /// </summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (string.IsNullOrEmpty(mText)) return null;
        Match m = mUrl.Match(mText);
        return m.Success ? m.Groups[1].Value : null;
    }

    public string GetUrlAtPosition(Vector2 worldPos) { return GetUrlAtPosition(new Vector3(worldPos.x, worldPos.y, 0f)); }

    public override void MakePixelPerfect() { }

    /// <summary>
    /// Does nothing here; NGUI's version resizes the label to fit its printed text.
    /// </summary>
    public void AssumeNaturalSize() { }

    public override Material material
    {
        get { return mFont != null ? mFont.material : null; }
        set { }
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;

    public override Texture mainTexture
    {
        get
        {
            if (mTexture != null) return mTexture;
            return mMat != null ? mMat.mainTexture : null;
        }
        set { mTexture = value; }
    }

    public override Material material
    {
        get { return mMat; }
        set { mMat = value; }
    }

    public override void MakePixelPerfect()
    {
        Texture tex = mainTexture;
        if (tex != null && tex.width > 0 && tex.height > 0) SetDimensions(tex.width, tex.height);
    }
}
