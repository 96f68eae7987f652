using System;
using System.Collections.Generic;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Chat: lines pushed by the server shown in the chat room by channel, their links, and lines sent from it.</summary>
    public class ChatTests
    {
        const string C = "UI Root/Camera", Room = C + "/Pad_ChatRoom", Chat = C + "/Pad_MainGUI/bottom/btn_chat";

        /// <summary>
        /// Entering the map brings a system line with a link to the skill screen and a system (spec) line about 路人甲;
        /// a world-channel c2s_chat_msg saying 大家好 is answered with that line as mine; anything else sent would
        /// show nothing.
        /// </summary>
        static readonly string RunScript = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [ " + ItemsTests.LoginAndRole + @"
            { ""type"": 10022, ""send"": [ " + ItemsTests.MapChange + @",
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 6], [""absent"", 5], [""str"", ""[url=openui_skill][00ff00]學習新技能[-][/url]""] ] },
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 5], [""absent"", 3],
                [""present""], [""uint"", 8, 1], [""absent"", 1], [""present""], [""str"", ""路人甲""], [""absent"", 23], [""absent"", 1], [""str"", ""[ff0000]得到了屠龍刀[-]""] ] } ] },
            { ""type"": 10013, ""name"": ""c2s_chat_msg"", ""when"": [ [""uint"", 4, 1], [""str"", ""大家好""] ], ""send"": [
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 1],
                [""present""], [""uint"", 24, 20001], [""uint"", 4, 1], [""uint"", 2, 1], [""uint"", 2, 1], [""uint"", 4, 1], [""absent"", 5], [""str"", ""英雄""],
                [""absent"", 4], [""str"", ""大家好""] ] } ] }
          ]
        }";

        [Fact]
        public void Run_LinesFromTheServerShowTheirLinkOpensItsScreenAndATypedLineGoesOut()
        {
            var commands = new List<string>(ItemsTests.EnterTheGame());
            commands.AddRange(new[]
            {
                "click " + Chat, "dump " + Room + "/scroll",
                "click " + Room + "/scroll/grid/line0/text", "dump " + C,
                "click " + Chat, "type " + Room + "/input 大家好", "click " + Room + "/btn_send", "wait 1",
                "click " + Room + "/btn_send", "wait 1", "dump " + Room + "/scroll",
                "click " + Room + "/tabs/world", "dump " + Room + "/scroll",
            });
            var run = ClientRun.Start(RunScript, commands.ToArray());
            Assert.DoesNotContain("error:", run.Out);
            string[] dumps = run.Out.Split(new[] { "\nscroll\n", "\nCamera\n" }, StringSplitOptions.None);
            Assert.Equal(5, dumps.Length);
            ItemsTests.InOrder(dumps[1],
                "type  [UISprite sprite=系统]", "text  [UILabel \"          [url=openui_skill][5bff2f]學習新技能[-][/url]\"]",
                "type  [UISprite sprite=系统]", "text  [UILabel \"          路人甲: [ff3c3c]得到了屠龍刀[-]\"]");
            Assert.Contains("\n  Pad_Skills\n", dumps[2]);                 // the link opened the skill screen
            Assert.DoesNotContain("\n  Pad_ChatRoom\n", dumps[2]);         // and closed the chat room
            ItemsTests.InOrder(dumps[3], "line0", "line1", "line2",
                "type  [UISprite sprite=世界]", "text  [UILabel \"          [u][28e7f8]我[-][/u]:大家好\"]");
            Assert.DoesNotContain("line3", dumps[3]);                       // the empty input sent nothing
            Assert.Contains("line0", dumps[4]);
            Assert.DoesNotContain("line1", dumps[4]);                       // the world tab: my line only
            Assert.Contains("我[-][/u]:大家好", dumps[4]);
        }

        /// <summary>A player's line on channel tp, decoded from the reader's wire order and dispatched.</summary>
        static void Line(uint tp, uint cid, string name, uint vip, string text)
        {
            InGame.Push<s2c_chat_msg>(w =>
            {
                w.write_uint(tp, 4);
                w.write_bool(true);
                w.write_uint(cid, 24); w.write_uint(1, 4); w.write_uint(1, 2); w.write_uint(1, 2); w.write_uint(1, 4);
                w.write_bool(true); w.write_uint(vip, 4);
                for (int i = 0; i < 4; i++) w.write_bool(false);
                w.write_str(name);
                for (int i = 0; i < 4; i++) w.write_bool(false);
                w.write_str(text);
            });
        }

        static void Click(GameObject go)
        {
            Assert.True(go.activeInHierarchy, go.name + " is not shown");
            Assert.True(EngineLoop.SendMessage(go, "OnClick", null));
            EngineLoop.Frame(1f / 30f);
        }

        [Fact]
        public void NameLinkLeadsToAPrivateChatOnChannel7AndEachTabShowsItsChannel()
        {
            using (var game = new InGame())
            using (var wire = new SentRequests())
            {
                ChatRoom room = game.Screen<ChatRoom>("UI/Pad_ChatRoom");
                InGame.Set(game.Gui, "_chattingroomPanel", room);
                Line(2, 20002, "路人甲", 2, "gm在幫會領地等你");         // a VIP on the clan channel, with a shielded word
                Line(1, 20001, "英雄", 0, "收到");                       // mine, on the world channel
                GUIManager.OpenWindow(open_window_type.chattingroomPanel, true);   // as the main screen's 聊天 does

                Transform grid = room.transform.Find("scroll/grid");
                Assert.Equal(2, grid.childCount);
                Transform his = grid.Find("line0"), mine = grid.Find("line1");
                Assert.Equal("帮会", his.Find("type").GetComponent<UISprite>().spriteName);
                Assert.True(his.Find("vip").gameObject.activeSelf);
                Assert.Equal("                 [u][url=openui_checkTip_路人甲_20002][28e7f8]路人甲[-][/url][/u]:[FFA500]*在幫會領地等你",
                    his.Find("text").GetComponent<UILabel>().text);
                Assert.Equal("          [u][28e7f8]我[-][/u]:收到", mine.Find("text").GetComponent<UILabel>().text);
                Assert.False(mine.Find("vip").gameObject.activeSelf);

                Click(his.Find("text").gameObject);                       // his name: the check tip, the chat room stays
                Transform buttons = UIToolTipManager.Instance.ToolCheckInfoTip.transform.Find("List");
                Click(buttons.GetChild(1).gameObject);                    // 私聊 (lookInfo, privateChat, … as UrlTrigger lists them)
                Assert.True(room.radios[5].value);
                Assert.Equal(0, grid.childCount);                         // no private lines yet
                Assert.Equal("/路人甲 ", room.UIInputText.value);

                room.UIInputText.value += "你好";
                GameObject send = room.transform.Find("btn_send").gameObject;
                c2s_chat_msg req = SentRequests.Single<c2s_chat_msg>(wire.During(() => Click(send)));
                Assert.Equal(7u, req.tp);
                Assert.Equal("/路人甲 你好", req.msg);
                Assert.Empty(wire.During(() => Click(send)));             // the input was emptied: nothing more goes out

                Click(room.radios[2].gameObject);                         // the clan tab: his line only
                Assert.Equal(1, grid.childCount);
                Assert.Contains("路人甲", grid.GetChild(0).Find("text").GetComponent<UILabel>().text);
                game.NoErrors();
            }
        }
    }
}
