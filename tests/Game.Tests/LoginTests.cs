/*
 * Drives the game client through scripted UI steps against a scripted server and checks what the
 * login flow puts on screen. The JSON Script defines the account, the server list, the security
 * settings and the reply to request 10001. ClientRun.Start runs a list of commands (wait, click,
 * type, dump) and exposes the dumps as Out and the client log as Log. Each test takes the shared
 * Login steps and appends its own steps with Concat.
 */
using Xunit;

namespace Game.Tests
{
    /// <summary>Start and login: boot, resource check, login screen, account login, server list, enter, roles.</summary>
    public class LoginTests
    {
        /// <summary>
        /// Root of the login panel in the UI hierarchy; every control path below is built on it.
        /// </summary>
        const string P = "UI Root/Camera/LoginPanel";

        /// <summary>
        /// A 10001 request is answered with one 50050 message whose payload is listed field by
        /// field as typed values with bit widths.
        /// </summary>
        const string Script = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [
              [""int"", 8, 0],
              [""present""], [""uint"", 4, 1],
                [""uint"", 32, 20001], [""str"", ""英雄""], [""uint"", 2, 1], [""uint"", 4, 1], [""uint"", 8, 30], [""uint"", 16, 1],
                [""uint"", 4, 1], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0],
                [""bool"", false], [""bool"", false], [""uint"", 5, 0],
              [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] } ]
        }";

        /// <summary>
        /// The steps press start on the first screen, fill in both credential boxes and press
        /// login, with waits between them so each screen can appear.
        /// </summary>
        static string[] Login(string user, string pwd)
        {
            return new[]
            {
                "wait 2", "click " + P + "/sdklogin/btn_start", "wait 1",
                "type " + P + "/login/username " + user, "type " + P + "/login/password " + pwd,
                "click " + P + "/login/btn_login", "wait 2",
            };
        }

        [Fact]
        public void WrongPasswordShowsTheClientsTip()
        {
            // The script's account expects password 123, so "bad" must be rejected and the tips
            // node is dumped to read the message.
            var run = ClientRun.Start(Script, Concat(Login("test", "bad"), "dump " + P + "/tips"));
            Assert.Contains("帳號或密碼錯誤", run.Out);
            // No waitPanel in the output shows that a rejected login never reached the server
            // list.
            Assert.DoesNotContain("waitPanel", run.Out);
        }

        [Fact]
        public void LoginListsServersAndEnteringReachesTheRoles()
        {
            // The agreement and notice dialogs shown after login are dismissed before the server
            // panel is dumped and quick-enter is pressed.
            var run = ClientRun.Start(Script, Concat(Login("test", "123"),
                "click " + P + "/agreement_confirm/agree", "click " + P + "/notice/btn_close", "wait 1",
                "dump " + P + "/waitPanel",
                "click " + P + "/waitPanel/btn_quick", "wait 3", "dump UI Root/Camera"));
            // The quick-enter label shows srv_name of the only server in the script.
            Assert.Contains("quick_label  [UILabel \"本地服\"]", run.Out);
            Assert.Contains("CharacterBuilder", run.Out);
            // The log line only appears once entering has gone far enough to set up the database.
            Assert.Contains("Database Initial", run.Log);
        }

        static string[] Concat(string[] a, params string[] b)
        {
            // Puts the steps of a before those of b; params lets the extra steps be written
            // inline.
            var r = new string[a.Length + b.Length];
            a.CopyTo(r, 0);
            b.CopyTo(r, a.Length);
            return r;
        }
    }
}
