/*
 * Checks the network layer from several sides. Dispatcher's mapping between MessagePortal classes
 * and type numbers is checked in both directions. Connection.Pack and Connection.Parser are
 * checked across an encrypted stream fed in pieces, and GameServer's Framing and ScriptFields read
 * back a request packed by the client. A loopback GameServer is taken through HTTP login and a TCP
 * connect, after which a pushed message reaches RankData through NetworkManager.Update. NewCrypt
 * gives each side a fresh cipher with the script's key, so encryptor and decryptor start from the
 * same state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using Xunit;

namespace Game.Tests
{
    /// <summary>Network layer: message table, the client's framing, requests read by the server stand-in, messages reaching handlers.</summary>
    public class NetworkTests
    {
        [Fact]
        public void EveryMessagePortalTypeMapsToExactlyOneClassOfThatType()
        {
            // Passing false means only classes carrying the attribute themselves are counted, not
            // subclasses of one.
            List<Type> portals = typeof(Protocol_base).Assembly.GetTypes()
                .Where(t => t.GetCustomAttribute<MessagePortalAttribute>(false) != null).ToList();
            // A lower bound makes the test fail if reflection finds no or few classes.
            Assert.True(portals.Count >= 100, portals.Count + " message classes");
            foreach (Type t in portals)
            {
                uint type = Dispatcher.GetMessageType(t);
                Type mapped = Dispatcher.GetMessageClass(type);
                // Going class to number to class must return the same class; two classes sharing a
                // number would map to the other one.
                Assert.True(mapped == t, "type " + type + " of " + t.Name + " maps to " + (mapped == null ? "nothing" : mapped.Name));
                // Creating the instance needs a parameterless constructor on every portal class.
                Assert.Equal(type, ((Protocol_base)Activator.CreateInstance(t)).getType());   // the class's own type number agrees
            }
        }

        [Fact]
        public void ClientFrames_ReadBackWholeCompressedLongEncryptedSplitAndSeveralInOneRead()
        {
            // Three payloads pick different frame forms: a tiny one, repetitive text that
            // compresses, and 9000 seeded random bytes that do not.
            byte[] small = { 1, 2, 3 };
            byte[] text = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("队伍变化 team ", 60)));
            byte[] noise = new byte[9000];
            new Random(7).NextBytes(noise);
            byte[][] frames = { Connection.Pack(50136, small), Connection.Pack(50061, text), Connection.Pack(50073, noise), Connection.Pack(50070, small) };
            // The top bits of the first byte select the form: 0x40 plain, 0x20 added for
            // compressed, 0x80 under mask 0xC0 for the long form.
            Assert.Equal(0x40, frames[0][0] & 0xE0);          // rpc header, not compressed
            Assert.Equal(0x60, frames[1][0] & 0xE0);          // rpc header, compressed
            Assert.True(frames[1].Length < text.Length);
            // 9000 bytes exceed 8191, the largest length the short header holds, so the long
            // header is used.
            Assert.Equal(0x80, frames[2][0] & 0xC0);          // long header (incompressible, > 8191)

            // the sender encrypts frame after frame as one stream
            Crypt enc = NewCrypt();
            var stream = new List<byte>();
            foreach (byte[] f in frames)
            {
                // Update works on the buffer it is given, so a copy keeps frames as plain bytes
                // whose lengths are used below.
                byte[] c = (byte[])f.Clone();
                enc.Update(c, 0, c.Length);
                stream.AddRange(c);
            }
            byte[] wire = stream.ToArray();

            // A second fresh cipher, because decryption must start from the same state the
            // sender's encryption did.
            var parser = new Connection.Parser(NewCrypt());
            var got = new List<DoWorkObject>();
            // With cut1 the parser gets frames 0 and 1 whole and 100 bytes of frame 2, so it
            // yields two messages and keeps the rest pending.
            int cut1 = frames[0].Length + frames[1].Length + 100;                     // two whole frames and part of the third
            // With cut2, frame 2 completes and one byte of frame 3's header is left over, which
            // the parser must hold until the next call.
            int cut2 = frames[0].Length + frames[1].Length + frames[2].Length + 1;    // the rest of it and one byte of a 2-byte header
            parser.Feed(wire, 0, cut1, got);
            Assert.Equal(2, got.Count);
            parser.Feed(wire, cut1, cut2 - cut1, got);
            Assert.Equal(3, got.Count);
            parser.Feed(wire, cut2, wire.Length - cut2, got);
            // All four come out in send order with payloads equal to the originals, so compression
            // and decryption were undone.
            Assert.Equal(new uint[] { 50136, 50061, 50073, 50070 }, got.Select(w => (uint)w.mess_type).ToArray());
            Assert.Equal(small, got[0].structbuff);
            Assert.Equal(text, got[1].structbuff);
            Assert.Equal(noise, got[2].structbuff);
            Assert.Equal(small, got[3].structbuff);
        }

        [Fact]
        public void RequestEncodedByTheClientIsDecodedByTheServerStandIn()
        {
            // a long name makes the frame compressed: Ionic's zlib on the client, the stand-in's own on the other side
            string name = string.Concat(Enumerable.Repeat("英雄", 60));
            // A negative camp checks that the signed field keeps its sign through the round trip.
            var req = new c2s_creat_char { name = name, carr = 3, sex = 1, camp = -2 };
            byte[] frame = Connection.Pack(req.getType(), req.writebyte());
            // Bit 0x20 is the compressed flag checked in the framing test.
            Assert.NotEqual(0, frame[0] & 0x20);

            List<KeyValuePair<uint, byte[]>> read = GameServer.Framing.Unpack(new List<byte>(frame));
            Assert.Single(read);
            Assert.Equal(10018u, read[0].Key);
            // The fields are the name, then 3, 1 and -2 in 4, 2 and 4 bits; the second check, with
            // 2 for -2, must fail, showing the sign is compared.
            Assert.True(GameServer.ScriptFields.Matches(Fields("[\"str\", \"" + name + "\"], [\"uint\", 4, 3], [\"uint\", 2, 1], [\"int\", 4, -2]"), read[0].Value));
            Assert.False(GameServer.ScriptFields.Matches(Fields("[\"str\", \"" + name + "\"], [\"uint\", 4, 3], [\"uint\", 2, 1], [\"int\", 4, 2]"), read[0].Value));
        }

        [Fact]
        public async Task MessagePushedByALoopbackServerReachesTheModulesRegisteredHandler()
        {
            // After the delay the server pushes 50073 with the values the assertions read back:
            // rank type 27, max count 50, own index -1.
            const string script = @"{
              ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
              ""servers"": [ { ""sid"": 1, ""srv_name"": ""local"" } ],
              ""security"": { ""type"": 1, ""key"": ""abc123"" },
              ""requests"": [ { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [ [""int"", 8, 0], [""absent"", 2] ] } ] } ],
              ""push"": [ { ""after"": 0.1, ""send"": [ { ""type"": 50073, ""name"": ""s2c_get_rank_info_res"", ""fields"": [
                [""uint"", 8, 27], [""uint"", 8, 1], [""uint"", 16, 0], [""uint"", 16, 50], [""int"", 16, -1],
                [""uint"", 32, 0], [""uint"", 32, 0], [""present""], [""uint"", 16, 0] ] } ] } ]
            }";
            // Port 0 lets the system pick free ports for the HTTP and TCP listeners.
            string http = "127.0.0.1:" + FreePort(), tcp = "127.0.0.1:" + FreePort();
            var server = new GameServer.Server(JsonDocument.Parse(script).RootElement, http, tcp, AppContext.BaseDirectory);
            new Thread(server.RunHttp) { IsBackground = true }.Start();
            new Thread(server.RunTcp) { IsBackground = true }.Start();

            // account login and enter, as SystemManager does over HTTP: the game server's address, token and uid
            JsonElement enter;
            using (var web = new HttpClient())
            {
                HttpResponseMessage res = null;
                // Attempts with i below 20 are caught and retried after 50 ms; a failure at i = 20
                // escapes and fails the test.
                for (int i = 0; res == null; i++)   // the listener thread may not be up yet
                {
                    try { res = await web.PostAsync("http://" + http + "/login", new StringContent("unm=test&pwd=123", Encoding.UTF8, "application/x-www-form-urlencoded")); }
                    catch (HttpRequestException) when (i < 20) { await Task.Delay(50); }
                }
                // The login reply's entry "0" holds the URL whose response gives the game server's
                // address, token and uid.
                string url = JsonDocument.Parse(await res.Content.ReadAsStringAsync()).RootElement.GetProperty("0").GetProperty("url").GetString();
                enter = JsonDocument.Parse(await web.GetStringAsync(url)).RootElement;
            }

            // Creating it before connecting means its handler is registered before the push
            // arrives.
            var rank = new RankData();   // the data module registers its handlers when created
            // ClientHandle is shared, so the ciphers set here are cleared in finally for other
            // tests.
            NetworkManager net = NetworkManager.ClientHandle;
            net.encrypt = NewCrypt();
            net.decrypt = NewCrypt();
            try
            {
                net.Connect(enter.GetProperty("server_ip").GetString(), enter.GetProperty("server_port").GetInt32(),
                    enter.GetProperty("token").GetString(), enter.GetProperty("uid").GetUInt32());
                var clock = Stopwatch.StartNew();
                // Polls for up to 10 seconds; Update runs the received messages' handlers on this
                // thread.
                while (rank.curRankData == null && clock.Elapsed.TotalSeconds < 10)
                {
                    net.Update();   // the main thread's per-frame hand-over
                    Thread.Sleep(10);
                }
                Assert.NotNull(rank.curRankData);
                Assert.Equal(27u, rank.curRankData.rnk_tp);
                Assert.Equal(-1, rank.curRankData.self_idx);
                Assert.Equal(50u, rank.curRankData.max_cnt);
                Assert.True(net.IsConnected);
            }
            finally
            {
                net.Disconnect();
                net.encrypt = null;
                net.decrypt = null;
            }
        }

        [Fact]
        public void Dispatcher_RoutesBySubtypeAndARecreatedModuleTakesOverItsHandlers()
        {
            var old = new PlyMsgModule();
            var current = new PlyMsgModule();
            try
            {
                // Both modules register for subtype 10, but only current receives it, so a later
                // registration replaces the earlier one; subtype 11 has no handler.
                Dispatcher.Dispatch(new s2c_ply_msg { tp = 10 });
                Dispatcher.Dispatch(new s2c_ply_msg { tp = 11 });
                Assert.Empty(old.Got);
                Assert.Equal(new uint[] { 10 }, current.Got.ToArray());

                // an unknown type or a message cut short is reported, not thrown into the frame loop
                Assert.Null(new MsgProcesser().Process(new DoWorkObject { mess_type = 65000, structbuff = new byte[0] }));
                Assert.Null(new MsgProcesser().Process(new DoWorkObject { mess_type = s2c_get_rank_info_res.t_msg_type, structbuff = new byte[] { 27 } }));
            }
            finally
            {
                // Removes the handler so the Dispatcher's registrations do not carry into other
                // tests.
                Dispatcher.Unregister<s2c_ply_msg>(current.On);
            }
        }

        class PlyMsgModule
        {
            public readonly List<uint> Got = new List<uint>();
            public PlyMsgModule() { Dispatcher.Register<s2c_ply_msg>(10, On); }
            public void On(s2c_ply_msg msg) { Got.Add(msg.tp); }
        }

        /// <summary>The connection's cipher, keyed as LoginPanel.securitySet does (Securitytype 1, Securitykey).</summary>
        static Crypt NewCrypt()
        {
            // Writes the script's key text into a stream and initialises a new cipher from it with
            // security type 1, as the script's security entry sets.
            var stream = new MsgStream();
            stream.WriteBytesText("abc123");
            var c = new Crypt();
            c.Init(1, stream, stream.OutByte());
            return c;
        }

        static JsonElement Fields(string list)
        {
            // Wraps the field list in brackets so it parses as one JSON array.
            return JsonDocument.Parse("[" + list + "]").RootElement;
        }

        static int FreePort()
        {
            // Stopping the listener frees the chosen port for the server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
