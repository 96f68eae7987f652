// Stands in for the NGUI plug-in (Tasharen Entertainment): EventDelegate, the serializable callback
// NGUI widgets keep in their onClick / onChange / onSubmit / onFinished lists.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    /// <summary>A method argument: either a constant value, or a field/property read from an object.</summary>
    [Serializable]
    public class Parameter
    {
        public UnityEngine.Object obj;
        public string field;
        [NonSerialized] public object mValue;
        [NonSerialized] public Type expectedType = typeof(void);

        public Parameter() { }
        public Parameter(UnityEngine.Object obj, string field) { this.obj = obj; this.field = field; }
        public Parameter(object val) { mValue = val; }

        public object value
        {
            get
            {
                if (mValue != null) return mValue;
                if (obj == null) return null;
                if (string.IsNullOrEmpty(field)) return obj;
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                Type t = obj.GetType();
                FieldInfo fi = t.GetField(field, flags);
                if (fi != null) return fi.GetValue(obj);
                PropertyInfo pi = t.GetProperty(field, flags);
                if (pi != null) return pi.GetValue(obj, null);
                return null;
            }
            set { mValue = value; }
        }

        public Type type
        {
            get
            {
                if (mValue != null) return mValue.GetType();
                if (obj == null) return typeof(void);
                return obj.GetType();
            }
        }
    }

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;

    /// <summary>Remove the delegate from its list after it has run once.</summary>
    public bool oneShot = false;

    [NonSerialized] Callback mCachedCallback;
    [NonSerialized] bool mRawDelegate = false;
    [NonSerialized] MethodInfo mMethod;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target
    {
        get { return mTarget; }
        set { mTarget = value; mCachedCallback = null; mRawDelegate = false; mMethod = null; mParameters = null; }
    }

    public string methodName
    {
        get { return mMethodName; }
        set { mMethodName = value; mCachedCallback = null; mRawDelegate = false; mMethod = null; mParameters = null; }
    }

    public Parameter[] parameters
    {
        get
        {
            if (mParameters == null && !mRawDelegate) Cache();
            return mParameters;
        }
    }

    public bool isValid
    {
        get
        {
            return (mRawDelegate && mCachedCallback != null) ||
                   (mTarget != null && !string.IsNullOrEmpty(mMethodName));
        }
    }

    public bool isEnabled
    {
        get
        {
            if (mRawDelegate && mCachedCallback != null) return true;
            if (mTarget == null) return false;
            return mTarget.enabled;
        }
    }

    void Set(Callback call)
    {
        Clear();
        if (call != null)
        {
            mRawDelegate = true;
            mCachedCallback = call;
            MonoBehaviour mb = call.Target as MonoBehaviour;
            if (mb != null)
            {
                // Keep the target/method names visible, as NGUI does for MonoBehaviour methods.
                mTarget = mb;
                mMethodName = call.Method.Name;
            }
        }
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        Clear();
        mTarget = target;
        mMethodName = methodName;
    }

    public void Clear()
    {
        mTarget = null;
        mMethodName = null;
        mRawDelegate = false;
        mCachedCallback = null;
        mParameters = null;
        mMethod = null;
    }

    static MethodInfo FindMethod(Type type, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null; t = t.BaseType)
        {
            foreach (MethodInfo mi in t.GetMethods(flags))
                if (mi.Name == name && !mi.IsGenericMethodDefinition) return mi;
        }
        return null;
    }

    void Cache()
    {
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return;
        mMethod = FindMethod(mTarget.GetType(), mMethodName);
        if (mMethod == null)
        {
            // A layout may name the target by its object only: then the method is looked for on the
            // object's other scripts, and the one that has it becomes the target.
            MonoBehaviour[] scripts = mTarget.GetComponents<MonoBehaviour>();
            for (int i = 0; i < scripts.Length && mMethod == null; ++i)
            {
                if (scripts[i] == null || scripts[i] == mTarget) continue;
                MethodInfo mi = FindMethod(scripts[i].GetType(), mMethodName);
                if (mi != null) { mMethod = mi; mTarget = scripts[i]; }
            }
        }
        if (mMethod == null) return;
        ParameterInfo[] info = mMethod.GetParameters();
        if (mParameters == null || mParameters.Length != info.Length)
        {
            Parameter[] old = mParameters;
            mParameters = new Parameter[info.Length];
            for (int i = 0; i < info.Length; ++i)
                mParameters[i] = (old != null && i < old.Length && old[i] != null) ? old[i] : new Parameter();
        }
        for (int i = 0; i < info.Length; ++i) mParameters[i].expectedType = info[i].ParameterType;
    }

    /// <summary>Run the delegate. Returns whether something was called.</summary>
    public bool Execute()
    {
        if (mRawDelegate && mCachedCallback != null)
        {
            mCachedCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        if (mMethod == null) Cache();
        if (mMethod == null)
        {
            Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
            return false;
        }
        object[] args = null;
        ParameterInfo[] info = mMethod.GetParameters();
        if (info.Length > 0)
        {
            args = new object[info.Length];
            for (int i = 0; i < info.Length; ++i)
            {
                object v = (mParameters != null && i < mParameters.Length && mParameters[i] != null) ? mParameters[i].value : null;
                if (v == null && info[i].ParameterType.IsValueType) v = Activator.CreateInstance(info[i].ParameterType);
                args[i] = v;
            }
        }
        try
        {
            mMethod.Invoke(mTarget, args);
        }
        catch (TargetInvocationException ex)
        {
            // 保留处理函数里原来的调用栈
            ExceptionDispatchInfo.Capture(ex.InnerException ?? ex).Throw();
        }
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        if (obj is Callback)
        {
            Callback callback = obj as Callback;
            if (mRawDelegate && mCachedCallback != null) return mCachedCallback.Equals(callback);
            MonoBehaviour mb = callback.Target as MonoBehaviour;
            return mTarget != null && mTarget == mb && mMethodName == callback.Method.Name;
        }
        if (obj is EventDelegate)
        {
            EventDelegate del = obj as EventDelegate;
            if (mRawDelegate || del.mRawDelegate)
                return mRawDelegate == del.mRawDelegate && mCachedCallback != null && mCachedCallback.Equals(del.mCachedCallback);
            return mTarget == del.mTarget && string.Equals(mMethodName, del.mMethodName);
        }
        return false;
    }

    public override int GetHashCode() { return 0; }

    public override string ToString()
    {
        if (mTarget != null)
        {
            string typeName = mTarget.GetType().ToString();
            int period = typeName.LastIndexOf('.');
            if (period > 0) typeName = typeName.Substring(period + 1);
            return string.IsNullOrEmpty(mMethodName) ? typeName + "/[delegate]" : typeName + "/" + mMethodName;
        }
        return mRawDelegate ? "[delegate]" : null;
    }

    /// <summary>Run every delegate in the list (one-shot ones are removed afterwards).</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                try
                {
                    del.Execute();
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString());
                }
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.isValid) return true;
        }
        return false;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return null;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback)) return del;
        }
        EventDelegate ed = new EventDelegate(callback);
        ed.oneShot = oneShot;
        list.Add(ed);
        return ed;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (ev.mRawDelegate || ev.target == null || string.IsNullOrEmpty(ev.methodName))
        {
            Add(list, ev.mCachedCallback, oneShot);
            return;
        }
        if (list == null)
        {
            Debug.LogWarning("Attempting to add a callback to a list that's null");
            return;
        }
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(ev)) return;
        }
        EventDelegate copy = new EventDelegate(ev.target, ev.methodName);
        copy.oneShot = oneShot;
        if (ev.mParameters != null && ev.mParameters.Length > 0)
        {
            copy.mParameters = new Parameter[ev.mParameters.Length];
            for (int i = 0; i < ev.mParameters.Length; ++i) copy.mParameters[i] = ev.mParameters[i];
        }
        list.Add(copy);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.Equals(ev))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
