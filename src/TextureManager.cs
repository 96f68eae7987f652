/*
 * Loads a UITexture's image from the LanguageUI folder under Resources and keeps a
 * per-texture-name reference count in the static TextureDic, which every instance shares, so an
 * asset is unloaded only when its last user releases it. OnEnable and LoadTextureNow both release
 * the current texture before loading a new one, and OnDisable releases it too. Each increment in
 * TextureCount is therefore matched by one decrement in UnloadTexture.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureManager : MonoBehaviour
{
    public string TextureName;

    [HideInInspector]
    public UITexture currentTex;

    [HideInInspector]
    public UISprite CurrentSprite;

    public bool isNeedPixelPerfect = true;

    /// <summary>
    /// Counts are keyed by the loaded texture's own name, not by the load path. Example: two
    /// enabled instances showing the same texture give a count of 2; disabling one leaves 1, and
    /// disabling the second reaches 0 and unloads the asset.
    /// </summary>
    public static Dictionary<string, int> TextureDic = new Dictionary<string, int>();

    void OnEnable()
    {
        GetTexture();
        if (currentTex == null)
        {
            return;
        }
        if (TextureName != string.Empty)
        {
            LoadTextureNow(string.Empty);
        }
    }

    public void LoadTextureNow(string LoadName = "")
    {
        if (currentTex == null)
        {
            GetTexture();
        }
        UnloadTexture();
        // Releasing first means reloading the same texture nets out: the count drops by one here,
        // then TextureCount adds it back.
        LoadTexture(LoadName);
    }

    void LoadTexture(string LoadName)
    {
        if (LoadName == string.Empty)
        {
            // Strips full-width colons from both ends of the name; if the result is empty, nothing
            // is loaded and the texture stays null after UnloadTexture.
            TextureName = TextureName.Trim('：');
            if (TextureName != string.Empty)
            {
                currentTex.mainTexture = Resources.Load<Texture2D>("LanguageUI/" + TextureName);
            }
        }
        else
        {
            LoadName = LoadName.Trim('：');
            currentTex.mainTexture = Resources.Load<Texture2D>("LanguageUI/" + LoadName);
        }
        // Resources.Load gives null for a missing path, and in that case TextureCount records no
        // count.
        TextureCount();
    }

    void LoadTextureFromAssetbundles(string LoadName)
    {
    }

    void TextureCount()
    {
        if (isNeedPixelPerfect)
        {
            currentTex.MakePixelPerfect();
        }
        if (currentTex.mainTexture != null)
        {
            string texName = currentTex.mainTexture.name;
            if (TextureDic.ContainsKey(texName))
            {
                TextureDic[texName] = TextureDic[texName] + 1;
            }
            else
            {
                TextureDic.Add(texName, 1);
            }
        }
    }

    void OnDisable()
    {
        UnloadTexture();
    }

    void UnloadTexture()
    {
        if (currentTex != null && currentTex.mainTexture != null && TextureDic.ContainsKey(currentTex.mainTexture.name))
        {
            string texName = currentTex.mainTexture.name;
            TextureDic[texName] = TextureDic[texName] - 1;
            // Clamped at zero so an extra release cannot push the count negative; the asset is
            // unloaded while still assigned, before the block below clears the reference.
            if (TextureDic[texName] <= 0)
            {
                TextureDic[texName] = 0;
                UnLoadMainTexture();
            }
        }
        if (currentTex != null)
        {
            currentTex.mainTexture = null;
        }
    }

    void UnLoadMainTexture()
    {
        Resources.UnloadAsset(currentTex.mainTexture);
    }

    public void GetTexture()
    {
        if (currentTex == null)
        {
            currentTex = gameObject.GetComponent<UITexture>();
        }
    }
}
