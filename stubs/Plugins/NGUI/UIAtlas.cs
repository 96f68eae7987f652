// Stands in for the NGUI plug-in: UIAtlas, UISpriteData, UIFont and BMFont as plain holders of their data.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x = 0;
    public int y = 0;
    public int width = 0;
    public int height = 0;

    public int borderLeft = 0;
    public int borderRight = 0;
    public int borderTop = 0;
    public int borderBottom = 0;

    public int paddingLeft = 0;
    public int paddingRight = 0;
    public int paddingTop = 0;
    public int paddingBottom = 0;

    public bool hasBorder { get { return (borderLeft | borderRight | borderTop | borderBottom) != 0; } }
    public bool hasPadding { get { return (paddingLeft | paddingRight | paddingTop | paddingBottom) != 0; } }

    public void SetRect(int x, int y, int width, int height)
    {
        this.x = x; this.y = y; this.width = width; this.height = height;
    }

    public void SetPadding(int left, int bottom, int right, int top)
    {
        paddingLeft = left; paddingBottom = bottom; paddingRight = right; paddingTop = top;
    }

    public void SetBorder(int left, int bottom, int right, int top)
    {
        borderLeft = left; borderBottom = bottom; borderRight = right; borderTop = top;
    }

    public void CopyFrom(UISpriteData sd)
    {
        name = sd.name;
        x = sd.x; y = sd.y; width = sd.width; height = sd.height;
        borderLeft = sd.borderLeft; borderRight = sd.borderRight; borderTop = sd.borderTop; borderBottom = sd.borderBottom;
        paddingLeft = sd.paddingLeft; paddingRight = sd.paddingRight; paddingTop = sd.paddingTop; paddingBottom = sd.paddingBottom;
    }
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
    [SerializeField] float mPixelSize = 1f;
    [SerializeField] UIAtlas mReplacement;

    public Material spriteMaterial
    {
        get { return mReplacement != null ? mReplacement.spriteMaterial : material; }
        set
        {
            if (mReplacement != null) mReplacement.spriteMaterial = value;
            else material = value;
        }
    }

    public List<UISpriteData> spriteList
    {
        get { return mReplacement != null ? mReplacement.spriteList : mSprites; }
        set
        {
            if (mReplacement != null) mReplacement.spriteList = value;
            else mSprites = value ?? new List<UISpriteData>();
        }
    }

    public Texture texture
    {
        get
        {
            if (mReplacement != null) return mReplacement.texture;
            return material != null ? material.mainTexture : null;
        }
    }

    public float pixelSize
    {
        get { return mReplacement != null ? mReplacement.pixelSize : mPixelSize; }
        set
        {
            if (mReplacement != null) mReplacement.pixelSize = value;
            else mPixelSize = Mathf.Clamp(value, 0.25f, 4f);
        }
    }

    /// <summary>Another atlas this one forwards to (a reference atlas, filled in once the real one is loaded).</summary>
    public UIAtlas replacement
    {
        get { return mReplacement; }
        set
        {
            UIAtlas rep = value;
            if (rep == this) rep = null;
            if (mReplacement != rep)
            {
                if (rep != null && rep.replacement == this) rep.replacement = null;
                mReplacement = rep;
                if (rep != null) material = null;
            }
        }
    }

    public UISpriteData GetSprite(string name)
    {
        if (mReplacement != null) return mReplacement.GetSprite(name);
        if (string.IsNullOrEmpty(name) || mSprites == null) return null;
        for (int i = 0; i < mSprites.Count; ++i)
        {
            UISpriteData s = mSprites[i];
            if (s != null && s.name == name) return s;
        }
        return null;
    }

    public BetterList<string> GetListOfSprites()
    {
        if (mReplacement != null) return mReplacement.GetListOfSprites();
        BetterList<string> list = new BetterList<string>();
        for (int i = 0; i < mSprites.Count; ++i)
        {
            UISpriteData s = mSprites[i];
            if (s != null && !string.IsNullOrEmpty(s.name)) list.Add(s.name);
        }
        return list;
    }

    public BetterList<string> GetListOfSprites(string match)
    {
        if (mReplacement != null) return mReplacement.GetListOfSprites(match);
        if (string.IsNullOrEmpty(match)) return GetListOfSprites();
        BetterList<string> list = new BetterList<string>();
        // The whole lower-cased text is matched as one substring. NGUI's version first returns
        // only a sprite whose name equals the text, ignoring case. Failing that, it splits the
        // text at spaces and keeps the names that hold every word.
        string lower = match.ToLower();
        for (int i = 0; i < mSprites.Count; ++i)
        {
            UISpriteData s = mSprites[i];
            if (s != null && !string.IsNullOrEmpty(s.name) && s.name.ToLower().Contains(lower)) list.Add(s.name);
        }
        return list;
    }

    /// <summary>
    /// This does nothing. NGUI's UIAtlas.MarkAsChanged refreshes the sprites and labels that draw
    /// from this atlas, or from an atlas that forwards to it.
    /// </summary>
    public void MarkAsChanged() { }
}

/// <summary>The glyph data of a bitmap font (only the header values are kept here).</summary>
[Serializable]
public class BMFont
{
    [SerializeField] int mSize = 16;
    [SerializeField] int mBase = 0;
    [SerializeField] int mWidth = 0;
    [SerializeField] int mHeight = 0;
    [SerializeField] string mSpriteName;

    /// <summary>
    /// Here the font is valid when both texture sizes are positive. NGUI's BMFont is valid only
    /// when it holds glyphs, which this stub does not store.
    /// </summary>
    public bool isValid { get { return mWidth > 0 && mHeight > 0; } }
    public int charSize { get { return mSize; } set { mSize = value; } }
    public int baseOffset { get { return mBase; } set { mBase = value; } }
    public int texWidth { get { return mWidth; } set { mWidth = value; } }
    public int texHeight { get { return mHeight; } set { mHeight = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UIFont : MonoBehaviour
{
    [SerializeField] Material mMat;
    [SerializeField] BMFont mFont = new BMFont();
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] UIFont mReplacement;
    [SerializeField] Font mDynamicFont;
    [SerializeField] int mDynamicFontSize = 16;

    public BMFont bmFont
    {
        get { return mReplacement != null ? mReplacement.bmFont : mFont; }
        set
        {
            if (mReplacement != null) mReplacement.bmFont = value;
            else mFont = value;
        }
    }

    public UIAtlas atlas
    {
        get { return mReplacement != null ? mReplacement.atlas : mAtlas; }
        set
        {
            if (mReplacement != null) mReplacement.atlas = value;
            else mAtlas = value;
        }
    }

    public Material material
    {
        get
        {
            if (mReplacement != null) return mReplacement.material;
            if (mAtlas != null) return mAtlas.spriteMaterial;
            return mMat;
        }
        set
        {
            if (mReplacement != null) mReplacement.material = value;
            else if (mAtlas == null) mMat = value;
        }
    }

    public Texture texture
    {
        get { Material mat = material; return mat != null ? mat.mainTexture : null; }
    }

    public UIFont replacement
    {
        get { return mReplacement; }
        set
        {
            UIFont rep = value;
            if (rep == this) rep = null;
            if (mReplacement != rep)
            {
                if (rep != null && rep.replacement == this) rep.replacement = null;
                mReplacement = rep;
                if (rep != null)
                {
                    mMat = null;
                    mFont = null;
                    mDynamicFont = null;
                }
            }
        }
    }

    public bool isDynamic { get { return mReplacement != null ? mReplacement.isDynamic : mDynamicFont != null; } }

    public Font dynamicFont
    {
        get { return mReplacement != null ? mReplacement.dynamicFont : mDynamicFont; }
        set
        {
            if (mReplacement != null) mReplacement.dynamicFont = value;
            else mDynamicFont = value;
        }
    }

    public int defaultSize
    {
        get
        {
            if (mReplacement != null) return mReplacement.defaultSize;
            if (isDynamic || mFont == null) return mDynamicFontSize;
            return mFont.charSize;
        }
        set
        {
            if (mReplacement != null) mReplacement.defaultSize = value;
            else mDynamicFontSize = value;
        }
    }

    public bool isValid { get { return mDynamicFont != null || (mFont != null && mFont.isValid); } }

    /// <summary>
    /// This does nothing. NGUI's UIFont.MarkAsChanged refreshes every label that uses this font, or
    /// a font that forwards to it.
    /// </summary>
    public void MarkAsChanged() { }
}
