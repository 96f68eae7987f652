// Stand-in for Unity's engine (UnityEngine): the Java bridge of Android. There is no Java here: a call on a Java
// object is recorded (AndroidJavaObject.Calls, in order, and printed to the console) and returns a default value.
// A static field of object type (e.g. UnityPlayer.currentActivity) is a Java object named "Class.field", so what the
// game asks of the phone (notifications scheduled and cancelled, by id) can be seen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>One call made to the Java side.</summary>
    public class AndroidJavaCall
    {
        public string Target;      // the Java object (class name, or "Class.field")
        public string Method;
        public object[] Args;

        public override string ToString()
        {
            return Target + "." + Method + "(" + string.Join(", ", (Args ?? new object[0]).Select(a => a == null ? "null" : a.ToString())) + ")";
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made to the Java side, in order.</summary>
        public static readonly List<AndroidJavaCall> Calls = new List<AndroidJavaCall>();

        readonly string m_Name;

        public AndroidJavaObject(string className, params object[] args) { m_Name = className; }

        /// <summary>The Java class name, or "Class.field" for an object got from a static field.</summary>
        public string Name { get { return m_Name; } }

        void Record(string methodName, object[] args)
        {
            var c = new AndroidJavaCall { Target = m_Name, Method = methodName, Args = args ?? new object[0] };
            lock (Calls) Calls.Add(c);
            Debug.Log("[Android] " + c);
        }

        static T Default<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Default<T>(m_Name + "." + methodName + "()"); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Default<T>(m_Name + "." + methodName + "()"); }
        public T Get<T>(string fieldName) { return Default<T>(m_Name + "." + fieldName); }
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) { return Default<T>(m_Name + "." + fieldName); }
        public void SetStatic<T>(string fieldName, T val) { }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
