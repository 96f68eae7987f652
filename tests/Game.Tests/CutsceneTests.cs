using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Cutscenes (CutSceneManager, the Cinema Director events) and movies (MovieUgui over MediaPlayerCtrl).</summary>
    public class CutsceneTests
    {
        const string P = "UI Root/Camera/LoginPanel";

        // a new role enters map 62 (Const.skillCseMapid, the skill-trial map): CutSceneManager plays cutsce001 there
        const string Script = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [
              [""int"", 8, 0], [""present""], [""uint"", 4, 0], [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10018, ""send"": [
              { ""type"": 50902, ""fields"": [ [""int"", 16, 0], [""present""],
                [""uint"", 32, 20002], [""str"", ""新人""], [""uint"", 2, 0], [""uint"", 4, 1], [""uint"", 8, 1], [""uint"", 16, 62],
                [""uint"", 4, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0] ] },
              { ""type"": 50057, ""fields"": [ [""int"", 16, 0] ] } ] },
            { ""type"": 10022, ""send"": [ { ""type"": 50058, ""fields"": [
              [""uint"", 12, 62], [""uint"", 12, 7], [""uint"", 4, 0], [""uint"", 15, 5000], [""uint"", 15, 4000],
              [""uint"", 10, 500], [""uint"", 32, 1000], [""uint"", 24, 500], [""bool"", false], [""absent"", 2] ] } ] } ]
        }";

        /// <summary>Login, create a role (it enters map 62) and wait for the map: the cutscene is under way.</summary>
        static List<string> EnterCutsceneMap()
        {
            return new List<string>
            {
                "wait 2", "click " + P + "/sdklogin/btn_start", "wait 1",
                "type " + P + "/login/username test", "type " + P + "/login/password 123", "click " + P + "/login/btn_login", "wait 2",
                "click " + P + "/agreement_confirm/agree", "click " + P + "/notice/btn_close", "wait 1",
                "click " + P + "/waitPanel/btn_quick", "wait 3",
                "click UI Root/Camera/CharacterBuilder/builder/btn_create", "wait 2",
            };
        }

        /// <summary>The screens dumped, one per "dump UI Root/Camera".</summary>
        static string[] Dumps(string output)
        {
            // Every "dump UI Root/Camera" begins with a "Camera" line. The first piece is the
            // output before the first dump and is dropped.
            return output.Split(new[] { "\nCamera\n" }, StringSplitOptions.None).Skip(1).ToArray();
        }

        /// <summary>
        /// An alpha of 0 on the main UI's panel means the cutscene has hidden it.
        /// </summary>
        const string Hidden = "Pad_MainGUI  [UIPanel alpha=0]";
        const string Dialogue = "desc  [UILabel \"新人，山贼头目就在前面的营寨，小心行事！\"]";
        const string Talk = "山贼头目占了前面的营寨，少侠务必小心。";

        [Fact]
        public void CutsceneRunsItsEventsAtTheirTimesAndShowsTheMainUIAgainAtTheEnd()
        {
            // game time in steps of 1/3 s from here (frames are 1/30 s)
            List<string> commands = EnterCutsceneMap();
            // 48 steps of 10 frames at 30 frames per second: 16 s of game time, one dump every 1/3
            // s.
            for (int i = 0; i < 48; i++) { commands.Add("frames 10"); commands.Add("dump UI Root/Camera"); }
            ClientRun run = ClientRun.Start(Script, commands.ToArray());
            string[] dumps = Dumps(run.Out);

            int dialogue = Array.FindIndex(dumps, d => d.Contains(Dialogue));
            Assert.True(dialogue >= 0, string.Join("\n=====\n", dumps));
            Assert.Contains(Hidden, dumps[dialogue]);                          // the main UI hidden at 0 s
            Assert.Contains("name  [UILabel \"村长王老汉\"]", dumps[dialogue]);
            // the dialogue (2.5 s) pauses the cutscene for its 2 s; the guild NPC's talk follows at 3 s
            Assert.InRange(dumps.Skip(dialogue).TakeWhile(d => d.Contains(Dialogue)).Count(), 6, 7);
            int talk = Array.FindIndex(dumps, d => d.Contains(Talk));
            // 7 or 8 steps (about 2.5 s) from the dialogue's first dump to the talk's. The slack
            // is one step, since the dialogue can start anywhere within its step.
            Assert.InRange(talk - dialogue, 7, 8);
            // the main UI is shown again (with its arrow) at 6 s: 3.5 s of the timeline after the dialogue plus the
            // 7.5 s the dialogue, the talk, the head speech, the pause event and the CG hold it = 11 s = 33 steps
            int shown = Array.FindIndex(dumps, dialogue, d => !d.Contains(Hidden));
            // 11 s is 33 steps, with one step of slack either way.
            Assert.InRange(shown - dialogue, 32, 34);
            Assert.Contains("\n    arrow\n", dumps[shown]);
            // the player's head speech at 3.5 s shows while the names are hidden, for its 1.5 s
            Assert.InRange(dumps.Count(d => d.Contains("speak  [UILabel \"且看我的本事！\"]") && d.Contains(Hidden)), 4, 5);
            Assert.DoesNotContain("Coroutine couldn't be started", run.Log + run.Out);
            Assert.DoesNotContain(Hidden, dumps[dumps.Length - 1]);
            Assert.DoesNotContain("skip  [UISprite", dumps[dumps.Length - 1]);   // the cutscene ended by itself: no skip
        }

        [Fact]
        public void SkippingTheCutsceneDuringTheDialogueEndsBothAndShowsTheMainUIForGood()
        {
            List<string> commands = EnterCutsceneMap();
            // 60 frames is 2 s, inside the dialogue. The 400 frames after the skip (about 13 s)
            // pass the 11 s the cutscene would otherwise have run.
            commands.AddRange(new[] { "frames 60", "dump UI Root/Camera", "click UI Root/Camera/Pad_CutScene/skip",
                "dump UI Root/Camera", "frames 400", "dump UI Root/Camera" });
            string[] dumps = Dumps(ClientRun.Start(Script, commands.ToArray()).Out);

            // Exactly three dumps are expected, one per dump command.
            Assert.Equal(3, dumps.Length);
            Assert.Contains(Hidden, dumps[0]);
            Assert.Contains(Dialogue, dumps[0]);                              // skipped while the NPC speaks
            Assert.DoesNotContain(Hidden, dumps[1]);
            Assert.DoesNotContain("skip  [UISprite", dumps[1]);
            Assert.DoesNotContain(Dialogue, dumps[1]);                       // the dialogue ends with it
            Assert.DoesNotContain(Dialogue, dumps[2]);                       // its later events never come
            Assert.DoesNotContain(Talk, dumps[2]);
            Assert.DoesNotContain(Hidden, dumps[2]);
        }

        [Fact]
        public void MoviePlaysForItsLengthAndReportsItsEndOnceOrWhenSkipped()
        {
            using (var game = new GameHarness())
            {
                // as the login scene holds it: MovieUgui, and the movie's image with its player (hidden until a CG plays)
                var media = new GameObject("Movie");
                // Hidden as in the login scene. Playing shows it, and the end or a skip hides it
                // again.
                media.SetActive(false);
                var movie = new GameObject("MovieUgui").AddComponent<MovieUgui>();
                movie.scrMedia = media.AddComponent<MediaPlayerCtrl>();
                movie.movieTxture = media;
                movie.movieImg = media.AddComponent<UnityEngine.UI.RawImage>();
                int ended = 0;

                movie.PlayCgWithName("cg_cs001.mp4", () => ended++);
                game.Frames(10);                                   // 1/3 s of a 1 s clip
                Assert.True(media.activeSelf);
                Assert.False(movie.cgEnd);
                Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, movie.scrMedia.GetCurrentState());
                Assert.Equal(0, ended);

                // 40 frames in all is 1⅓ s, past the 1 s clip, so the end has come.
                game.Frames(30);
                Assert.Equal(1, ended);
                Assert.True(movie.cgEnd);
                Assert.False(media.activeSelf);
                // Further frames must not report the end a second time.
                game.Frames(40);
                Assert.Equal(1, ended);

                movie.PlayCgWithName("cg_cs001.mp4", () => ended++);
                game.Frames(5);
                // A skip reports the end at once, with no frame needed.
                movie.SkipCg();
                Assert.Equal(2, ended);
                Assert.True(movie.cgEnd);
                Assert.False(media.activeSelf);
                game.Frames(40);
                Assert.Equal(2, ended);
                UnityEngine.Object.DestroyImmediate(movie.gameObject);         // before the managers (its OnDestroy stops the music)
            }
        }
    }
}
