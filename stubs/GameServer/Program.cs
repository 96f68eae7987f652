// Stand-in for the game's servers (login over HTTP, game over TCP), for running the client on one machine.
// It speaks the client's framing (see src/NetSocket/Connection.cs) and answers what a script file says.
// It knows no game rules: which messages answer which request, and what is pushed, all come from the script.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>Bit packing of the client's BitsArray: low bits first, bytes filled from bit 0.</summary>
    public class Bits
    {
        private readonly List<byte> _bytes = new List<byte>();
        private int _bitPos;

        public void WriteUInt(ulong v, int bits)
        {
            for (int i = 0; i < bits; i++)
            {
                if (_bitPos == 0) _bytes.Add(0);
                if (((v >> i) & 1) != 0) _bytes[_bytes.Count - 1] |= (byte)(1 << _bitPos);
                _bitPos = (_bitPos + 1) & 7;
            }
        }
        public void WriteBool(bool b) { WriteUInt(b ? 1UL : 0UL, 1); }
        public void WriteInt(long v, int bits)
        {
            WriteBool(v < 0);
            WriteUInt((ulong)Math.Abs(v), bits - 1);
        }
        public void WriteStr(string s)
        {
            _bitPos = 0;
            _bytes.AddRange(Encoding.UTF8.GetBytes(s ?? ""));
            _bytes.Add(0);
        }
        public byte[] ToArray() { return _bytes.ToArray(); }
    }

    public class BitReader
    {
        private readonly byte[] _b;
        private int _pos, _bit;
        public BitReader(byte[] b) { _b = b; }
        public ulong ReadUInt(int bits)
        {
            ulong v = 0;
            for (int i = 0; i < bits; i++)
            {
                if (_pos >= _b.Length) throw new EndOfStreamException();
                if ((_b[_pos] & (1 << _bit)) != 0) v |= 1UL << i;
                if (++_bit == 8) { _bit = 0; _pos++; }
            }
            return v;
        }
        public bool ReadBool() { return ReadUInt(1) != 0; }
        public long ReadInt(int bits)
        {
            bool neg = ReadBool();
            long m = (long)ReadUInt(bits - 1);
            return neg ? -m : m;
        }
        public string ReadStr()
        {
            if (_bit > 0) { _pos++; _bit = 0; }
            int end = Array.IndexOf(_b, (byte)0, _pos);
            if (end < 0) throw new EndOfStreamException();
            string s = Encoding.UTF8.GetString(_b, _pos, end - _pos);
            _pos = end + 1;
            return s;
        }
    }

    /// <summary>RC4 as the client's _ARCFourSecurity does it: key schedule, then 5 keystream bytes dropped.</summary>
    public class Rc4
    {
        private readonly byte[] _s = new byte[256];
        private int _i, _j;
        public Rc4(byte[] key)
        {
            for (int k = 0; k < 256; k++) _s[k] = (byte)k;
            int j = 0;
            for (int k = 0; k < 256; k++)
            {
                j = (j + _s[k] + key[k % key.Length]) & 0xFF;
                byte t = _s[k]; _s[k] = _s[j]; _s[j] = t;
            }
            Apply(new byte[5], 0, 5);
        }
        public void Apply(byte[] d, int off, int n)
        {
            for (int k = off; k < off + n; k++)
            {
                _i = (_i + 1) & 0xFF;
                _j = (_j + _s[_i]) & 0xFF;
                byte t = _s[_i]; _s[_i] = _s[_j]; _s[_j] = t;
                d[k] ^= _s[(_s[_i] + _s[_j]) & 0xFF];
            }
        }
    }

    /// <summary>The client's frames: rpc (2-byte header, len &lt; 8192), long (4-byte header), signal (1 byte).</summary>
    public static class Framing
    {
        public static byte[] Pack(uint type, byte[] bits)
        {
            byte[] body = new byte[bits.Length + 2];
            body[0] = (byte)type; body[1] = (byte)(type >> 8);
            Buffer.BlockCopy(bits, 0, body, 2, bits.Length);
            int comp = 0;
            if (body.Length >= 256)
            {
                MemoryStream ms = new MemoryStream();
                using (ZLibStream z = new ZLibStream(ms, CompressionLevel.Optimal, true)) z.Write(body, 0, body.Length);
                if (ms.Length < body.Length) { body = ms.ToArray(); comp = 1; }
            }
            int len = body.Length;
            byte[] head = len <= 0x1FFF
                ? new byte[] { (byte)(0x40 | (comp << 5) | ((len >> 8) & 0x1F)), (byte)len }
                : new byte[] { (byte)(0x80 | (comp << 5) | ((len >> 24) & 0x1F)), (byte)len, (byte)(len >> 8), (byte)(len >> 16) };
            return head.Concat(body).ToArray();
        }

        /// <summary>Takes whole frames off the front of buf; returns (type, bits) for each; signals get bits = null.</summary>
        public static List<KeyValuePair<uint, byte[]>> Unpack(List<byte> buf)
        {
            List<KeyValuePair<uint, byte[]>> res = new List<KeyValuePair<uint, byte[]>>();
            while (buf.Count > 0)
            {
                byte b0 = buf[0];
                int head, len;
                if ((b0 & 0x80) != 0) { head = 4; if (buf.Count < 4) break; len = ((b0 & 0x1F) << 24) | buf[1] | (buf[2] << 8) | (buf[3] << 16); }
                else if ((b0 & 0x40) != 0) { head = 2; if (buf.Count < 2) break; len = ((b0 & 0x1F) << 8) | buf[1]; }
                else { res.Add(new KeyValuePair<uint, byte[]>((uint)(b0 & 0x3F), null)); buf.RemoveAt(0); continue; }
                if (buf.Count < head + len) break;
                byte[] body = buf.GetRange(head, len).ToArray();
                buf.RemoveRange(0, head + len);
                if ((b0 & 0x20) != 0)
                {
                    MemoryStream outp = new MemoryStream();
                    using (ZLibStream z = new ZLibStream(new MemoryStream(body), CompressionMode.Decompress)) z.CopyTo(outp);
                    body = outp.ToArray();
                }
                res.Add(new KeyValuePair<uint, byte[]>((uint)(body[0] | (body[1] << 8)), body.Skip(2).ToArray()));
            }
            return res;
        }
    }

    public static class ScriptFields
    {
        /// <summary>Writes a message's fields, in wire order, as the script lists them.</summary>
        public static byte[] Encode(JsonElement fields)
        {
            Bits b = new Bits();
            if (fields.ValueKind != JsonValueKind.Array) return b.ToArray();
            foreach (JsonElement f in fields.EnumerateArray())
            {
                string kind = f[0].GetString();
                switch (kind)
                {
                    case "uint": b.WriteUInt(f[2].GetUInt64(), f[1].GetInt32()); break;
                    case "int": b.WriteInt(f[2].GetInt64(), f[1].GetInt32()); break;
                    case "bool": b.WriteBool(f[1].GetBoolean()); break;
                    case "str": b.WriteStr(f[1].GetString()); break;
                    case "present": b.WriteBool(true); break;
                    case "now_s": b.WriteUInt((ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), f[1].GetInt32()); break;
                    case "now_ms": b.WriteUInt((ulong)(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() % 1000), f[1].GetInt32()); break;
                    case "absent": for (int i = 0, n = f.GetArrayLength() > 1 ? f[1].GetInt32() : 1; i < n; i++) b.WriteBool(false); break;
                    default: throw new InvalidDataException("unknown field kind " + kind);
                }
            }
            return b.ToArray();
        }

        /// <summary>Does a request's payload match the "when" list (fields read in order, null = any)?</summary>
        public static bool Matches(JsonElement when, byte[] bits)
        {
            if (when.ValueKind != JsonValueKind.Array) return true;
            BitReader r = new BitReader(bits);
            try
            {
                foreach (JsonElement f in when.EnumerateArray())
                {
                    string kind = f[0].GetString();
                    JsonElement want = f[f.GetArrayLength() - 1];
                    object got;
                    switch (kind)
                    {
                        case "uint": got = (long)r.ReadUInt(f[1].GetInt32()); break;
                        case "int": got = r.ReadInt(f[1].GetInt32()); break;
                        case "bool": got = r.ReadBool(); break;
                        case "str": got = r.ReadStr(); break;
                        default: throw new InvalidDataException("unknown field kind " + kind);
                    }
                    if (want.ValueKind == JsonValueKind.Null || f.GetArrayLength() < (kind == "uint" || kind == "int" ? 3 : 2)) continue;
                    if (got is long l ? l != want.GetInt64() : got is bool bo ? bo != want.GetBoolean() : (string)got != want.GetString()) return false;
                }
            }
            catch (EndOfStreamException) { return false; }
            return true;
        }
    }

    public class Server
    {
        public const uint LoginRequestType = 10001;   // c2s_login: uid uint(32), token str
        private static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly JsonElement _script;
        private readonly string _httpHost, _tcpHost, _filesDir;
        private readonly int _tcpPort;
        private readonly Dictionary<string, Tuple<string, uint>> _tickets = new Dictionary<string, Tuple<string, uint>>();
        private readonly Dictionary<string, uint> _tokens = new Dictionary<string, uint>();
        private readonly HashSet<int> _answered = new HashSet<int>();   // the request rules answered once ("then" answers after)
        private readonly object _lock = new object();

        public Server(JsonElement script, string http, string tcp, string filesDir)
        {
            _script = script; _httpHost = http; _filesDir = filesDir;
            int i = tcp.LastIndexOf(':');
            _tcpHost = tcp.Substring(0, i); _tcpPort = int.Parse(tcp.Substring(i + 1));
        }

        private JsonElement Get(string name)
        {
            JsonElement e;
            return _script.ValueKind == JsonValueKind.Object && _script.TryGetProperty(name, out e) ? e : default(JsonElement);
        }

        private static void Log(string s) { Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s); }

        // ---------------- HTTP ----------------
        public void RunHttp()
        {
            HttpListener l = new HttpListener();
            l.Prefixes.Add("http://" + _httpHost + "/");
            l.Start();
            Log("http on " + _httpHost + ", files from " + _filesDir);
            while (true)
            {
                HttpListenerContext ctx = l.GetContext();
                ThreadPool.QueueUserWorkItem(_ => { try { Serve(ctx); } catch (Exception e) { Log("http error: " + e.Message); } });
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            Dictionary<string, string> q = ParseQuery(ctx.Request.Url.Query.TrimStart('?'));
            if (ctx.Request.HasEntityBody)
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                foreach (KeyValuePair<string, string> kv in ParseQuery(body)) q[kv.Key] = kv.Value;
            }
            Log("http " + ctx.Request.HttpMethod + " " + path + (q.Count > 0 ? " " + string.Join("&", q.Where(kv => kv.Key != "pwd").Select(kv => kv.Key + "=" + kv.Value)) : ""));
            string text;
            if (path == "/login") text = Login(q);
            else if (path == "/sdklogin") text = "{\"r\":\"-1\"}";
            else if (path == "/enter") text = Enter(q);
            else if (path.EndsWith("/Anouncement.txt")) text = "{\"AnouncementUrl\":\"http://" + _httpHost + "/uploads/anouncement.txt\"}";   // the channel's: where the notice is
            else { ServeFile(ctx, path); return; }
            Reply(ctx, 200, Encoding.UTF8.GetBytes(text), "application/json");
        }

        private static Dictionary<string, string> ParseQuery(string s)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (string part in s.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = part.IndexOf('=');
                string k = WebUtility.UrlDecode(i < 0 ? part : part.Substring(0, i));
                d[k] = i < 0 ? "" : WebUtility.UrlDecode(part.Substring(i + 1));
            }
            return d;
        }

        /// <summary>Account login: the server list, or {"r":"-1"} for an unknown account or a wrong password.</summary>
        private string Login(Dictionary<string, string> q)
        {
            string unm, pwd;
            q.TryGetValue("unm", out unm); q.TryGetValue("pwd", out pwd);
            JsonElement accounts = Get("accounts");
            if (accounts.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement a in accounts.EnumerateArray())
                {
                    if (a.GetProperty("unm").GetString() != unm) continue;
                    if (a.GetProperty("pwd").GetString() != pwd) break;
                    string ticket = Guid.NewGuid().ToString("N");
                    lock (_lock) _tickets[ticket] = Tuple.Create(unm, a.GetProperty("uid").GetUInt32());
                    StringBuilder sb = new StringBuilder("{");
                    int n = 0;
                    foreach (JsonElement s in Get("servers").EnumerateArray())
                    {
                        int sid = s.GetProperty("sid").GetInt32();
                        if (n > 0) sb.Append(',');
                        sb.Append('"').Append(n++).Append("\":{\"sid\":").Append(sid)
                          .Append(",\"srv_name\":").Append(JsonSerializer.Serialize(s.GetProperty("srv_name").GetString(), Plain))
                          .Append(",\"url\":").Append(JsonSerializer.Serialize("http://" + _httpHost + "/enter?sid=" + sid + "&t=" + ticket, Plain)).Append('}');
                    }
                    return sb.Append('}').ToString();
                }
            }
            return "{\"r\":\"-1\"}";
        }

        /// <summary>Enter a server: where the game server is, and the token/uid to log in with.</summary>
        private string Enter(Dictionary<string, string> q)
        {
            string t;
            Tuple<string, uint> acc = null;
            lock (_lock) if (q.TryGetValue("t", out t)) _tickets.TryGetValue(t, out acc);
            if (acc == null) return "-1";
            string token = Guid.NewGuid().ToString("N");
            lock (_lock) _tokens[token] = acc.Item2;
            return "{\"server_ip\":\"" + _tcpHost + "\",\"server_port\":" + _tcpPort + ",\"token\":\"" + token + "\",\"uid\":" + acc.Item2 + "}";
        }

        private void ServeFile(HttpListenerContext ctx, string path)
        {
            string full = Path.GetFullPath(Path.Combine(_filesDir, WebUtility.UrlDecode(path).TrimStart('/')));
            if (!full.StartsWith(Path.GetFullPath(_filesDir)) || !File.Exists(full)) { Reply(ctx, 404, Encoding.UTF8.GetBytes("not found"), "text/plain"); return; }
            Reply(ctx, 200, File.ReadAllBytes(full), "application/octet-stream");
        }

        private static void Reply(HttpListenerContext ctx, int code, byte[] data, string type)
        {
            ctx.Response.StatusCode = code;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        // ---------------- TCP ----------------
        public void RunTcp()
        {
            TcpListener l = new TcpListener(IPAddress.Parse(_tcpHost), _tcpPort);
            l.Start();
            Log("tcp on " + _tcpHost + ":" + _tcpPort);
            while (true)
            {
                TcpClient c = l.AcceptTcpClient();
                Thread th = new Thread(() => { try { Client(c); } catch (Exception e) { Log("client error: " + e.Message); } finally { c.Close(); } });
                th.IsBackground = true;
                th.Start();
            }
        }

        private void Client(TcpClient c)
        {
            NetworkStream ns = c.GetStream();
            Rc4 dec = null, enc = null;
            JsonElement sec = Get("security");
            if (sec.ValueKind == JsonValueKind.Object && sec.GetProperty("type").GetInt32() != 0)
            {
                byte[] key = Encoding.UTF8.GetBytes(sec.GetProperty("key").GetString());
                dec = new Rc4(key); enc = new Rc4(key);
            }
            object sendLock = new object();
            bool closed = false;
            Action<JsonElement> send = msgs =>
            {
                if (msgs.ValueKind != JsonValueKind.Array) return;
                foreach (JsonElement m in msgs.EnumerateArray())
                {
                    uint type = m.GetProperty("type").GetUInt32();
                    JsonElement f;
                    byte[] frame = Framing.Pack(type, ScriptFields.Encode(m.TryGetProperty("fields", out f) ? f : default(JsonElement)));
                    lock (sendLock)
                    {
                        if (closed) return;
                        if (enc != null) enc.Apply(frame, 0, frame.Length);
                        ns.Write(frame, 0, frame.Length);
                    }
                    JsonElement nm;
                    Log("  -> " + type + (m.TryGetProperty("name", out nm) ? " " + nm.GetString() : "") + " (" + frame.Length + " bytes)");
                }
            };
            Log("client connected " + c.Client.RemoteEndPoint);

            List<byte> buf = new List<byte>();
            byte[] rb = new byte[8192];
            bool loggedIn = false;
            try
            {
                while (true)
                {
                    int n = ns.Read(rb, 0, rb.Length);
                    if (n <= 0) break;
                    if (dec != null) dec.Apply(rb, 0, n);
                    buf.AddRange(rb.Take(n));
                    foreach (KeyValuePair<uint, byte[]> fr in Framing.Unpack(buf))
                    {
                        if (fr.Value == null) { Log("<- signal " + fr.Key); continue; }
                        Log("<- " + fr.Key + " [" + BitConverter.ToString(fr.Value) + "]");
                        if (!loggedIn)
                        {
                            if (fr.Key != LoginRequestType || !CheckLogin(fr.Value)) { Log("login refused, closing"); return; }
                            loggedIn = true;
                            Answer(fr.Key, fr.Value, send);
                            send(Get("on_connect"));
                            StartPushes(send, () => closed, () => { Log("closing the connection (script)"); c.Client.Shutdown(SocketShutdown.Both); });
                            continue;
                        }
                        Answer(fr.Key, fr.Value, send);
                    }
                }
            }
            finally
            {
                lock (sendLock) closed = true;
                Log("client closed");
            }
        }

        private bool CheckLogin(byte[] bits)
        {
            BitReader r = new BitReader(bits);
            uint uid = (uint)r.ReadUInt(32);
            string token = r.ReadStr();
            uint want;
            lock (_lock) return _tokens.TryGetValue(token, out want) && want == uid;
        }

        private void Answer(uint type, byte[] bits, Action<JsonElement> send)
        {
            JsonElement rules = Get("requests");
            if (rules.ValueKind != JsonValueKind.Array) return;
            int n = 0;
            foreach (JsonElement rule in rules.EnumerateArray())
            {
                n++;
                if (rule.GetProperty("type").GetUInt32() != type) continue;
                JsonElement when, then;
                if (!ScriptFields.Matches(rule.TryGetProperty("when", out when) ? when : default(JsonElement), bits)) continue;
                bool again;
                lock (_lock) again = !_answered.Add(n);
                send(again && rule.TryGetProperty("then", out then) ? then : rule.GetProperty("send"));
            }
        }

        private void StartPushes(Action<JsonElement> send, Func<bool> closed, Action drop)
        {
            JsonElement pushes = Get("push");
            if (pushes.ValueKind != JsonValueKind.Array) return;
            foreach (JsonElement p in pushes.EnumerateArray())
            {
                JsonElement pp = p;
                double after = pp.GetProperty("after").GetDouble();
                Thread th = new Thread(() =>
                {
                    Thread.Sleep(TimeSpan.FromSeconds(after));
                    if (closed()) return;
                    JsonElement msgs, close;
                    try
                    {
                        if (pp.TryGetProperty("send", out msgs)) send(msgs);
                        if (pp.TryGetProperty("close", out close) && close.GetBoolean()) drop();
                    }
                    catch (Exception e) { Log("push failed: " + e.Message); }
                });
                th.IsBackground = true;
                th.Start();
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string http = "127.0.0.1:8080", tcp = "127.0.0.1:9000", script = null, files = "assets/server";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--http": http = args[i + 1]; break;
                    case "--tcp": tcp = args[i + 1]; break;
                    case "--script": script = args[i + 1]; break;
                    case "--files": files = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: GameServer --http HOST:PORT --tcp HOST:PORT [--script FILE] [--files DIR]"); return 2;
                }
            }
            JsonElement doc = script == null ? default(JsonElement)
                : JsonDocument.Parse(File.ReadAllText(script), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement;
            Server s = new Server(doc, http, tcp, files);
            Thread h = new Thread(s.RunHttp) { IsBackground = true };
            h.Start();
            s.RunTcp();
            return 0;
        }
    }
}
