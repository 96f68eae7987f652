// Stand-in for the SimpleJSON plug-in (JSONNode / JSONClass / JSONArray / JSONData / JSON.Parse), written from its
// callers (SystemManager, LoginPanel, APP). Same behaviour as the plug-in where the callers rely on it: values are
// kept as text (AsInt/AsFloat/AsBool parse it), a missing key gives a "lazy creator" node that equals null, has
// Value "" and AsInt 0, and Parse returns null when the text holds no object or array (e.g. a bare "-22").
// The enum JSONBinaryTag stays in src/SimpleJSON/JSONBinaryTag.cs (first commit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public class JSONNode
    {
        #region common interface

        public virtual void Add(string aKey, JSONNode aItem) { }

        public virtual JSONNode this[int aIndex] { get { return null; } set { } }

        public virtual JSONNode this[string aKey] { get { return null; } set { } }

        public virtual string Value { get { return ""; } set { } }

        public virtual int Count { get { return 0; } }

        public virtual void Add(JSONNode aItem) { Add("", aItem); }

        public virtual JSONNode Remove(string aKey) { return null; }

        public virtual JSONNode Remove(int aIndex) { return null; }

        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

        public IEnumerable<JSONNode> Children { get { return Childs; } }

        public IEnumerable<JSONNode> DeepChilds
        {
            get
            {
                foreach (JSONNode c in Childs)
                    foreach (JSONNode d in c.DeepChilds)
                        yield return d;
            }
        }

        public override string ToString() { return "JSONNode"; }

        public virtual string ToString(string aPrefix) { return "JSONNode"; }

        #endregion common interface

        #region typecasting properties

        public virtual int AsInt
        {
            get
            {
                int v;
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v;
                // "12.0" or "1e3" from a server: the plug-in gives 0 here; keep that.
                return 0;
            }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public virtual float AsFloat
        {
            get
            {
                float v;
                if (float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
                return 0f;
            }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public virtual double AsDouble
        {
            get
            {
                double v;
                if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
                return 0.0;
            }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public virtual bool AsBool
        {
            get
            {
                bool v;
                if (bool.TryParse(Value, out v)) return v;
                return !string.IsNullOrEmpty(Value);
            }
            set { Value = value ? "true" : "false"; }
        }

        public virtual JSONArray AsArray { get { return this as JSONArray; } }

        public virtual JSONClass AsObject { get { return this as JSONClass; } }

        #endregion typecasting properties

        #region operators

        public static implicit operator JSONNode(string s) { return new JSONData(s); }

        public static implicit operator string(JSONNode d) { return (d == null) ? null : d.Value; }

        /// <summary>Reference equality, except that a lazy creator (missing key) equals null.</summary>
        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null && a is JSONLazyCreator) return true;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }

        /// <summary>Comparing a node with a string compares its text (<c>json["r"] == "-4"</c>);
        /// with a null string it is the null test above.</summary>
        public static bool operator ==(JSONNode a, string b)
        {
            if (b == null) return ReferenceEquals(a, null) || a is JSONLazyCreator;
            if (ReferenceEquals(a, null) || a is JSONLazyCreator) return false;
            return a.Value == b;
        }

        public static bool operator !=(JSONNode a, string b) { return !(a == b); }

        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }

        public override int GetHashCode() { return base.GetHashCode(); }

        #endregion operators

        internal static string Escape(string aText)
        {
            StringBuilder result = new StringBuilder(aText.Length + 2);
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': result.Append("\\\\"); break;
                    case '\"': result.Append("\\\""); break;
                    case '\n': result.Append("\\n"); break;
                    case '\r': result.Append("\\r"); break;
                    case '\t': result.Append("\\t"); break;
                    case '\b': result.Append("\\b"); break;
                    case '\f': result.Append("\\f"); break;
                    default: result.Append(c); break;
                }
            }
            return result.ToString();
        }

        /// <summary>Parses the plug-in's lenient JSON: quoted ('…' or "…") or bare tokens; every value is kept as
        /// its text. Returns null when the text holds no object or array.</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null) return null;
            Stack<JSONNode> stack = new Stack<JSONNode>();
            JSONNode ctx = null;
            int i = 0;
            StringBuilder token = new StringBuilder();
            string tokenName = "";
            bool quoteMode = false;
            char quoteChar = '"';
            bool tokenIsString = false;
            while (i < aJSON.Length)
            {
                char c = aJSON[i];
                switch (c)
                {
                    case '{':
                    case '[':
                        if (quoteMode) { token.Append(c); break; }
                        JSONNode child = c == '{' ? (JSONNode)new JSONClass() : new JSONArray();
                        stack.Push(child);
                        if (!ReferenceEquals(ctx, null))
                        {
                            tokenName = tokenName.Trim();
                            if (ctx is JSONArray) ctx.Add(child);
                            else if (tokenName != "") ctx.Add(tokenName, child);
                        }
                        tokenName = "";
                        token.Length = 0;
                        tokenIsString = false;
                        ctx = child;
                        break;

                    case '}':
                    case ']':
                        if (quoteMode) { token.Append(c); break; }
                        if (stack.Count == 0) throw new Exception("JSON Parse: Too many closing brackets");
                        stack.Pop();
                        AddToken(ctx, tokenName, token, tokenIsString);
                        tokenName = "";
                        token.Length = 0;
                        tokenIsString = false;
                        if (stack.Count > 0) ctx = stack.Peek();
                        break;

                    case ':':
                        if (quoteMode) { token.Append(c); break; }
                        tokenName = token.ToString();
                        token.Length = 0;
                        tokenIsString = false;
                        break;

                    case '"':
                    case '\'':
                        if (quoteMode && c != quoteChar) { token.Append(c); break; }
                        quoteMode = !quoteMode;
                        quoteChar = c;
                        if (quoteMode) tokenIsString = true;
                        break;

                    case ',':
                        if (quoteMode) { token.Append(c); break; }
                        AddToken(ctx, tokenName, token, tokenIsString);
                        tokenName = "";
                        token.Length = 0;
                        tokenIsString = false;
                        break;

                    case '\r':
                    case '\n':
                        break;

                    case ' ':
                    case '\t':
                        if (quoteMode) token.Append(c);
                        break;

                    case '\\':
                        ++i;
                        // A backslash that is the last character of the text is dropped here; the
                        // plug-in reads the next character without this length check, so it throws
                        // IndexOutOfRangeException instead.
                        if (quoteMode && i < aJSON.Length)
                        {
                            char e = aJSON[i];
                            switch (e)
                            {
                                case 't': token.Append('\t'); break;
                                case 'r': token.Append('\r'); break;
                                case 'n': token.Append('\n'); break;
                                case 'b': token.Append('\b'); break;
                                case 'f': token.Append('\f'); break;
                                case 'u':
                                    if (i + 4 < aJSON.Length)
                                    {
                                        string s = aJSON.Substring(i + 1, 4);
                                        token.Append((char)int.Parse(s, NumberStyles.AllowHexSpecifier));
                                        i += 4;
                                    }
                                    break;
                                default: token.Append(e); break;
                            }
                        }
                        break;

                    case '\uFEFF':
                        if (quoteMode) token.Append(c);
                        break;

                    default:
                        token.Append(c);
                        break;
                }
                ++i;
            }
            if (quoteMode) throw new Exception("JSON Parse: Quotation marks seems to be messed up.");
            return ctx;
        }

        static void AddToken(JSONNode ctx, string tokenName, StringBuilder token, bool tokenIsString)
        {
            if (ReferenceEquals(ctx, null)) return;
            if (token.Length == 0 && !tokenIsString) return;
            tokenName = tokenName.Trim();
            string value = token.ToString();
            if (ctx is JSONArray) ctx.Add(value);
            else if (tokenName != "") ctx.Add(tokenName, value);
        }
    }

    public class JSONArray : JSONNode, IEnumerable
    {
        private readonly List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count) return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value);
                else m_List[aIndex] = value;
            }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set { m_List.Add(value); }
        }

        public override int Count { get { return m_List.Count; } }

        public override void Add(string aKey, JSONNode aItem) { m_List.Add(aItem); }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count) return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            m_List.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Childs
        {
            get
            {
                foreach (JSONNode n in m_List) yield return n;
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (JSONNode n in m_List) yield return n;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[ ");
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append(m_List[i].ToString());
            }
            sb.Append(" ]");
            return sb.ToString();
        }

        public override string ToString(string aPrefix)
        {
            StringBuilder sb = new StringBuilder("[ ");
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append("\n").Append(aPrefix).Append("   ").Append(m_List[i].ToString(aPrefix + "   "));
            }
            sb.Append("\n").Append(aPrefix).Append("]");
            return sb.ToString();
        }
    }

    public class JSONClass : JSONNode, IEnumerable
    {
        // Kept in insertion order: callers walk the members by index (serverData[i]).
        private readonly List<KeyValuePair<string, JSONNode>> m_Items = new List<KeyValuePair<string, JSONNode>>();
        private readonly Dictionary<string, int> m_Index = new Dictionary<string, int>();

        public override JSONNode this[string aKey]
        {
            get
            {
                int i;
                if (aKey != null && m_Index.TryGetValue(aKey, out i)) return m_Items[i].Value;
                return new JSONLazyCreator(this, aKey);
            }
            set { Add(aKey, value); }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_Items.Count) return null;
                return m_Items[aIndex].Value;
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_Items.Count) return;
                m_Items[aIndex] = new KeyValuePair<string, JSONNode>(m_Items[aIndex].Key, value);
            }
        }

        public override int Count { get { return m_Items.Count; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            if (string.IsNullOrEmpty(aKey))
                aKey = Guid.NewGuid().ToString();
            int i;
            if (m_Index.TryGetValue(aKey, out i))
                m_Items[i] = new KeyValuePair<string, JSONNode>(aKey, aItem);
            else
            {
                m_Index[aKey] = m_Items.Count;
                m_Items.Add(new KeyValuePair<string, JSONNode>(aKey, aItem));
            }
        }

        public override JSONNode Remove(string aKey)
        {
            int i;
            if (aKey == null || !m_Index.TryGetValue(aKey, out i)) return null;
            return Remove(i);
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Items.Count) return null;
            JSONNode tmp = m_Items[aIndex].Value;
            m_Items.RemoveAt(aIndex);
            m_Index.Clear();
            for (int i = 0; i < m_Items.Count; i++) m_Index[m_Items[i].Key] = i;
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            for (int i = 0; i < m_Items.Count; i++)
                if (ReferenceEquals(m_Items[i].Value, aNode)) return Remove(i);
            return null;
        }

        public override IEnumerable<JSONNode> Childs
        {
            get
            {
                foreach (KeyValuePair<string, JSONNode> n in m_Items) yield return n.Value;
            }
        }

        /// <summary>Enumerates KeyValuePair&lt;string, JSONNode&gt;, as the plug-in does.</summary>
        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, JSONNode> n in m_Items) yield return n;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{");
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append("\"").Append(Escape(m_Items[i].Key)).Append("\":").Append(m_Items[i].Value.ToString());
            }
            sb.Append("}");
            return sb.ToString();
        }

        public override string ToString(string aPrefix)
        {
            StringBuilder sb = new StringBuilder("{ ");
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                sb.Append("\n").Append(aPrefix).Append("   \"").Append(Escape(m_Items[i].Key)).Append("\" : ")
                  .Append(m_Items[i].Value.ToString(aPrefix + "   "));
            }
            sb.Append("\n").Append(aPrefix).Append("}");
            return sb.ToString();
        }
    }

    public class JSONData : JSONNode
    {
        private string m_Data;

        public override string Value { get { return m_Data; } set { m_Data = value; } }

        public JSONData(string aData) { m_Data = aData; }
        public JSONData(float aData) { AsFloat = aData; }
        public JSONData(double aData) { AsDouble = aData; }
        public JSONData(bool aData) { AsBool = aData; }
        public JSONData(int aData) { AsInt = aData; }

        /// <summary>
        /// A JSONData whose text is null prints as "" here; the plug-in passes the null to Escape,
        /// whose loop throws NullReferenceException.
        /// </summary>
        public override string ToString() { return "\"" + Escape(m_Data ?? "") + "\""; }

        public override string ToString(string aPrefix) { return ToString(); }
    }

    /// <summary>What a missing key or index gives: equals null, reads as "" / 0 / false, and on a write puts
    /// itself (as an object, array or value) into the node it came from.</summary>
    internal class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private readonly string m_Key;

        public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; m_Key = null; }
        public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

        private void Set(JSONNode aVal)
        {
            // A second write through the same creator is silently ignored here. The plug-in also
            // clears the parent after the first write, but it has no such check, so a second write
            // throws NullReferenceException.
            if (ReferenceEquals(m_Node, null)) return;
            if (m_Key == null) m_Node.Add(aVal);
            else m_Node.Add(m_Key, aVal);
            m_Node = null; // only once
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set
            {
                JSONArray tmp = new JSONArray();
                tmp.Add(value);
                Set(tmp);
            }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set
            {
                JSONClass tmp = new JSONClass();
                tmp.Add(aKey, value);
                Set(tmp);
            }
        }

        public override void Add(JSONNode aItem)
        {
            JSONArray tmp = new JSONArray();
            tmp.Add(aItem);
            Set(tmp);
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            JSONClass tmp = new JSONClass();
            tmp.Add(aKey, aItem);
            Set(tmp);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return true;
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode() { return 0; }

        public override string ToString() { return ""; }

        public override string ToString(string aPrefix) { return ""; }

        public override int AsInt
        {
            get { return 0; }
            set { Set(new JSONData(value)); }
        }

        public override float AsFloat
        {
            get { return 0f; }
            set { Set(new JSONData(value)); }
        }

        public override double AsDouble
        {
            get { return 0.0; }
            set { Set(new JSONData(value)); }
        }

        public override bool AsBool
        {
            get { return false; }
            set { Set(new JSONData(value)); }
        }

        public override JSONArray AsArray
        {
            get
            {
                JSONArray tmp = new JSONArray();
                Set(tmp);
                return tmp;
            }
        }

        public override JSONClass AsObject
        {
            get
            {
                JSONClass tmp = new JSONClass();
                Set(tmp);
                return tmp;
            }
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
    }
}
