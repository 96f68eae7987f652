/*
 * Implements a loosely typed value, Variant, that holds either one boxed scalar or one of several
 * collection shapes in a single object field. The shape comes from the runtime type of that field
 * plus two optional key lists. A bare List<Variant> acts as an array. The same list with a
 * parallel list of string ids acts as a string-keyed map, and with a parallel int list as an
 * int-keyed map. Real Dictionary instances form two more map modes. String keys become ints
 * through static tables on APP shared by every Variant, and indexers, merge, clone and equality
 * all branch on these mode checks.
 */
using System;
using System.Collections.Generic;
namespace Cross
{
    /// <summary>
    /// 打破传统c#用法，模拟as3或js的弱类型变量，可以任意赋值
    /// </summary>
    public class Variant
    {
        /// <summary>
        /// The payload. It is a boxed scalar, string, byte[], Point or Action, a
        /// List&lt;Variant&gt;, or a Dictionary keyed by string or int. Null means empty: the
        /// indexers and pushBack pick a container on the first write.
        /// </summary>
        protected object m_val;
        /// <summary>
        /// Keys for int-keyed list mode, kept index-aligned with the List&lt;Variant&gt; in m_val
        /// so that _intKey[i] names the value at position i.
        /// </summary>
        protected List<int> _intKey;
        /// <summary>
        /// Ids of string keys, produced by StringtoHash and kept index-aligned with the
        /// List&lt;Variant&gt; in m_val. Its presence alone is what isDct tests.
        /// </summary>
        protected List<int> _strKey;
        public Variant() { }
        public Variant(sbyte val) { m_val = val; }
        public Variant(byte[] val) { m_val = val; }
        public Variant(double val) { m_val = val; }
        public Variant(string val) { m_val = val; }
        public Variant(byte val) { m_val = val; }
        public Variant(UInt16 val) { m_val = val; }
        public Variant(UInt32 val) { m_val = val; }
        public Variant(short val) { m_val = val; }
        public Variant(int val) { m_val = val; }
        public Variant(float val) { m_val = val; }
        public Variant(bool val) { m_val = val; }
        public Variant(Point val) { m_val = val; }
        public Variant(Action val) { m_val = val; }

        /// <summary>
        /// The six mode setters below replace m_val and discard its contents. None of them clears a
        /// key list set earlier, and the two list-map setters create the key list that marks their
        /// mode.
        /// </summary>
        public void setToArray() { m_val = new List<Variant>(); }
        public void useDct() { m_val = new Dictionary<string, Variant>(); }
        public void useIntDct() { m_val = new Dictionary<int, Variant>(); }
        public void setToDct() { m_val = new List<Variant>(); _strKey = new List<int>(); }
        public void setToIntkeyDct() { m_val = new List<Variant>(); _intKey = new List<int>(); }
        /// <summary>
        /// Builds a deep copy by testing the modes in a fixed order: string dictionary, int
        /// dictionary, string-keyed list, int-keyed list, array, then scalar. Container children
        /// are cloned recursively, and array null slots stay null. In the scalar case only the
        /// reference is copied, so a byte[], Point or Action payload ends up shared between the
        /// original and the copy.
        /// </summary>
        public Variant clone()
        {
            Variant mV = null;
            if (isudct)
            {
                mV = new Variant();
                mV.useDct();
                foreach (var tmpKV in _udct)
                {
                    mV._udct.Add(tmpKV.Key, tmpKV.Value.clone());
                }
            }
            else if (isuintdct)
            {
                mV = new Variant();
                mV.useIntDct();
                foreach (var tmpKV in _uintdct)
                {
                    mV._uintdct.Add(tmpKV.Key, tmpKV.Value.clone());
                }
            }
            else if (isDct)
            {
                mV = new Variant();
                mV.setToDct();
                // AddDct copies the key ids and clones each value, so the new map shares no
                // children with this one.
                mV.AddDct(_strKey, m_val as List<Variant>);
            }
            else if (isIntkeyDct)
            {
                mV = new Variant();
                mV.setToIntkeyDct();
                mV.AddIntDct(_intKey, m_val as List<Variant>);
            }
            else if (isArr)
            {
                mV = new Variant();
                mV.setToArray();
                List<Variant> mList = m_val as List<Variant>;
                for (int i = 0; i < mList.Count; i++)
                {
                    if (mList[i] != null)
                    {
                        mV.pushBack(mList[i].clone());
                    }
                    else
                    {
                        mV.pushBack(null);
                    }
                }
            }
            else
            {
                // Boxed numbers and strings are immutable, so sharing the reference matches a copy
                // for them, but not for byte[] or Point payloads.
                mV = new Variant();
                mV.m_val = m_val;
            }
            return mV;
        }

        /// <summary>
        /// Merges src into this and returns this so calls can chain, and a null src is ignored.
        /// When src is a keyed-list map, this is switched to the same mode (losing its old contents
        /// if the mode differed). Keys present on both sides merge recursively, and the rest are
        /// cloned in. Array sources are appended, not merged by position: [1,2] merged with [3]
        /// gives [1,2,3]. Anything else replaces the payload.
        /// </summary>
        public Variant mergeFrom(Variant src)
        {
            if (src == null) return this;
            if (src.isDct)
            {
                if (!isDct) setToDct();
                for (int i = 0; i < src._strKey.Count; i++)
                {
                    string key = HashtoString(src._strKey[i]);
                    // An existing non-null child is merged into rather than replaced. A src child
                    // whose payload is null leaves the target child untouched, so an empty value
                    // never wipes existing data.
                    if (ContainsKey(key) && this[key] != null)
                    {
                        if (src[key].m_val != null)
                        {
                            this[key].mergeFrom(src[key]);
                        }
                    }
                    else if (src[key] != null)
                    {
                        this[key] = src[key].clone();
                    }
                }
            }
            else if (src.isIntkeyDct)
            {
                if (!isIntkeyDct) setToIntkeyDct();
                for (int i = 0; i < src._intKey.Count; i++)
                {
                    int key = src._intKey[i];
                    if (ContainsKey(key) && this[key] != null)
                    {
                        this[key].mergeFrom(src[key]);
                    }
                    else
                    {
                        this[key] = src[key].clone();
                    }
                }
            }
            else if (src.isArr)
            {
                // An empty source array returns before the mode switch, so this keeps its current
                // shape and value.
                if (src.Count == 0) return this;
                if (!isArr) setToArray();
                for (int i = 0; i < src.Count; i++) pushBack((src)[i].clone());
            }
            else
            {   // 基础类型直接替换 
                // Dictionary-backed sources also land in this branch, so this ends up holding the
                // very same Dictionary instance as src rather than a copy.
                m_val = src.m_val;
            }
            return this;
        }
        /// <summary>
        /// Looks the key up by its interned id in string-keyed list mode, or directly in a string
        /// dictionary, and returns false for every other shape. StringtoHash registers an unseen
        /// key in the global tables, so even a lookup that fails adds an entry there.
        /// </summary>
        public bool ContainsKey(string key)
        {
            if (m_val == null) return false;
            if (m_val as List<Variant> != null && _strKey != null)
            {
                return _strKey.Contains(StringtoHash(key));
            }
            if (m_val as Dictionary<string, Variant> != null)
                return (m_val as Dictionary<string, Variant>).ContainsKey(key);
            return false;
        }
        public bool ContainsKey(UInt32 key)
        {
            // The cast reinterprets UInt32 values above int.MaxValue as negative ints in an
            // unchecked context, so both overloads see the same key space.
            return ContainsKey((int)key);
        }
        public bool ContainsKey(int key)
        {
            if (m_val == null) return false;
            if (m_val as List<Variant> != null && _intKey != null)
            {
                return _intKey.Contains(key);
            }
            if (m_val as Dictionary<int, Variant> != null)
                return (m_val as Dictionary<int, Variant>).ContainsKey(key);
            return false;
        }

        /// <summary>
        /// Removes the key's id and the value at the same index together, which keeps _strKey and
        /// the value list aligned. A missing key is a no-op.
        /// </summary>
        public void RemoveKey(string key)
        {
            if (m_val == null) return;
            if (_strKey != null && m_val as List<Variant> != null)
            {
                int index = _strKey.IndexOf(StringtoHash(key));
                if (index >= 0)
                {
                    _strKey.RemoveAt(index);
                    (m_val as List<Variant>).RemoveAt(index);
                }
            }
            else if (m_val as Dictionary<string, Variant> != null)
            {
                (m_val as Dictionary<string, Variant>).Remove(key);
            }
        }
        public void RemoveKey(UInt32 key)
        {
            RemoveKey((int)key);
        }
        /// <summary>
        /// Same parallel removal for int-keyed list mode, falling back to Dictionary.Remove for an
        /// int dictionary. Any other shape is left unchanged.
        /// </summary>
        public void RemoveKey(int key)
        {
            if (m_val == null) return;
            if (_intKey != null && m_val as List<Variant> != null)
            {
                int index = _intKey.IndexOf(key);
                if (index >= 0)
                {
                    _intKey.RemoveAt(index);
                    (m_val as List<Variant>).RemoveAt(index);
                }
            }
            else if (m_val as Dictionary<int, Variant> != null)
            {
                (m_val as Dictionary<int, Variant>).Remove(key);
            }
        }
        /// <summary>
        /// Element count for lists and dictionaries, character count for strings, and 0 for null or
        /// any other scalar. Length below yields the same number in every case.
        /// </summary>
        public int Count
        {
            get
            {
                if (m_val == null) return 0;
                if (m_val as List<Variant> != null)
                    return (m_val as List<Variant>).Count;
                if (m_val as string != null)
                    return (m_val as string).Length;
                if (m_val as Dictionary<string, Variant> != null)
                    return (m_val as Dictionary<string, Variant>).Keys.Count;
                if (m_val as Dictionary<int, Variant> != null)
                    return (m_val as Dictionary<int, Variant>).Keys.Count;
                return 0;
            }
        }
        public int Length
        {
            get
            {
                if (m_val as List<Variant> != null)
                    return (m_val as List<Variant>).Count;
                if (m_val as string != null)
                    return (m_val as string).Length;
                if (m_val as Dictionary<string, Variant> != null)
                    return (m_val as Dictionary<string, Variant>).Count;
                if (m_val as Dictionary<int, Variant> != null)
                    return (m_val as Dictionary<int, Variant>).Count;
                return 0;
            }
        }
        /// <summary>
        /// Appends to the list, turning a null payload into an array first. A non-list payload
        /// ignores the call. In a keyed-list mode the value is added without a key.
        /// </summary>
        public void pushBack(Variant v)
        {
            if (m_val == null)
                m_val = new List<Variant>();
            if (m_val as List<Variant> != null)
            {
                List<Variant> varArr = (m_val as List<Variant>);
                varArr.Add(v);
            }
        }
        /// <summary>
        /// Dispatches on the key's own type: strings go to the string indexer, and Int32, UInt16
        /// and UInt32 keys go through _int32 to the int indexer. Convert.ToInt32 throws on a UInt32
        /// key above int.MaxValue. Any other key type reads as null and writes nothing.
        /// </summary>
        public Variant this[Variant key]
        {
            get
            {
                if (key.isStr) return this[key._str];
                if (key.isInt32) return this[key._int32];
                if (key.isUint16) return this[key._int32];
                if (key.isUint32) return this[key._int32];
                return null;

            }
            set
            {
                if (key.isStr) this[key._str] = value;
                else if (key.isInt32) this[key._int32] = value;
                else if (key.isUint16) this[key._int32] = value;
                else if (key.isUint32) this[key._int32] = value;
            }



        }
        /// <summary>
        /// Reads by interned id in string-keyed list mode or by key in a string dictionary. A
        /// missing key or any other shape gives null.
        /// </summary>
        public Variant this[string key]
        {
            get
            {
                if (m_val as List<Variant> != null && _strKey != null)
                {
                    int index = _strKey.IndexOf(StringtoHash(key));
                    if (index >= 0)
                    {
                        return (m_val as List<Variant>)[index];
                    }

                }
                else if (m_val as Dictionary<string, Variant> != null && (m_val as Dictionary<string, Variant>).ContainsKey(key))
                {
                    return (m_val as Dictionary<string, Variant>)[key];
                }
                return null;
            }
            // On a string dictionary the setter adds or overwrites. A null payload becomes a new
            // string-keyed list map. An existing string-keyed list either overwrites the slot
            // whose id matches or appends the id and value as a new pair. Arrays, int maps and
            // scalars silently ignore the write.
            set
            {
                if (m_val as Dictionary<string, Variant> != null)
                {
                    if ((m_val as Dictionary<string, Variant>).ContainsKey(key))
                    {
                        (m_val as Dictionary<string, Variant>)[key] = value;
                    }
                    else
                    {
                        (m_val as Dictionary<string, Variant>).Add(key, value);
                    }
                    return;
                }
                if (m_val == null)
                {
                    m_val = new List<Variant>();
                    _strKey = new List<int>();
                }
                if (m_val as List<Variant> != null && _strKey != null)
                {
                    int index = StringtoHash(key);
                    int idx = _strKey.IndexOf(index);
                    if (idx >= 0)
                    {
                        (m_val as List<Variant>)[idx] = value;
                    }
                    else
                    {
                        _strKey.Add(index);
                        (m_val as List<Variant>).Add(value);
                    }
                }

            }
        }
        /// <summary>
        /// Method form of the string indexer, reading only.
        /// </summary>
        public Variant at(string key) { return this[key]; }
        /// <summary>
        /// With no _intKey the list is positional and bounds-checked, so an out-of-range index
        /// gives null. With _intKey, idx is a key searched linearly. An int dictionary is consulted
        /// by key. Any other shape gives null.
        /// </summary>
        public Variant this[int idx]
        {
            get
            {
                if (m_val != null)
                {
                    if (m_val as List<Variant> != null)
                    {
                        if (_intKey != null)
                        {
                            int index = _intKey.IndexOf(idx);
                            if (index >= 0) return (m_val as List<Variant>)[index];
                        }
                        else if (m_val as List<Variant> != null && idx >= 0 && idx < (m_val as List<Variant>).Count)
                        {
                            return (m_val as List<Variant>)[idx];
                        }
                    }
                    else if (m_val as Dictionary<int, Variant> != null)
                    {
                        if ((m_val as Dictionary<int, Variant>).ContainsKey(idx))
                        {
                            return (m_val as Dictionary<int, Variant>)[idx];
                        }
                    }
                }
                return null;
            }
            // For a plain list, writing past the end pads with nulls first. With Count 2, setting
            // [4] adds nulls at 2, 3 and 4, then stores the value at 4. A negative idx skips the
            // padding and makes the List indexer throw. In int-keyed list mode the key is
            // overwritten or appended, and an int dictionary adds or overwrites.
            set
            {
                if (m_val as Dictionary<int, Variant> != null)
                {
                    if ((m_val as Dictionary<int, Variant>).ContainsKey(idx))
                    {
                        (m_val as Dictionary<int, Variant>)[idx] = value;
                    }
                    else
                    {
                        (m_val as Dictionary<int, Variant>).Add(idx, value);
                    }
                    return;
                }
                if (m_val == null) m_val = new List<Variant>();
                if (m_val as List<Variant> != null)
                {
                    if (_intKey == null)
                    {
                        List<Variant> varArr = (m_val as List<Variant>);
                        while (idx >= varArr.Count) { varArr.Add(null); }
                        varArr[idx] = value;
                    }
                    else if (_intKey != null && m_val as List<Variant> != null)
                    {
                        int index = _intKey.IndexOf(idx);
                        if (index >= 0)
                        {
                            (m_val as List<Variant>)[index] = value;
                        }
                        else
                        {
                            _intKey.Add(idx);
                            (m_val as List<Variant>).Add(value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The mode tests below inspect m_val's runtime type. isDct and isIntkeyDct look only at
        /// which key list is set, and isArr needs a list with neither key list.
        /// </summary>
        public bool isStr { get { return m_val as string != null; } }
        public bool isudct { get { return m_val as Dictionary<string, Variant> != null; } }
        public bool isuintdct { get { return m_val as Dictionary<int, Variant> != null; } }
        public bool isDct { get { return _strKey != null && _intKey == null; } }
        public bool isIntkeyDct { get { return _intKey != null && _strKey == null; } }
        public bool isArr { get { return m_val as List<Variant> != null && _intKey == null && _strKey == null; } }
        /// <summary>
        /// Defined by exclusion, so any payload that is not a string dictionary, list, string or
        /// bool counts as a number. That includes null, byte[], Point, Action and an int
        /// dictionary.
        /// </summary>
        public bool isNumber { get { return !(m_val as Dictionary<string, Variant> != null || m_val as List<Variant> != null || m_val as string != null || m_val as bool? != null); } }
        /// <summary>
        /// True for any boxed integral type from byte through Int64, signed or unsigned. Float and
        /// double payloads are excluded.
        /// </summary>
        public bool isInteger
        {
            get
            {
                return (m_val as byte?) != null ||
                    (m_val as UInt16?) != null ||
                    (m_val as UInt32?) != null ||
                    (m_val as UInt64?) != null ||
                    (m_val as sbyte?) != null ||
                    (m_val as Int16?) != null ||
                    (m_val as Int32?) != null ||
                    (m_val as Int64?) != null;
            }
        }
        public bool isSignedInteger
        {
            get
            {
                return (m_val as sbyte?) != null ||
                    (m_val as Int16?) != null ||
                    (m_val as Int32?) != null ||
                    (m_val as Int64?) != null;
            }
        }
        public bool isByte { get { return m_val as byte? != null; } }
        public bool isUint16 { get { return m_val as UInt16? != null; } }
        public bool isUint32 { get { return m_val as UInt32? != null; } }
        public bool isUint64 { get { return m_val as UInt64? != null; } }
        public bool isSByte { get { return m_val as sbyte? != null; } }
        public bool isInt16 { get { return m_val as Int16? != null; } }
        public bool isInt32 { get { return m_val as Int32? != null; } }
        public bool isInt64 { get { return m_val as Int64? != null; } }
        public bool isFloat { get { return m_val as float? != null; } }
        public bool isDouble { get { return m_val as double? != null; } }
        public bool isBool { get { return m_val as bool? != null; } }
        /// <summary>
        /// Lazily turns a null payload into an empty list. It returns the live list, so edits
        /// through it change this Variant, and it returns null for any other payload.
        /// </summary>
        public List<Variant> _arr
        {
            get
            {
                if (m_val == null) m_val = new List<Variant>();
                if (m_val as List<Variant> != null)
                {
                    return (m_val as List<Variant>);
                }
                return null;
            }
        }

        /// <summary>
        /// Lazily creates an int dictionary when the payload is null. It returns null when the
        /// payload has another type.
        /// </summary>
        public Dictionary<int, Variant> _uintdct
        {
            get
            {
                if (m_val == null) m_val = new Dictionary<int, Variant>();
                if (m_val as Dictionary<int, Variant> != null)
                {
                    return (m_val as Dictionary<int, Variant>);
                }
                return null;
            }
        }
        /// <summary>
        /// Lazily creates a string dictionary when the payload is null. clone and mergeFrom use it
        /// to fill new dictionary-mode copies.
        /// </summary>
        public Dictionary<string, Variant> _udct
        {
            get
            {
                if (m_val == null) m_val = new Dictionary<string, Variant>();
                if (m_val as Dictionary<string, Variant> != null)
                {
                    return (m_val as Dictionary<string, Variant>);
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the raw value list in any list mode, without key information, and null
        /// otherwise.
        /// </summary>
        public List<Variant> _dct { get { if (m_val as List<Variant> != null) { return (m_val as List<Variant>); } return null; } }
        /// <summary>
        /// A list payload is returned live, while an int dictionary yields a new list of its
        /// values, so edits to that copy do not reach the dictionary.
        /// </summary>
        public List<Variant> _intDct { get { if (m_val as List<Variant> != null) { return (m_val as List<Variant>); } if (m_val as Dictionary<int, Variant> != null) { return new List<Variant>((m_val as Dictionary<int, Variant>).Values); } return null; } }
        /// <summary>
        /// Null reads as an empty string, and strings come back unchanged. int, uint, short and
        /// ushort use ToString. Other payloads use Convert.ToString, with each two-character
        /// backslash-n sequence turned into a newline, so a double 1.5 reads as "1.5" and a bool as
        /// "True".
        /// </summary>
        public string _str
        {
            get
            {
                if (m_val == null) return string.Empty;
                if (m_val as string != null)
                {
                    return (m_val as string);
                }

                if ((m_val as int?) != null ||
                    (m_val as uint?) != null ||
                    (m_val as Int16?) != null ||
                    (m_val as UInt16?) != null)
                {
                    return m_val.ToString();
                }
                return Convert.ToString(m_val).Replace("\\n", "\n");
            }
            // This setter and those of the typed properties below assign only m_val. Any key list
            // stays as it was, so isDct or isIntkeyDct can still report true afterwards.
            set { m_val = value; }
        }

        /// <summary>
        /// The exact type is returned directly. A string goes through byte.Parse, which throws on
        /// text that is not a valid byte. Anything else goes through Convert.ToByte, which turns
        /// null into 0.
        /// </summary>
        public byte _byte
        {
            get
            {
                if (m_val as byte? != null) return (byte)m_val;
                if (m_val as string != null) return byte.Parse((string)m_val);
                return Convert.ToByte(m_val);
            }
            set { m_val = value; }
        }
        public Int16 _int16
        {
            get
            {
                if (m_val as Int16? != null) return (Int16)m_val;
                if (m_val as string != null) return Int16.Parse((string)m_val);
                return Convert.ToInt16(m_val);
            }
            set { m_val = value; }
        }
        public UInt16 _uint16
        {
            get
            {
                if (m_val as UInt16? != null) return (UInt16)m_val;
                if (m_val as string != null) return UInt16.Parse((string)m_val);
                return Convert.ToUInt16(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// Null gives 0, and strings are parsed with TryParse, so unparsable text such as "abc"
        /// also gives 0 instead of throwing. Other payloads go through Convert.ToInt32.
        /// </summary>
        public Int32 _int32
        {
            get
            {
                if (m_val == null) return 0;
                if (m_val as Int32? != null) return (Int32)m_val;
                if (m_val as string != null)
                {
                    int ret;
                    Int32.TryParse((string)m_val, out ret);
                    return ret;
                }
                return Convert.ToInt32(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// Unparsable strings give 0 through TryParse, and other types go through Convert.ToInt64.
        /// </summary>
        public Int64 _int64
        {
            get
            {
                if (m_val as Int64? != null) return (Int64)m_val;
                if (m_val as string != null)
                {
                    Int64 ret;
                    Int64.TryParse((string)m_val, out ret);
                    return ret;
                }
                return Convert.ToInt64(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// Negative or unparsable strings make TryParse fail and return 0.
        /// </summary>
        public UInt32 _uint32
        {
            get
            {
                if (m_val as UInt32? != null) return (UInt32)m_val;
                if (m_val as string != null)
                {
                    UInt32 ret;
                    UInt32.TryParse((string)m_val, out ret);
                    return ret;
                }
                return Convert.ToUInt32(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// The unsigned 64-bit read follows the same TryParse-then-Convert pattern, with 0 for
        /// unparsable text.
        /// </summary>
        public UInt64 _uint64
        {
            get
            {
                if (m_val as UInt64? != null) return (UInt64)m_val;
                if (m_val as string != null)
                {
                    UInt64 ret;
                    UInt64.TryParse((string)m_val, out ret);
                    return ret;
                }
                return Convert.ToUInt64(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// Alias of _int32 for reading. The setter stores an int directly.
        /// </summary>
        public int _int { get { return _int32; } set { m_val = value; } }
        public uint _uint { get { return _uint32; } set { m_val = value; } }

        /// <summary>
        /// The strings "NaN" and "NAN" map to float.NaN. Other text is parsed as double and
        /// narrowed, and invalid text makes Double.Parse throw.
        /// </summary>
        public float _float
        {
            get
            {
                if (m_val as float? != null) return (float)m_val;
                if (m_val as string != null) { if ((m_val as string) == "NaN" || (m_val as string) == "NAN") return float.NaN; else return (float)Double.Parse((string)m_val); }
                return Convert.ToSingle(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// Same NaN handling as _float, without the narrowing.
        /// </summary>
        public double _double
        {
            get
            {
                if (m_val as double? != null) return (double)m_val;
                if (m_val as string != null) { if ((m_val as string) == "NaN" || (m_val as string) == "NAN") return double.NaN; else return (double)Double.Parse((string)m_val); }

                return Convert.ToDouble(m_val);
            }
            set { m_val = value; }
        }
        /// <summary>
        /// Only the exact lowercase string "true" is true, so "True" or "1" read as false. Numbers
        /// go through Convert.ToBoolean, where any nonzero value is true.
        /// </summary>
        public bool _bool
        {
            get
            {
                if (m_val as bool? != null) return (bool)m_val;
                if (m_val as string != null) return (string)m_val == "true";
                return Convert.ToBoolean(m_val);
            }
            set { m_val = value; }
        }

        /// <summary>
        /// Returns null when the payload is not a Point. Because `as` is applied to Point, Point
        /// must be a reference type.
        /// </summary>
        public Point _point
        {
            get
            {
                if (m_val as Point != null) return (Point)m_val;
                return null;
            }
            set { m_val = value; }
        }

        /// <summary>
        /// Returns null when the payload is not an Action delegate.
        /// </summary>
        public Action _action
        {
            get
            {
                if (m_val as Action != null) return (Action)m_val;
                return null;
            }
            set { m_val = value; }
        }

        /// <summary>
        /// Raw access to the payload without any conversion. Setting it leaves the key lists as
        /// they are.
        /// </summary>
        public object _val
        {
            get
            {
                return m_val;
            }
            set { m_val = value; }
        }

        /// <summary>
        /// Compares structure recursively. Maps need equal counts, and each key of this must map in
        /// v1 to an equal item, so key order does not matter. Arrays compare position by position.
        /// Other cases fall to object.Equals on the payloads, so a boxed int 1 and a boxed long 1
        /// differ, and dictionaries or mixed shapes match only when they are the same instance.
        /// </summary>
        public bool deepEqual(Variant v1)
        {
            if (v1 == null) return false;
            if (this == v1) return true;
            Variant v0 = this;
            if (v0.isDct && v1.isDct)
            {
                List<Variant> dct0 = v0.m_val as List<Variant>;
                List<Variant> dct1 = v1.m_val as List<Variant>;
                if (dct0.Count != dct1.Count) return false;
                for (int i = 0; i < dct0.Count; i++)
                {
                    int idx = v1._strKey.IndexOf(v0._strKey[i]);
                    if (idx < 0 || !itemEqual(dct0[i], dct1[idx])) return false;
                }
            }
            else if (v0.isIntkeyDct && v1.isIntkeyDct)
            {
                List<Variant> dct0 = v0.m_val as List<Variant>;
                List<Variant> dct1 = v1.m_val as List<Variant>;
                if (dct0.Count != dct1.Count) return false;
                for (int i = 0; i < dct0.Count; i++)
                {
                    int idx = v1._intKey.IndexOf(v0._intKey[i]);
                    if (idx < 0 || !itemEqual(dct0[i], dct1[idx])) return false;
                }
            }
            else if (v0.isArr && v1.isArr)
            {
                List<Variant> arr0 = v0.m_val as List<Variant>;
                List<Variant> arr1 = v1.m_val as List<Variant>;
                if (arr0.Count != arr1.Count) return false;
                for (int i = 0; i < arr0.Count; i++)
                    if (!itemEqual(arr0[i], arr1[i])) return false;
            }
            else
            {
                if (v0.m_val == null && v1.m_val == null) return true;
                if (v0.m_val != null && v1.m_val != null) return v0.m_val.Equals(v1.m_val);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null-safe element comparison, under which two null slots are equal.
        /// </summary>
        private static bool itemEqual(Variant a, Variant b)
        {
            if (a == null) return b == null;
            return a.deepEqual(b);
        }

        /// <summary>
        /// Returns the live int key list, or null when the mode is not an int-keyed list.
        /// </summary>
        public List<int> IntKeys { get { return _intKey; } }
        /// <summary>
        /// Converts each interned id back to its string in list order, giving a new list, or an
        /// empty list when no string keys exist.
        /// </summary>
        public List<String> StrKeys
        {
            get
            {
                return _strKey != null ? _strKey.ConvertAll(HashtoString) : new List<string>();
            }
        }

        /// <summary>
        /// Reverse lookup from value to key. List.IndexOf falls back to reference equality because
        /// Variant defines no Equals override, so only the same instance matches. It returns null
        /// when the value is not found or the mode has no string keys.
        /// </summary>
        public string GetDctKey(Variant val)
        {
            if (_strKey != null)
            {
                List<Variant> _vlist = m_val as List<Variant>;
                int idx = _vlist.IndexOf(val);
                if (idx >= 0)
                {
                    return HashtoString(_strKey[idx]);
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the string keys and values with copies, cloning each value. The key count
        /// drives the loop, so value must be at least as long as key.
        /// </summary>
        public void AddDct(List<int> key, List<Variant> value)
        {
            _strKey = new List<int>();
            List<Variant> vlist = new List<Variant>();
            for (int i = 0; i < key.Count; i++)
            {
                _strKey.Add(key[i]);
                vlist.Add(value[i].clone());
            }
            m_val = vlist;
        }
        /// <summary>
        /// Int-keyed counterpart of AddDct. It leaves _strKey untouched.
        /// </summary>
        public void AddIntDct(List<int> key, List<Variant> value)
        {
            _intKey = new List<int>();
            List<Variant> vlist = new List<Variant>();
            for (int i = 0; i < key.Count; i++)
            {
                _intKey.Add(key[i]);
                vlist.Add(value[i].clone());
            }
            m_val = vlist;
        }
        /// <summary>
        /// Interns a string as a small int using the static tables on APP, with no hashing. An
        /// unseen key gets the next counter value: if mPar is 5 and "hp" is new, mPar becomes 6 and
        /// "hp" maps to 6 both ways. Later calls return 6. Ids depend on first-seen order, so they
        /// mean something only within these tables.
        /// </summary>
        public static int StringtoHash(string key)
        {
            if (!APP.keyPar.ContainsKey(key))
            {
                APP.mPar++;
                APP.keyPar.Add(key, APP.mPar);
                APP.strPar.Add(APP.mPar, key);
                return APP.mPar;
            }
            return APP.keyPar[key];
        }
        /// <summary>
        /// TryGetValue sets ret to null on a miss, so an unregistered id yields null, not the empty
        /// string set above.
        /// </summary>
        public static string HashtoString(int key)
        {
            string ret = string.Empty;
            APP.strPar.TryGetValue(key, out ret);
            return ret;
        }

        /// <summary>
        /// Implicit conversions into Variant wrap the value through the matching constructor.
        /// </summary>
        public static implicit operator Variant(string val) { return new Variant(val); }
        public static implicit operator Variant(UInt16 val) { return new Variant(val); }
        public static implicit operator Variant(UInt32 val) { return new Variant(val); }
        public static implicit operator Variant(byte val) { return new Variant(val); }
        public static implicit operator Variant(Int16 val) { return new Variant(val); }
        public static implicit operator Variant(int val) { return new Variant(val); }
        public static implicit operator Variant(float val) { return new Variant(val); }
        public static implicit operator Variant(double val) { return new Variant(val); }
        public static implicit operator Variant(bool val) { return new Variant(val); }
        public static implicit operator Variant(Point val) { return new Variant(val); }
        public static implicit operator Variant(Action val) { return new Variant(val); }

        /// <summary>
        /// Conversions out of Variant delegate to the typed getters, so they share those getters'
        /// parsing rules, and a null Variant throws NullReferenceException.
        /// </summary>
        public static implicit operator byte(Variant val) { return val._byte; }
        public static implicit operator string(Variant val) { return val._str; }
        public static implicit operator UInt16(Variant val) { return val._uint16; }
        public static implicit operator UInt32(Variant val) { return val._uint32; }
        public static implicit operator Int16(Variant val) { return val._int16; }
        public static implicit operator Int32(Variant val) { return val._int32; }
        public static implicit operator Int64(Variant val) { return val._int64; }
        public static implicit operator float(Variant val) { return val._float; }
        public static implicit operator bool(Variant val) { return val._bool; }
        public static implicit operator Point(Variant val) { return val._point; }
        public static implicit operator Action(Variant val) { return val._action; }
    }
    
}

/// <summary>
/// Declares no members.
/// </summary>
public class VariantToClass
{
}

/// <summary>
/// Holds a pair of long values, start_tm and end_tm. None of the code shown reads or writes them.
/// </summary>
public class start_end_tm
{
	public long start_tm;
	public long end_tm;
}

/// <summary>
/// Holds two long values and a string, all public fields with no behavior.
/// </summary>
public class act_tm_str
{
	public long act_startm;
	public long act_endtm;
	public string act_tm;
}
