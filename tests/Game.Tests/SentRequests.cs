using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The client's connection to a loopback listener: the requests it sends, framed and read back as the server gets them.
    /// </summary>
    sealed class SentRequests : IDisposable
    {
        /// <summary>
        /// The marker is told apart from the connection's own login by this uid.
        /// </summary>
        const uint MarkUid = 0xBEEF;
        readonly TcpListener _listener;
        readonly Socket _socket;
        readonly Connection.Parser _parser = new Connection.Parser(null);
        readonly List<DoWorkObject> _frames = new List<DoWorkObject>();

        public SentRequests()
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            NetworkManager net = NetworkManager.ClientHandle;
            // Without encryption, frames are read back as the client wrote them.
            net.encrypt = null;
            net.decrypt = null;
            // Port 0 lets the system pick a free port; the client is pointed at that port.
            net.Connect("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port, "token", 1);
            _listener.Server.ReceiveTimeout = 5000;
            _socket = _listener.AcceptSocket();
            // The timeout makes a missing marker fail Receive instead of hanging the test.
            _socket.ReceiveTimeout = 5000;
            // This drains the connection's own login, so the first During call returns only what
            // its action sent.
            During(() => { });                       // up to the login request
        }

        public void Dispose()
        {
            NetworkManager.ClientHandle.Disconnect();
            _socket.Close();
            _listener.Stop();
        }

        /// <summary>
        /// The requests sent while act runs: a marker request sent after it comes last on the socket, and everything
        /// before it is what act sent.
        /// </summary>
        public List<DoWorkObject> During(Action act)
        {
            act();
            // The marker relies on the single TCP stream keeping send order: everything before it
            // came from act.
            NetworkManager.ClientHandle.Send(new c2s_login { uid = MarkUid, token = "mark" });
            var got = new List<DoWorkObject>();
            var buf = new byte[8192];
            while (true)
            {
                // Frames parsed past a marker stay in _frames for the next call.
                while (_frames.Count > 0)
                {
                    DoWorkObject f = _frames[0];
                    _frames.RemoveAt(0);
                    // Login frames other than the marker are dropped and never returned.
                    if (f.mess_type == c2s_login.t_msg_type)
                    {
                        if (Decode<c2s_login>(f).uid == MarkUid) return got;
                        continue;
                    }
                    got.Add(f);
                }
                int n = _socket.Receive(buf);
                // Receive returns 0 when the peer has closed the connection.
                Assert.True(n > 0, "the client closed the connection");
                _parser.Feed(buf, 0, n, _frames);
            }
        }

        public static T Decode<T>(DoWorkObject frame) where T : Protocol_base, new()
        {
            var bits = new BitsArray();
            bits.set_byte_ary(frame.structbuff);
            var msg = new T();
            msg.readbyte(bits);
            return msg;
        }

        /// <summary>The one request of type T among those sent (and nothing else sent).</summary>
        public static T Single<T>(List<DoWorkObject> sent) where T : Protocol_base, new()
        {
            uint type = new T().getType();
            Assert.True(sent.Count == 1 && sent[0].mess_type == type,
                "expected one " + typeof(T).Name + ", sent: " + string.Join(", ", sent.ConvertAll(f => f.mess_type.ToString())));
            return Decode<T>(sent[0]);
        }
    }
}
