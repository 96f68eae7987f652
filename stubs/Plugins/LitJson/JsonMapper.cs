// Stand-in for the LitJson plug-in: JsonMapper (text <-> JsonData, text -> typed objects, objects -> text), written from
// its callers (UpdateManager, LoginPanel: JsonMapper.ToObject(string)). The reader is LitJson's lenient JSON: comments
// and single-quoted strings allowed; numbers become int, long or double as LitJson makes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace LitJson
{
    public static class JsonMapper
    {
        #region text -> JsonData

        /// <summary>Parses the text into a JsonData tree; empty text or a JSON null give null.</summary>
        public static JsonData ToObject(string json)
        {
            if (json == null) throw new ArgumentNullException("json");
            return new Parser(json).ParseDocument();
        }

        public static JsonData ToObject(TextReader reader)
        {
            return ToObject(reader.ReadToEnd());
        }

        public static T ToObject<T>(string json)
        {
            return (T)ToObject(json, typeof(T));
        }

        public static T ToObject<T>(TextReader reader)
        {
            return ToObject<T>(reader.ReadToEnd());
        }

        public static object ToObject(string json, Type convertType)
        {
            return Convert(ToObject(json), convertType);
        }

        private sealed class Parser
        {
            private readonly string s;
            private int p;

            public Parser(string text) { s = text; }

            public JsonData ParseDocument()
            {
                SkipSpace();
                if (p >= s.Length) return null;
                return ParseValue(0);
            }

            private JsonException Error(string what)
            {
                return new JsonException(what + " at character " + p);
            }

            private void SkipSpace()
            {
                while (p < s.Length)
                {
                    char c = s[p];
                    if (c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\uFEFF') { p++; continue; }
                    if (c == '/' && p + 1 < s.Length && s[p + 1] == '/')
                    {
                        while (p < s.Length && s[p] != '\n') p++;
                        continue;
                    }
                    if (c == '/' && p + 1 < s.Length && s[p + 1] == '*')
                    {
                        int end = s.IndexOf("*/", p + 2, StringComparison.Ordinal);
                        if (end < 0) throw Error("Unterminated comment");
                        p = end + 2;
                        continue;
                    }
                    break;
                }
            }

            private JsonData ParseValue(int depth)
            {
                if (depth > 100) throw Error("Max nesting depth reached");
                SkipSpace();
                if (p >= s.Length) throw Error("Unexpected end of input");
                char c = s[p];
                if (c == '{') return ParseObject(depth);
                if (c == '[') return ParseArray(depth);
                if (c == '"' || c == '\'') return new JsonData(ParseString());
                if (c == '-' || (c >= '0' && c <= '9')) return ParseNumber();
                if (Match("true")) return new JsonData(true);
                if (Match("false")) return new JsonData(false);
                if (Match("null")) return null;
                throw Error("Invalid character '" + c + "' in input string");
            }

            private bool Match(string word)
            {
                if (string.CompareOrdinal(s, p, word, 0, word.Length) != 0) return false;
                int end = p + word.Length;
                if (end < s.Length && char.IsLetterOrDigit(s[end])) return false;
                p = end;
                return true;
            }

            private JsonData ParseObject(int depth)
            {
                JsonData obj = new JsonData();
                obj.SetJsonType(JsonType.Object);
                p++; // {
                SkipSpace();
                if (p < s.Length && s[p] == '}') { p++; return obj; }
                while (true)
                {
                    SkipSpace();
                    if (p >= s.Length) throw Error("Unexpected end of input in object");
                    if (s[p] != '"' && s[p] != '\'') throw Error("Expected a property name");
                    string key = ParseString();
                    SkipSpace();
                    if (p >= s.Length || s[p] != ':') throw Error("Expected ':'");
                    p++;
                    JsonData value = ParseValue(depth + 1);
                    obj[key] = value;
                    SkipSpace();
                    if (p >= s.Length) throw Error("Unexpected end of input in object");
                    if (s[p] == ',') { p++; continue; }
                    if (s[p] == '}') { p++; return obj; }
                    throw Error("Expected ',' or '}'");
                }
            }

            private JsonData ParseArray(int depth)
            {
                JsonData arr = new JsonData();
                arr.SetJsonType(JsonType.Array);
                p++; // [
                SkipSpace();
                if (p < s.Length && s[p] == ']') { p++; return arr; }
                while (true)
                {
                    arr.Add(ParseValue(depth + 1));
                    SkipSpace();
                    if (p >= s.Length) throw Error("Unexpected end of input in array");
                    if (s[p] == ',') { p++; continue; }
                    if (s[p] == ']') { p++; return arr; }
                    throw Error("Expected ',' or ']'");
                }
            }

            private string ParseString()
            {
                char quote = s[p++];
                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    if (p >= s.Length) throw Error("Unterminated string");
                    char c = s[p++];
                    if (c == quote) return sb.ToString();
                    if (c != '\\') { sb.Append(c); continue; }
                    if (p >= s.Length) throw Error("Unterminated string");
                    char e = s[p++];
                    switch (e)
                    {
                        case '"': case '\'': case '\\': case '/': sb.Append(e); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u':
                            int code;
                            if (p + 4 > s.Length || !int.TryParse(s.Substring(p, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                                throw Error("Bad \\u escape");
                            sb.Append((char)code);
                            p += 4;
                            break;
                        default: throw Error("Bad escape '\\" + e + "'");
                    }
                }
            }

            private JsonData ParseNumber()
            {
                int start = p;
                bool real = false;
                if (s[p] == '-') p++;
                while (p < s.Length)
                {
                    char c = s[p];
                    if (c >= '0' && c <= '9') { p++; continue; }
                    if (c == '.' || c == 'e' || c == 'E' || ((c == '+' || c == '-') && (s[p - 1] == 'e' || s[p - 1] == 'E'))) { real = true; p++; continue; }
                    break;
                }
                string text = s.Substring(start, p - start);
                if (!real)
                {
                    int i;
                    if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return new JsonData(i);
                    long l;
                    if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return new JsonData(l);
                }
                double d;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return new JsonData(d);
                throw Error("Bad number '" + text + "'");
            }
        }

        #endregion

        #region JsonData -> typed object

        private static object Convert(JsonData data, Type t)
        {
            if (t == typeof(JsonData)) return data;
            Type under = Nullable.GetUnderlyingType(t);
            if (data == null)
            {
                if (t.IsValueType && under == null)
                    throw new JsonException("Can't assign null to an instance of type " + t);
                return null;
            }
            if (under != null) t = under;

            if (t == typeof(object))
                return data.IsObject || data.IsArray ? (object)data : data.ScalarValue;

            if (data.IsArray)
            {
                if (t.IsArray)
                {
                    Type et = t.GetElementType();
                    IList<JsonData> elems = data.Elements;
                    Array arr = Array.CreateInstance(et, elems.Count);
                    for (int i = 0; i < elems.Count; i++) arr.SetValue(Convert(elems[i], et), i);
                    return arr;
                }
                if (typeof(IList).IsAssignableFrom(t))
                {
                    IList list = (IList)Activator.CreateInstance(t);
                    Type et = ElementType(t);
                    foreach (JsonData e in data.Elements) list.Add(Convert(e, et));
                    return list;
                }
                throw new JsonException("Type " + t + " can't act as an array");
            }

            if (data.IsObject)
            {
                if (typeof(IDictionary).IsAssignableFrom(t))
                {
                    IDictionary dict = (IDictionary)Activator.CreateInstance(t);
                    Type kt = typeof(string), vt = typeof(object);
                    Type gd = GenericInterface(t, typeof(IDictionary<,>));
                    if (gd != null) { kt = gd.GetGenericArguments()[0]; vt = gd.GetGenericArguments()[1]; }
                    foreach (KeyValuePair<string, JsonData> kv in data.Members)
                        dict[ConvertScalar(kv.Key, kt)] = Convert(kv.Value, vt);
                    return dict;
                }
                object obj = Activator.CreateInstance(t, true);
                foreach (KeyValuePair<string, JsonData> kv in data.Members)
                {
                    FieldInfo f = t.GetField(kv.Key, BindingFlags.Public | BindingFlags.Instance);
                    if (f != null && !f.IsInitOnly) { f.SetValue(obj, Convert(kv.Value, f.FieldType)); continue; }
                    PropertyInfo pi = t.GetProperty(kv.Key, BindingFlags.Public | BindingFlags.Instance);
                    if (pi != null && pi.CanWrite && pi.GetIndexParameters().Length == 0)
                        pi.SetValue(obj, Convert(kv.Value, pi.PropertyType), null);
                    // members the type doesn't have are skipped, as LitJson does by default
                }
                return obj;
            }

            return ConvertScalar(data.ScalarValue, t);
        }

        private static object ConvertScalar(object value, Type t)
        {
            if (value == null) return null;
            // A string value for an enum type is parsed here by name, ignoring case. LitJson only
            // passes the value to Enum.ToObject, which takes numbers, so a name there throws.
            if (t.IsInstanceOfType(value) && !t.IsEnum) return value;
            try
            {
                if (t.IsEnum)
                {
                    string sv = value as string;
                    if (sv != null) return Enum.Parse(t, sv, true);
                    return Enum.ToObject(t, value);
                }
                // A number or bool read into a string member is turned into text here. LitJson has
                // no importer to string, so it throws its "Can't assign value" error instead.
                if (t == typeof(string))
                {
                    IFormattable f = value as IFormattable;
                    return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
                }
                if (t == typeof(DateTime)) return DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                if (t == typeof(char)) { string sv = value.ToString(); return sv.Length > 0 ? sv[0] : '\0'; }
                return System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                if (e is JsonException) throw;
                throw new JsonException("Can't assign value '" + value + "' (type " + value.GetType() + ") to type " + t, e);
            }
        }

        private static Type ElementType(Type listType)
        {
            Type gl = GenericInterface(listType, typeof(IList<>));
            return gl != null ? gl.GetGenericArguments()[0] : typeof(object);
        }

        private static Type GenericInterface(Type t, Type generic)
        {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == generic) return t;
            foreach (Type i in t.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == generic) return i;
            return null;
        }

        #endregion

        #region object -> text

        public static string ToJson(object obj)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, obj, 0);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, object obj, int depth)
        {
            if (depth > 100) throw new JsonException("Max allowed object depth reached while trying to export from type " + obj.GetType());
            if (obj == null) { sb.Append("null"); return; }

            JsonData data = obj as JsonData;
            if (data != null)
            {
                switch (data.GetJsonType())
                {
                    case JsonType.Object:
                        sb.Append('{');
                        bool first = true;
                        foreach (KeyValuePair<string, JsonData> kv in data.Members)
                        {
                            if (!first) sb.Append(',');
                            first = false;
                            WriteString(sb, kv.Key);
                            sb.Append(':');
                            Write(sb, kv.Value, depth + 1);
                        }
                        sb.Append('}');
                        return;
                    case JsonType.Array:
                        WriteList(sb, data.Elements, depth);
                        return;
                    case JsonType.None:
                        return;
                    default:
                        Write(sb, data.ScalarValue, depth);
                        return;
                }
            }

            string str = obj as string;
            if (str != null) { WriteString(sb, str); return; }
            if (obj is bool) { sb.Append((bool)obj ? "true" : "false"); return; }
            if (obj is double || obj is float || obj is decimal)
            {
                string num = obj is decimal ? ((decimal)obj).ToString(CultureInfo.InvariantCulture)
                                            : System.Convert.ToDouble(obj).ToString("R", CultureInfo.InvariantCulture);
                sb.Append(num);
                if (num.IndexOf('.') < 0 && num.IndexOf('E') < 0 && num.IndexOf('N') < 0 && num.IndexOf('I') < 0) sb.Append(".0");
                return;
            }
            if (obj is Enum) { sb.Append(System.Convert.ToInt64(obj).ToString(CultureInfo.InvariantCulture)); return; }
            if (obj is int || obj is long || obj is short || obj is byte || obj is sbyte || obj is uint || obj is ulong || obj is ushort)
            {
                sb.Append(((IFormattable)obj).ToString(null, CultureInfo.InvariantCulture));
                return;
            }
            if (obj is char) { WriteString(sb, obj.ToString()); return; }
            if (obj is DateTime) { WriteString(sb, ((DateTime)obj).ToString("s", CultureInfo.InvariantCulture)); return; }

            IDictionary dict = obj as IDictionary;
            if (dict != null)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in dict)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    WriteString(sb, System.Convert.ToString(e.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    Write(sb, e.Value, depth + 1);
                }
                sb.Append('}');
                return;
            }

            IEnumerable seq = obj as IEnumerable;
            if (seq != null) { WriteList(sb, seq, depth); return; }

            // a plain object: its public properties and fields
            Type t = obj.GetType();
            sb.Append('{');
            bool firstMember = true;
            foreach (PropertyInfo pi in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!pi.CanRead || pi.GetIndexParameters().Length != 0) continue;
                if (!firstMember) sb.Append(',');
                firstMember = false;
                WriteString(sb, pi.Name);
                sb.Append(':');
                Write(sb, pi.GetValue(obj, null), depth + 1);
            }
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!firstMember) sb.Append(',');
                firstMember = false;
                WriteString(sb, f.Name);
                sb.Append(':');
                Write(sb, f.GetValue(obj), depth + 1);
            }
            sb.Append('}');
        }

        private static void WriteList(StringBuilder sb, IEnumerable items, int depth)
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in items)
            {
                if (!first) sb.Append(',');
                first = false;
                Write(sb, item, depth + 1);
            }
            sb.Append(']');
        }

        /// <summary>Quoted and escaped as LitJson writes strings (characters past ASCII as \uXXXX).</summary>
        private static void WriteString(StringBuilder sb, string str)
        {
            sb.Append('"');
            foreach (char c in str)
            {
                switch (c)
                {
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\b': sb.Append("\\b"); break;
                    default:
                        if (c >= ' ' && c <= '~') sb.Append(c);
                        else sb.Append("\\u").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
                        break;
                }
            }
            sb.Append('"');
        }

        #endregion
    }
}
