// Stand-in for the LitJson plug-in: JsonData, the parsed JSON value (object / array / string / int / long / double /
// bool), written from its callers (UpdateManager, LoginPanel: ToObject, Count, [int], [string], (string) casts) with
// LitJson's behaviour: a missing key throws KeyNotFoundException, a cast to the wrong kind throws InvalidCastException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;

namespace LitJson
{
    public enum JsonType
    {
        None,
        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }

    public class JsonException : ApplicationException
    {
        public JsonException() { }
        public JsonException(string message) : base(message) { }
        public JsonException(string message, Exception inner) : base(message, inner) { }
    }

    public class JsonData : IList, IOrderedDictionary, IEquatable<JsonData>
    {
        private JsonType type;
        private bool inst_boolean;
        private double inst_double;
        private int inst_int;
        private long inst_long;
        private string inst_string;
        // objects keep their members in document order; [int] on an object gives the n-th member
        private List<KeyValuePair<string, JsonData>> object_list;
        private Dictionary<string, JsonData> inst_object;
        private List<JsonData> inst_array;

        #region constructors

        public JsonData() { }
        public JsonData(bool boolean) { type = JsonType.Boolean; inst_boolean = boolean; }
        public JsonData(double number) { type = JsonType.Double; inst_double = number; }
        public JsonData(int number) { type = JsonType.Int; inst_int = number; }
        public JsonData(long number) { type = JsonType.Long; inst_long = number; }
        public JsonData(string str) { type = JsonType.String; inst_string = str; }

        public JsonData(object obj)
        {
            if (obj is bool) { type = JsonType.Boolean; inst_boolean = (bool)obj; return; }
            if (obj is double) { type = JsonType.Double; inst_double = (double)obj; return; }
            if (obj is float) { type = JsonType.Double; inst_double = (float)obj; return; }
            if (obj is int) { type = JsonType.Int; inst_int = (int)obj; return; }
            if (obj is long) { type = JsonType.Long; inst_long = (long)obj; return; }
            if (obj is string) { type = JsonType.String; inst_string = (string)obj; return; }
            throw new ArgumentException("Unable to wrap the given object with JsonData");
        }

        #endregion

        #region kind

        public bool IsArray { get { return type == JsonType.Array; } }
        public bool IsBoolean { get { return type == JsonType.Boolean; } }
        public bool IsDouble { get { return type == JsonType.Double; } }
        public bool IsInt { get { return type == JsonType.Int; } }
        public bool IsLong { get { return type == JsonType.Long; } }
        public bool IsObject { get { return type == JsonType.Object; } }
        public bool IsString { get { return type == JsonType.String; } }

        public JsonType GetJsonType() { return type; }

        public void SetJsonType(JsonType t)
        {
            if (type == t) return;
            switch (t)
            {
                case JsonType.Object: EnsureObjectStorage(); break;
                case JsonType.Array: inst_array = new List<JsonData>(); break;
                case JsonType.String: inst_string = default(string); break;
                case JsonType.Int: inst_int = 0; break;
                case JsonType.Long: inst_long = 0; break;
                case JsonType.Double: inst_double = 0; break;
                case JsonType.Boolean: inst_boolean = false; break;
            }
            type = t;
        }

        #endregion

        #region collection members

        public int Count { get { return EnsureCollection(); } }

        public ICollection<string> Keys
        {
            get
            {
                EnsureDictionary();
                List<string> keys = new List<string>(object_list.Count);
                foreach (KeyValuePair<string, JsonData> kv in object_list) keys.Add(kv.Key);
                return keys;
            }
        }

        public ICollection<JsonData> Values
        {
            get
            {
                EnsureDictionary();
                List<JsonData> values = new List<JsonData>(object_list.Count);
                foreach (KeyValuePair<string, JsonData> kv in object_list) values.Add(kv.Value);
                return values;
            }
        }

        public bool ContainsKey(string key)
        {
            EnsureDictionary();
            return key != null && inst_object.ContainsKey(key);
        }

        /// <summary>Member by name of an object; a missing one throws KeyNotFoundException (as LitJson).</summary>
        public JsonData this[string prop_name]
        {
            get
            {
                EnsureDictionary();
                return inst_object[prop_name];
            }
            set
            {
                EnsureDictionary();
                SetMember(prop_name, value);
            }
        }

        /// <summary>Element of an array, or the n-th member of an object.</summary>
        public JsonData this[int index]
        {
            get
            {
                EnsureCollection();
                if (type == JsonType.Array) return inst_array[index];
                return object_list[index].Value;
            }
            set
            {
                EnsureCollection();
                if (type == JsonType.Array) inst_array[index] = value;
                else
                {
                    string key = object_list[index].Key;
                    object_list[index] = new KeyValuePair<string, JsonData>(key, value);
                    inst_object[key] = value;
                }
            }
        }

        public int Add(object value)
        {
            JsonData data = ToJsonData(value);
            EnsureList();
            inst_array.Add(data);
            return inst_array.Count - 1;
        }

        public bool Remove(object obj)
        {
            EnsureCollection();
            if (type == JsonType.Object)
            {
                string key = obj as string;
                if (key == null || !inst_object.ContainsKey(key)) return false;
                RemoveMember(key);
                return true;
            }
            return inst_array.Remove(ToJsonData(obj));
        }

        public void Clear()
        {
            if (type == JsonType.Object) { inst_object.Clear(); object_list.Clear(); return; }
            if (type == JsonType.Array) { inst_array.Clear(); }
        }

        #endregion

        #region conversions (LitJson's: implicit from a value, explicit to one)

        public static implicit operator JsonData(bool data) { return new JsonData(data); }
        public static implicit operator JsonData(double data) { return new JsonData(data); }
        public static implicit operator JsonData(int data) { return new JsonData(data); }
        public static implicit operator JsonData(long data) { return new JsonData(data); }
        public static implicit operator JsonData(string data) { return new JsonData(data); }

        public static explicit operator bool(JsonData data)
        {
            if (data == null || data.type != JsonType.Boolean)
                throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
            return data.inst_boolean;
        }

        public static explicit operator double(JsonData data)
        {
            if (data != null)
            {
                if (data.type == JsonType.Double) return data.inst_double;
                if (data.type == JsonType.Int) return data.inst_int;
                if (data.type == JsonType.Long) return data.inst_long;
            }
            throw new InvalidCastException("Instance of JsonData doesn't hold a double");
        }

        public static explicit operator float(JsonData data) { return (float)(double)data; }

        public static explicit operator int(JsonData data)
        {
            if (data != null)
            {
                if (data.type == JsonType.Int) return data.inst_int;
                if (data.type == JsonType.Long) return (int)data.inst_long;
                if (data.type == JsonType.Double) return (int)data.inst_double;
            }
            throw new InvalidCastException("Instance of JsonData doesn't hold an int");
        }

        public static explicit operator long(JsonData data)
        {
            if (data != null)
            {
                if (data.type == JsonType.Long) return data.inst_long;
                if (data.type == JsonType.Int) return data.inst_int;
                if (data.type == JsonType.Double) return (long)data.inst_double;
            }
            throw new InvalidCastException("Instance of JsonData doesn't hold a long");
        }

        /// <summary>The string of a string value; a JSON null (a null JsonData) gives null.</summary>
        public static explicit operator string(JsonData data)
        {
            if (data == null) return null;
            if (data.type != JsonType.String)
                throw new InvalidCastException("Instance of JsonData doesn't hold a string");
            return data.inst_string;
        }

        #endregion

        #region output

        public string ToJson()
        {
            return JsonMapper.ToJson(this);
        }

        public override string ToString()
        {
            switch (type)
            {
                case JsonType.Array: return "JsonData array";
                case JsonType.Boolean: return inst_boolean.ToString();
                // A double is written with the invariant culture here, so there is always a dot
                // before the decimals. LitJson's ToString uses the current culture, so under a
                // culture with a decimal comma the two give different text, for example "1.5" here
                // and "1,5" there.
                case JsonType.Double: return inst_double.ToString(CultureInfo.InvariantCulture);
                case JsonType.Int: return inst_int.ToString(CultureInfo.InvariantCulture);
                case JsonType.Long: return inst_long.ToString(CultureInfo.InvariantCulture);
                case JsonType.Object: return "JsonData object";
                case JsonType.String: return inst_string;
            }
            return "Uninitialized JsonData";
        }

        internal object ScalarValue
        {
            get
            {
                switch (type)
                {
                    case JsonType.Boolean: return inst_boolean;
                    case JsonType.Double: return inst_double;
                    case JsonType.Int: return inst_int;
                    case JsonType.Long: return inst_long;
                    case JsonType.String: return inst_string;
                }
                return null;
            }
        }

        internal IList<KeyValuePair<string, JsonData>> Members { get { EnsureDictionary(); return object_list; } }

        internal IList<JsonData> Elements { get { EnsureList(); return inst_array; } }

        #endregion

        public bool Equals(JsonData x)
        {
            if (x == null) return false;
            if (x.type != type) return false;
            switch (type)
            {
                case JsonType.None: return true;
                case JsonType.Object: return ReferenceEquals(inst_object, x.inst_object);
                case JsonType.Array: return ReferenceEquals(inst_array, x.inst_array);
                case JsonType.String: return inst_string == x.inst_string;
                case JsonType.Int: return inst_int == x.inst_int;
                case JsonType.Long: return inst_long == x.inst_long;
                case JsonType.Double: return inst_double == x.inst_double;
                case JsonType.Boolean: return inst_boolean == x.inst_boolean;
            }
            return false;
        }

        #region storage helpers

        private void EnsureObjectStorage()
        {
            inst_object = new Dictionary<string, JsonData>();
            object_list = new List<KeyValuePair<string, JsonData>>();
        }

        private int EnsureCollection()
        {
            if (type == JsonType.Array) return inst_array.Count;
            if (type == JsonType.Object) return inst_object.Count;
            throw new InvalidOperationException("Instance of JsonData is not a collection");
        }

        private void EnsureDictionary()
        {
            if (type == JsonType.Object) return;
            if (type != JsonType.None)
                throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            type = JsonType.Object;
            EnsureObjectStorage();
        }

        private void EnsureList()
        {
            if (type == JsonType.Array) return;
            if (type != JsonType.None)
                throw new InvalidOperationException("Instance of JsonData is not a list");
            type = JsonType.Array;
            inst_array = new List<JsonData>();
        }

        private void SetMember(string key, JsonData value)
        {
            if (inst_object.ContainsKey(key))
            {
                for (int i = 0; i < object_list.Count; i++)
                    if (object_list[i].Key == key) { object_list[i] = new KeyValuePair<string, JsonData>(key, value); break; }
            }
            else
                object_list.Add(new KeyValuePair<string, JsonData>(key, value));
            inst_object[key] = value;
        }

        private void RemoveMember(string key)
        {
            inst_object.Remove(key);
            for (int i = 0; i < object_list.Count; i++)
                if (object_list[i].Key == key) { object_list.RemoveAt(i); break; }
        }

        private static JsonData ToJsonData(object obj)
        {
            if (obj == null) return null;
            JsonData d = obj as JsonData;
            if (d != null) return d;
            return new JsonData(obj);
        }

        #endregion

        #region non-generic interfaces (LitJson's JsonData is an IList and an IOrderedDictionary)

        bool IList.IsFixedSize { get { EnsureList(); return false; } }
        bool IList.IsReadOnly { get { EnsureList(); return false; } }
        object IList.this[int index] { get { return this[index]; } set { this[index] = ToJsonData(value); } }
        int IList.Add(object value) { return Add(value); }
        void IList.Clear() { EnsureList(); inst_array.Clear(); }
        bool IList.Contains(object value) { EnsureList(); return inst_array.Contains(ToJsonData(value)); }
        int IList.IndexOf(object value) { EnsureList(); return inst_array.IndexOf(ToJsonData(value)); }
        void IList.Insert(int index, object value) { EnsureList(); inst_array.Insert(index, ToJsonData(value)); }
        void IList.Remove(object value) { EnsureList(); inst_array.Remove(ToJsonData(value)); }
        void IList.RemoveAt(int index)
        {
            EnsureCollection();
            if (type == JsonType.Array) inst_array.RemoveAt(index);
            else RemoveMember(object_list[index].Key);
        }

        int ICollection.Count { get { return Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void ICollection.CopyTo(Array array, int index)
        {
            EnsureCollection();
            if (type == JsonType.Array) ((ICollection)inst_array).CopyTo(array, index);
            else foreach (KeyValuePair<string, JsonData> kv in object_list) array.SetValue(new DictionaryEntry(kv.Key, kv.Value), index++);
        }

        bool IDictionary.IsFixedSize { get { EnsureDictionary(); return false; } }
        bool IDictionary.IsReadOnly { get { EnsureDictionary(); return false; } }
        ICollection IDictionary.Keys { get { return (ICollection)Keys; } }
        ICollection IDictionary.Values { get { return (ICollection)Values; } }
        object IDictionary.this[object key]
        {
            get { EnsureDictionary(); JsonData v; inst_object.TryGetValue((string)key, out v); return v; }
            set { this[(string)key] = ToJsonData(value); }
        }
        void IDictionary.Add(object key, object value) { this[(string)key] = ToJsonData(value); }
        void IDictionary.Clear() { EnsureDictionary(); Clear(); }
        bool IDictionary.Contains(object key) { return ContainsKey(key as string); }
        void IDictionary.Remove(object key) { EnsureDictionary(); if (key is string && inst_object.ContainsKey((string)key)) RemoveMember((string)key); }
        IDictionaryEnumerator IDictionary.GetEnumerator() { return ((IOrderedDictionary)this).GetEnumerator(); }

        object IOrderedDictionary.this[int idx] { get { EnsureDictionary(); return object_list[idx].Value; } set { this[idx] = ToJsonData(value); } }
        IDictionaryEnumerator IOrderedDictionary.GetEnumerator()
        {
            EnsureDictionary();
            return new MemberEnumerator(object_list.GetEnumerator());
        }
        void IOrderedDictionary.Insert(int idx, object key, object value)
        {
            EnsureDictionary();
            string k = (string)key;
            JsonData v = ToJsonData(value);
            if (inst_object.ContainsKey(k)) RemoveMember(k);
            inst_object[k] = v;
            object_list.Insert(idx, new KeyValuePair<string, JsonData>(k, v));
        }
        void IOrderedDictionary.RemoveAt(int idx) { EnsureDictionary(); RemoveMember(object_list[idx].Key); }

        /// <summary>Enumerates the elements of an array, or the members (KeyValuePair&lt;string, JsonData&gt;) of an object.</summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            EnsureCollection();
            if (type == JsonType.Array) return inst_array.GetEnumerator();
            return object_list.GetEnumerator();
        }

        private sealed class MemberEnumerator : IDictionaryEnumerator
        {
            private List<KeyValuePair<string, JsonData>>.Enumerator e;
            public MemberEnumerator(List<KeyValuePair<string, JsonData>>.Enumerator e) { this.e = e; }
            public object Current { get { return Entry; } }
            public DictionaryEntry Entry { get { return new DictionaryEntry(e.Current.Key, e.Current.Value); } }
            public object Key { get { return e.Current.Key; } }
            public object Value { get { return e.Current.Value; } }
            public bool MoveNext() { return e.MoveNext(); }
            public void Reset() { throw new NotSupportedException(); }
        }

        #endregion
    }
}
