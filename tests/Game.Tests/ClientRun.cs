using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Game.Tests
{
    /// <summary>
    /// Runs the client as a user does: the game server stand-in (stubs/GameServer) with a script, and the Player
    /// (stubs/Player, its own process) fed typed commands on stdin. Out is what the Player printed (its dumps),
    /// Log what the game logged, Server the server stand-in's log (the requests it got). A run that threw fails.
    /// </summary>
    public sealed class ClientRun
    {
        public string Out;
        public string Log;
        public string Server;

        public static ClientRun Start(string script, params string[] commands)
        {
            string baseDir = AppContext.BaseDirectory;
            // Each listener takes its own port. Only the HTTP address reaches the Player, through
            // GAME_SERVER_HTTP.
            string http = "127.0.0.1:" + FreePort(), tcp = "127.0.0.1:" + FreePort();
            TextWriter console = Console.Out;                  // the server stand-in logs to the console
            var serverLog = new StringWriter();
            // Console.SetOut is process-wide, and the server's threads write to it concurrently,
            // hence Synchronized. Both exit paths below restore it.
            Console.SetOut(TextWriter.Synchronized(serverLog));
            // Scripts may carry comments and trailing commas.
            JsonElement doc = JsonDocument.Parse(script, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement;
            var server = new GameServer.Server(doc, http, tcp, Path.Combine(baseDir, "assets", "server"));
            // Background threads, so the server never keeps the test process alive.
            new Thread(server.RunHttp) { IsBackground = true }.Start();
            new Thread(server.RunTcp) { IsBackground = true }.Start();

            // Each run gets a fresh copy of the persistent data, so one run's saved state cannot
            // reach another. It is deleted after the run.
            string data = Path.Combine(Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
            CopyDir(Path.Combine(baseDir, "assets", "persistent"), data);

            var psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(baseDir, "Player.dll") + "\"")
            {
                WorkingDirectory = baseDir,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8,
            };
            psi.Environment["GAME_SERVER_HTTP"] = http;
            psi.Environment["GAME_DATA"] = data;
            using (Process p = Process.Start(psi))
            {
                // Both streams are read asynchronously before stdin is written. A full output pipe
                // would otherwise block the Player while the test blocks on stdin.
                var err = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEndAsync();
                foreach (string c in commands) p.StandardInput.WriteLine(c);
                // "quit" and closing stdin end the Player once the commands run out.
                p.StandardInput.WriteLine("quit");
                p.StandardInput.Close();
                // After 180 s the Player and its child processes are killed (Kill(true)).
                if (!p.WaitForExit(180000)) { p.Kill(true); Console.SetOut(console); throw new TimeoutException("the Player did not end"); }
                Console.SetOut(console);
                var run = new ClientRun { Out = output.Result, Log = err.Result, Server = serverLog.ToString() };
                // A data folder still in use is left behind rather than failing the run.
                try { Directory.Delete(data, true); } catch (IOException) { }
                // Checked only after the console is restored and the data removed, so a failed run
                // still cleans up.
                run.FailOnExceptions();
                return run;
            }
        }

        /// <summary>A run fails on an exception in either stream: an [Exception] line, or a NullReferenceException
        /// (a handler's failure is logged as an [Error] with it).</summary>
        void FailOnExceptions()
        {
            var bad = new StringBuilder();
            foreach (string line in (Out + "\n" + Log).Split('\n'))
                if (line.Contains("[Exception]") || line.Contains("NullReferenceException")) bad.AppendLine(line);
            if (bad.Length > 0) throw new Exception("the Player run threw:\n" + bad + "\n--- log ---\n" + Log);
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick a free port. It is read back and the listener is stopped so
            // the server can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }
}
