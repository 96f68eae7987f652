// Stands in for the NGUI plug-in: the NGUITools, NGUIMath and NGUIText helpers, working on the engine's
// object hierarchy (no rendering, no sound).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUITools
{
    /// <summary>Sound is not played here: a placeholder that returns no source.</summary>
    public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }
    public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }
    /// <summary>
    /// Volume and pitch are ignored as well as the clip. NGUI's PlaySound plays the clip through an
    /// AudioSource on the scene's audio listener and returns that source.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) { return null; }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

    /// <summary>
    /// NGUI's SetActive: activating an object whose children are all inactive activates them too
    /// (compatibility mode), deactivating just deactivates the object.
    /// </summary>
    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go == null) return;
        if (state) Activate(go.transform, compatibilityMode);
        else go.SetActive(false);
    }

    static void Activate(Transform t, bool compatibilityMode)
    {
        t.gameObject.SetActive(true);
        if (!compatibilityMode) return;
        int count = t.childCount;
        for (int i = 0; i < count; ++i)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < count; ++i) Activate(t.GetChild(i), true);
    }

    public static void SetActiveChildren(GameObject go, bool state)
    {
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i) t.GetChild(i).gameObject.SetActive(state);
    }

    /// <summary>Sets the layer of the object and of everything under it.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; ++i) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>Sets the layer of everything under the transform (not the transform itself).</summary>
    public static void SetChildLayer(Transform t, int layer)
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    /// <summary>A new empty child object under the parent.</summary>
    public static GameObject AddChild(GameObject parent) { return AddChild(parent, true); }

    public static GameObject AddChild(GameObject parent, bool undo)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A copy of the prefab placed under the parent at its origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        // The name is the full type name as it stands, for example "UISprite". NGUI's AddChild<T>
        // names the object through GetTypeName, which drops a leading "UI" or "UnityEngine."
        // prefix, giving "Sprite".
        go.name = typeof(T).ToString();
        return go.AddComponent<T>();
    }

    /// <summary>A new child object holding a widget of the given type, drawn above the others.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget { return AddWidget<T>(go, CalculateNextDepth(go)); }

    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        T widget = AddChild<T>(go);
        widget.width = 100;
        widget.height = 100;
        widget.depth = depth;
        return widget;
    }

    public static int CalculateNextDepth(GameObject go)
    {
        if (go == null) return 0;
        int depth = -1;
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; ++i) depth = Mathf.Max(depth, widgets[i].depth);
        return depth + 1;
    }

    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        return comp;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        return FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>The camera that draws the given layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        for (int i = 0; i < UICamera.list.size; ++i)
        {
            UICamera uic = UICamera.list[i];
            Camera c = uic != null ? uic.cachedCamera : null;
            if (c != null && (c.cullingMask & layerMask) != 0) return c;
        }
        Camera cam = Camera.main;
        if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        Camera[] cameras = Camera.allCameras;
        for (int i = 0; i < cameras.Length; ++i)
        {
            cam = cameras[i];
            if (cam != null && cam.enabled && (cam.cullingMask & layerMask) != 0) return cam;
        }
        return null;
    }

    public static BoxCollider AddWidgetCollider(GameObject go) { return AddWidgetCollider(go, false); }

    public static BoxCollider AddWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return null;
        Collider col = go.GetComponent<Collider>();
        BoxCollider box = col as BoxCollider;
        if (box == null)
        {
            if (col != null) Object.Destroy(col);
            box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            UIWidget widget = go.GetComponent<UIWidget>();
            if (widget != null) widget.autoResizeBoxCollider = true;
        }
        UpdateWidgetCollider(box, considerInactive);
        return box;
    }

    public static void UpdateWidgetCollider(GameObject go) { UpdateWidgetCollider(go, false); }

    public static void UpdateWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null) UpdateWidgetCollider(box, considerInactive);
    }

    /// <summary>Fits the box collider around the widget on its object (or the widgets under it).</summary>
    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null) return;
        GameObject go = box.gameObject;
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector4 dr = w.drawingDimensions;
            box.center = new Vector3((dr.x + dr.z) * 0.5f, (dr.y + dr.w) * 0.5f, 0f);
            box.size = new Vector3(dr.z - dr.x, dr.w - dr.y, 0f);
        }
        else
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform, considerInactive);
            box.center = b.center;
            box.size = new Vector3(b.size.x, b.size.y, 0f);
        }
    }

    /// <summary>Destroys every child of the transform (detaching them first, as NGUI does).</summary>
    public static void DestroyChildren(this Transform t)
    {
        while (t.childCount != 0)
        {
            Transform child = t.GetChild(0);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        // This destroys the object at once in every case. NGUI's DestroyImmediate does so only in
        // the editor; in a built player it falls back to the deferred Object.Destroy.
        if (obj != null) Object.DestroyImmediate(obj);
    }

    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null) return "";
        string path = obj.name;
        Transform t = obj.transform.parent;
        while (t != null)
        {
            path = t.name + "\\" + path;
            t = t.parent;
        }
        return path;
    }

    public static string GetFuncName(object obj, string method)
    {
        if (obj == null) return "<null>";
        string type = obj.GetType().ToString();
        int period = type.LastIndexOf('.');
        if (period > 0) type = type.Substring(period + 1);
        return string.IsNullOrEmpty(method) ? type : type + "/" + method;
    }

    /// <summary>
    /// This does nothing. NGUI's version tells every widget under the object that its parent may
    /// have changed, so each one finds its panel again.
    /// </summary>
    public static void MarkParentAsChanged(GameObject go) { }

    /// <summary>
    /// This does nothing. NGUI's BringForward raises the depth of the object's widgets or panels so
    /// they draw above the rest.
    /// </summary>
    public static void BringForward(GameObject go) { }

    /// <summary>
    /// This does nothing. NGUI's PushBack lowers that depth so the object draws behind the rest.
    /// </summary>
    public static void PushBack(GameObject go) { }
}

public static class NGUIMath
{
    /// <summary>Where the pivot sits inside a rectangle: (0,0) bottom-left .. (1,1) top-right.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        else v.x = 0f;

        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        else v.y = 0f;
        return v;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        return CalculateRelativeWidgetBounds(trans, trans, considerInactive);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        return CalculateRelativeWidgetBounds(relativeTo, content, false);
    }

    /// <summary>
    /// The box around every widget under 'content', in the local space of 'relativeTo'. Widgets are
    /// placed by their transforms (local positions and scales up to 'relativeTo').
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!considerInactive && !w.enabled) continue;
            Vector4 dr = w.drawingDimensions;
            Vector3 a = ToRelative(relativeTo, w.transform, new Vector3(dr.x, dr.y, 0f));
            Vector3 b = ToRelative(relativeTo, w.transform, new Vector3(dr.z, dr.w, 0f));
            Vector3 lo = Vector3.Min(a, b), hi = Vector3.Max(a, b);
            if (!any) { min = lo; max = hi; any = true; }
            else { min = Vector3.Min(min, lo); max = Vector3.Max(max, hi); }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        return new Bounds((min + max) * 0.5f, max - min);
    }

    // Maps a point in 'node' local space to 'relativeTo' local space by walking up the hierarchy.
    static Vector3 ToRelative(Transform relativeTo, Transform node, Vector3 p)
    {
        Transform t = node;
        while (t != null && t != relativeTo)
        {
            Vector3 s = t.localScale;
            p = t.localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + t.localPosition;
            t = t.parent;
        }
        if (t == relativeTo) return p;
        // 'node' is not under 'relativeTo': go through world space.
        return relativeTo.InverseTransformPoint(node.TransformPoint(p));
    }
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
    public enum SymbolStyle { None, Normal, Colored }

    /// <summary>Removes NGUI's markup: [RRGGBB], [RRGGBBAA], [-], [b], [i], [u], [s], [c], [sub], [sup], [url=...] and their closers.</summary>
    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        StringBuilder sb = null;
        int i = 0;
        while (i < text.Length)
        {
            char c = text[i];
            int len;
            if (c == '[' && (len = SymbolLength(text, i)) > 0)
            {
                if (sb == null) sb = new StringBuilder(text, 0, i, text.Length);
                i += len;
                continue;
            }
            if (sb != null) sb.Append(c);
            ++i;
        }
        return sb != null ? sb.ToString() : text;
    }

    /// <summary>The length of the markup symbol starting at 'index', or 0 if there is none.</summary>
    public static int SymbolLength(string text, int index)
    {
        int length = text.Length;
        if (index + 3 > length || text[index] != '[') return 0;
        if (text[index + 2] == ']')
        {
            char ch = text[index + 1];
            if (ch == '-' || ch == 'b' || ch == 'i' || ch == 'u' || ch == 's' || ch == 'c') return 3;
            return 0;
        }
        if (index + 4 <= length && text[index + 1] == '/' && text[index + 3] == ']')
        {
            char ch = text[index + 2];
            if (ch == 'b' || ch == 'i' || ch == 'u' || ch == 's' || ch == 'c') return 4;
        }
        if (index + 5 <= length)
        {
            string s = text.Substring(index, 5);
            if (s == "[sub]" || s == "[sup]") return 5;
        }
        if (index + 6 <= length)
        {
            string s = text.Substring(index, 6);
            if (s == "[/sub]" || s == "[/sup]" || s == "[/url]") return 6;
        }
        if (index + 5 <= length && text.Substring(index + 1, 4) == "url=")
        {
            int closing = text.IndexOf(']', index + 5);
            if (closing != -1) return closing - index + 1;
            return 0;
        }
        if (index + 8 <= length && text[index + 7] == ']' && IsHex(text, index + 1, 6)) return 8;
        if (index + 10 <= length && text[index + 9] == ']' && IsHex(text, index + 1, 8)) return 10;
        return 0;
    }

    static bool IsHex(string text, int start, int count)
    {
        for (int i = start; i < start + count; ++i)
        {
            char ch = text[i];
            bool hex = (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
            if (!hex) return false;
        }
        return true;
    }

    public static string EncodeColor(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f);
        int g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f);
        int b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }
}
