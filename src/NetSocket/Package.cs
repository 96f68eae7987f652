/*
 * Turns a byte buffer holding JSON text, which may be zlib-compressed, into a Variant tree through
 * one lazily created instance. unserialize_obj returns null for null or empty input, inflates the
 * buffer when asked, and drops a leading UTF-8 byte-order mark. It then parses the text with
 * LitJson and passes the root to ToVariant. ToVariant recurses over the tree: arrays keep their
 * element order, and each scalar goes into the matching Variant field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cross;
using LitJson;

namespace NetSocket
{
    /// <summary>
    /// 配置数据包：把一个对象包（UTF-8的JSON文本，可先经zlib压缩）还原成Variant树
    /// 对象 -> 字符串键的字典（键全是整数时为整数键字典），数组 -> 数组，数字/字符串/布尔 -> 值
    /// </summary>
    public class Package
    {
        private static Package _ins;
        public static Package ins
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new Package();
                }
                return _ins;
            }
        }

        /// <summary>
        /// 还原对象包
        /// </summary>
        /// <param name="data">包数据</param>
        /// <param name="compressed">数据是否经过zlib压缩</param>
        /// <returns>Variant树，数据为空时返回null</returns>
        public Variant unserialize_obj(byte[] data, bool compressed)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            if (compressed)
            {
                data = Ionic.Zlib.ZlibStream.UncompressBuffer(data);
            }
            int offset = 0;
            // Skip a UTF-8 byte-order mark (EF BB BF) when present so the parser starts at the
            // first real character.
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                offset = 3;
            }
            string text = Encoding.UTF8.GetString(data, offset, data.Length - offset);
            JsonData json = JsonMapper.ToObject(text);
            return ToVariant(json);
        }

        static Variant ToVariant(JsonData json)
        {
            if (json == null)
            {
                return null;
            }
            // A JSON kind matched by none of the branches below leaves this Variant with no field
            // set.
            Variant v = new Variant();
            if (json.IsObject)
            {
                ICollection<string> keys = json.Keys;
                // Starts false for an empty object, so {} becomes a string-keyed dictionary rather
                // than an integer-keyed one.
                bool intKeys = keys.Count > 0;
                foreach (string key in keys)
                {
                    int k;
                    // Round-trip check: "12" passes, but "012", "+12" or " 12" parse to 12 and
                    // print back as "12", so one such key keeps the whole object string-keyed.
                    if (!int.TryParse(key, out k) || k.ToString() != key)
                    {
                        intKeys = false;
                        break;
                    }
                }
                if (intKeys)
                {
                    v.useIntDct();
                    foreach (string key in keys)
                    {
                        v[int.Parse(key)] = ToVariant(json[key]);
                    }
                }
                else
                {
                    v.setToDct();
                    foreach (string key in keys)
                    {
                        v[key] = ToVariant(json[key]);
                    }
                }
            }
            else if (json.IsArray)
            {
                v.setToArray();
                for (int i = 0; i < json.Count; i++)
                {
                    v.pushBack(ToVariant(json[i]));
                }
            }
            else if (json.IsString)
            {
                v._str = (string)json;
            }
            else if (json.IsInt)
            {
                v._int = (int)json;
            }
            else if (json.IsLong)
            {
                // Numbers LitJson holds as long go to _val, not _int.
                v._val = (long)json;
            }
            else if (json.IsDouble)
            {
                v._double = (double)json;
            }
            else if (json.IsBoolean)
            {
                v._bool = (bool)json;
            }
            return v;
        }
    }
}
