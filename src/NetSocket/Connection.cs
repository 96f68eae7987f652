/*
 * Keeps one TCP connection to the game server. Pack builds frames from a type id and payload, with
 * optional zlib compression and a 2- or 4-byte header. SendRaw encrypts frames and writes them
 * under a lock. ReceiveLoop, on a background thread, reads bytes into the Parser, which decrypts
 * them and splits them into DoWorkObject frames queued in _inbox for TryReceive. Open must run
 * before Send or ReceiveLoop, because it creates the parser and socket. Server time is kept
 * separately in static fields: the last synced server time plus the Stopwatch time since then.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Ionic.Zlib;
using NetSocket.Request;

namespace NetSocket
{
    /// <summary>
    /// 与游戏服务器的一条 TCP 连接：分帧、压缩、加密，收包在后台线程，解出的帧放进队列由主线程取走。
    ///
    /// 帧格式（包头见 Protocol_base）：
    ///   信号包  1 字节：00 + cmd(6)                                  （_make_sgn_pkg_header）
    ///   RPC 包  2 字节：01 + comp(1) + 长度高 5 位, 长度低 8 位      （make_rpc_pkg_header，长度 &lt; 8192）
    ///   长包    4 字节：1 + 0 + comp(1) + 长度高 5 位, 长度低 24 位   （make_type_pkg_header，长度 &gt;= 8192）
    ///   包头按小端写出（头的低字节在前），其后为包体，包体长度即头中的长度。
    ///   包体 = 消息类型号(2 字节小端) + 协议字段的 BitsArray 字节；comp=1 时整个包体为 zlib（Ionic.Zlib）压缩后的数据。
    ///   加密时（Crypt 非空），收发两个方向各自把整条字节流（包头与包体）依次过 RC4。
    /// </summary>
    public class Connection
    {
        /// <summary>包体不小于此长度时尝试压缩</summary>
        public const int COMPRESS_MIN = 256;
        /// <summary>RPC 包头能表示的最大长度</summary>
        public const int RPC_MAX_LEN = 0x1FFF;

        #region 服务器时间
        private static readonly Stopwatch _clock = Stopwatch.StartNew();
        private static long _syncServerMs;
        private static long _syncClockMs;
        private static bool _synced;

        /// <summary>当前服务器时间（毫秒，UNIX 纪元）：最近一次同步的服务器时间加上本地流逝的时间；未同步时为本机时间</summary>
        public static long cur_server_ms_tm
        {
            get
            {
                if (!_synced)
                {
                    // Before the first sync, the local UTC clock is used, in milliseconds since
                    // 1970.
                    return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                }
                // For example, a sync to 1,000,000 when the stopwatch read 5,000 gives 1,002,500
                // when it reads 7,500.
                return _syncServerMs + (_clock.ElapsedMilliseconds - _syncClockMs);
            }
        }

        /// <summary>当前服务器时间（毫秒），同 cur_server_ms_tm</summary>
        public static long cur_server_tm
        {
            get { return cur_server_ms_tm; }
        }

        /// <summary>用服务器下发的时间（毫秒）校准</summary>
        public static void SyncServerTime(long serverMs)
        {
            _syncServerMs = serverMs;
            _syncClockMs = _clock.ElapsedMilliseconds;
            _synced = true;
        }
        #endregion

        #region 打包
        /// <summary>把一条消息打成一帧（未加密）</summary>
        public static byte[] Pack(uint msgType, byte[] bits, bool allowCompress = true)
        {
            if (bits == null)
            {
                // A null payload is treated as empty, giving a 2-byte body holding only the type.
                bits = new byte[0];
            }
            byte[] body = new byte[bits.Length + 2];
            // The type is written little-endian and only its low 16 bits are kept.
            body[0] = (byte)(msgType & 0xFF);
            body[1] = (byte)((msgType >> 8) & 0xFF);
            Buffer.BlockCopy(bits, 0, body, 2, bits.Length);
            uint comp = 0;
            // Compression is tried only for bodies of 256 bytes or more, and kept only if the
            // result is smaller. For example, a 300-byte body that compresses to 120 is sent as
            // 120 bytes with comp = 1.
            if (allowCompress && body.Length >= COMPRESS_MIN)
            {
                byte[] z = ZlibStream.CompressBuffer(body);
                if (z.Length < body.Length)
                {
                    body = z;
                    comp = 1;
                }
            }
            byte[] frame;
            // 0x1FFF (8191) is the largest length a 2-byte header can hold; longer bodies get a
            // 4-byte header.
            if (body.Length <= RPC_MAX_LEN)
            {
                uint h = Protocol_base.make_rpc_pkg_header((uint)body.Length, comp);
                frame = new byte[2 + body.Length];
                // The header is written low byte first, as the Parser reads it.
                frame[0] = (byte)(h & 0xFF);
                frame[1] = (byte)((h >> 8) & 0xFF);
                Buffer.BlockCopy(body, 0, frame, 2, body.Length);
            }
            else
            {
                uint h = Protocol_base.make_type_pkg_header((uint)body.Length, comp);
                frame = new byte[4 + body.Length];
                frame[0] = (byte)(h & 0xFF);
                frame[1] = (byte)((h >> 8) & 0xFF);
                frame[2] = (byte)((h >> 16) & 0xFF);
                frame[3] = (byte)((h >> 24) & 0xFF);
                Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            }
            return frame;
        }

        /// <summary>信号包（1 字节）</summary>
        public static byte[] PackSignal(uint cmd)
        {
            return new byte[] { (byte)Protocol_base._make_sgn_pkg_header(cmd) };
        }
        #endregion

        #region 拆包
        /// <summary>
        /// 把收到的字节流拆成帧：可一次喂入半帧或多帧。
        /// 每帧得到一个 DoWorkObject：mess_type 为消息类型号，structbuff 为协议字段的字节，obj 为解压后的整个包体；
        /// 信号包的 mess_type 为信号 cmd，structbuff 为 null。
        /// </summary>
        public class Parser
        {
            private readonly Crypt _decrypt;
            /// <summary>
            /// The buffer starts at 4096 bytes and only grows.
            /// </summary>
            private byte[] _buf = new byte[4096];
            /// <summary>
            /// Number of bytes held in _buf that are already decrypted but not yet used.
            /// </summary>
            private int _len;

            public Parser(Crypt decrypt)
            {
                _decrypt = decrypt;
            }

            public void Feed(byte[] data, int offset, int count, List<DoWorkObject> output)
            {
                if (count <= 0)
                {
                    return;
                }
                if (_len + count > _buf.Length)
                {
                    // Grows to twice its size, or to exactly what is needed if that is larger. For
                    // example, 4096 bytes with 4000 held and 8192 arriving grows to max(8192,
                    // 12192) = 12192.
                    byte[] nb = new byte[Math.Max(_buf.Length * 2, _len + count)];
                    Buffer.BlockCopy(_buf, 0, nb, 0, _len);
                    _buf = nb;
                }
                Buffer.BlockCopy(data, offset, _buf, _len, count);
                if (_decrypt != null)
                {
                    // Only the newly added bytes are decrypted. The stream cipher must see each
                    // byte once and in order, and bytes left from earlier calls are already plain
                    // text.
                    _decrypt.Update(_buf, _len, count);
                }
                _len += count;

                int pos = 0;
                while (pos < _len)
                {
                    byte b0 = _buf[pos];
                    int headLen;
                    int bodyLen;
                    bool comp = (b0 & 0x20) != 0;
                    // Top bits pick the header: 0x80 means 4 bytes; otherwise 0x40 means 2 bytes;
                    // otherwise it is a 1-byte signal. Bit 0x20 is the compression flag.
                    if ((b0 & 0x80) != 0)
                    {
                        headLen = 4;
                        // If the header is incomplete, parsing stops. pos stays at the start of
                        // the frame, and the frame is parsed again on the next Feed.
                        if (_len - pos < headLen) break;
                        // The low 5 bits of b0 are the top bits, and bytes 1 to 3 are read
                        // little-endian. For example, 80 00 20 00 gives 0x2000 = 8192.
                        bodyLen = ((b0 & 0x1F) << 24) | _buf[pos + 1] | (_buf[pos + 2] << 8) | (_buf[pos + 3] << 16);
                    }
                    else if ((b0 & 0x40) != 0)
                    {
                        headLen = 2;
                        if (_len - pos < headLen) break;
                        // For example, b0 = 0x41 and b1 = 0x10 give (1 << 8) | 16 = 272,
                        // uncompressed.
                        bodyLen = ((b0 & 0x1F) << 8) | _buf[pos + 1];
                    }
                    else
                    {
                        DoWorkObject sig = new DoWorkObject();
                        // The signal command is the low 6 bits; obj and structbuff stay null.
                        sig.mess_type = (ushort)(b0 & 0x3F);
                        output.Add(sig);
                        pos += 1;
                        continue;
                    }
                    // If the body has not fully arrived, parsing waits in the same way as for an
                    // incomplete header.
                    if (_len - pos < headLen + bodyLen) break;

                    byte[] body = new byte[bodyLen];
                    Buffer.BlockCopy(_buf, pos + headLen, body, 0, bodyLen);
                    pos += headLen + bodyLen;
                    if (comp)
                    {
                        // Decompression happens after the frame is used up, so its compressed
                        // length is what advances pos.
                        body = ZlibStream.UncompressBuffer(body);
                    }
                    if (body.Length < 2)
                    {
                        // This throws out of Feed; ReceiveLoop catches it, logs it, and closes the
                        // connection.
                        throw new IOException("package body too short: " + body.Length);
                    }
                    DoWorkObject w = new DoWorkObject();
                    w.obj = body;
                    w.mess_type = (ushort)(body[0] | (body[1] << 8));
                    w.structbuff = new byte[body.Length - 2];
                    Buffer.BlockCopy(body, 2, w.structbuff, 0, body.Length - 2);
                    output.Add(w);
                }
                if (pos > 0)
                {
                    // The unused tail is moved to the start of the buffer, so the next frame
                    // begins at index 0.
                    Buffer.BlockCopy(_buf, pos, _buf, 0, _len - pos);
                    _len -= pos;
                }
            }
        }
        #endregion

        private Socket _socket;
        private Crypt _encrypt;
        private Parser _parser;
        private readonly object _sendLock = new object();
        /// <summary>
        /// volatile because Close writes it on one thread while ReceiveLoop reads it on another.
        /// </summary>
        private volatile bool _closed;

        /// <summary>收到的帧（收包线程放入，主线程取走）</summary>
        private readonly Queue<DoWorkObject> _inbox = new Queue<DoWorkObject>();

        public bool Connected
        {
            get { return !_closed && _socket != null && _socket.Connected; }
        }

        /// <summary>连上服务器（阻塞，失败抛出 SocketException）；encrypt/decrypt 为空时不加密</summary>
        public void Open(string ip, int port, Crypt encrypt, Crypt decrypt, int timeoutMs)
        {
            _encrypt = encrypt;
            _parser = new Parser(decrypt);
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.NoDelay = true;
            IAsyncResult ar = s.BeginConnect(ip, port, null, null);
            // Open blocks for up to timeoutMs. On timeout the socket is closed and a TimedOut
            // SocketException is thrown; EndConnect throws any other connect failure.
            if (!ar.AsyncWaitHandle.WaitOne(timeoutMs))
            {
                s.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            s.EndConnect(ar);
            // _socket and _closed change only after a successful connect.
            _socket = s;
            _closed = false;
        }

        /// <summary>发一条消息（任意线程）</summary>
        public void Send(uint msgType, byte[] bits)
        {
            SendRaw(Pack(msgType, bits));
        }

        /// <summary>发一帧已打好的字节（加密后写出）</summary>
        public void SendRaw(byte[] frame)
        {
            // The lock keeps each frame's encryption and write together, so the cipher state and
            // the bytes of two frames cannot mix.
            lock (_sendLock)
            {
                if (!Connected)
                {
                    throw new IOException("not connected");
                }
                if (_encrypt != null)
                {
                    // Encrypts in place, so the caller's array is changed.
                    _encrypt.Update(frame, 0, frame.Length);
                }
                int sent = 0;
                // Socket.Send may write only part of the frame, so it loops until every byte is
                // written.
                while (sent < frame.Length)
                {
                    sent += _socket.Send(frame, sent, frame.Length - sent, SocketFlags.None);
                }
            }
        }

        /// <summary>收包循环（在收包线程里调用），连接断开时返回</summary>
        public void ReceiveLoop()
        {
            byte[] buf = new byte[8192];
            List<DoWorkObject> frames = new List<DoWorkObject>();
            try
            {
                while (!_closed)
                {
                    // Blocks until data arrives; a return of 0 means the server closed the
                    // connection.
                    int n = _socket.Receive(buf, 0, buf.Length, SocketFlags.None);
                    if (n <= 0)
                    {
                        break;
                    }
                    frames.Clear();
                    _parser.Feed(buf, 0, n, frames);
                    if (frames.Count > 0)
                    {
                        // The whole batch is queued under one lock, so frames come out in the
                        // order received.
                        lock (_inbox)
                        {
                            foreach (DoWorkObject f in frames)
                            {
                                _inbox.Enqueue(f);
                            }
                        }
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                // Errors are logged only when the connection was not closed on purpose.
                if (!_closed)
                {
                    UnityEngine.Debug.LogError("Connection: bad data from server, closing: " + e.Message);
                }
            }
            // On every exit the connection is marked closed, so Connected becomes false and later
            // sends throw.
            _closed = true;
            try
            {
                _socket.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>取出一帧（主线程）</summary>
        public bool TryReceive(out DoWorkObject work)
        {
            // Never waits; returns false when the queue is empty.
            lock (_inbox)
            {
                if (_inbox.Count > 0)
                {
                    work = _inbox.Dequeue();
                    return true;
                }
            }
            work = null;
            return false;
        }

        public void Close()
        {
            // Set first, so the receive thread treats the exceptions from shutdown as a normal
            // end.
            _closed = true;
            Socket s = _socket;
            if (s != null)
            {
                try
                {
                    // Shutdown may throw on a socket that is already closed or was never
                    // connected; that is ignored.
                    s.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                s.Close();
            }
        }
    }
}
