/*
 * Checks the config database from two sides. One test points EnginePaths.DataFolder at the test
 * assets, instantiates the DataBase prefab and runs Initial(true). It then asks one question of
 * each kind of table: language text, word filter, skills, maps, name lists and the client general
 * config. The other test feeds CsvImporter a small UTF-8 CSV while a log handler collects the
 * warnings raised during the parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Config database: the shipped tables load through DataBase.Initial and answer look-ups; CsvImporter's rules.</summary>
    public class ConfigTests
    {
        [Fact]
        public void Initial_LoadsTheShippedTablesAndAnswersEachKindOfLookup()
        {
            // the DataBase object is the Resources prefab; its tables are read from persistentDataPath/assetbundles_android/DataBase
            EnginePaths.DataFolder = Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            // Instantiate makes a scene copy of the loaded prefab. The finally block destroys that
            // copy even if an assertion fails, so the next test that loads DataBase starts from a
            // new object.
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            try
            {
                DataBase db = go.GetComponent<DataBase>();
                db.Initial(true);

                Assert.Equal("确定", db.GetLanguagePark("common", "confirm"));      // LanguagePack
                Assert.Equal("战士", db.GetLanguagePark("carr", "carr_1"));          // LanguagePack1 (the role screen's job name)
                // An unknown key gives an empty string, not null.
                Assert.Equal(string.Empty, db.GetLanguagePark("carr", "no_such_key"));
                Assert.Equal("你* fine", db.ShieldString("你妈的 fine"));
                Assert.Equal("战士普攻", db.GetSkill(1000).skillName);
                // Ids missing from the skill and map tables give null rather than throwing.
                Assert.Null(db.GetSkill(999999));
                Assert.Equal("落霞村", db.GetMapInfo(101).name);
                Assert.Null(db.GetMapInfo(424242));
                Assert.Contains("李", db.Surname_surname_list);
                Assert.Contains("逍遥", db.Surname_boyname_List);
                Assert.Contains("婉儿", db.Surname_girlname_List);
                // The client general config is read through a static, so this passes only if
                // Initial(true) has filled it too.
                Assert.Equal(101, LoadConfigManager.clientGeneralConfig.GetCommonConf("campid")._int);   // LoadClientConfig
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
        }

        [Fact]
        public void CsvImporter_MissingColumnEmptyCellAndBadNumberKeepTheFieldDefault()
        {
            // no "useLocal" column (its default is 1); row 2 has an empty fileSize; row 3 a bad number; quoted cell with a comma
            string csv = "\uFEFFfilename,md5text,fileSize\r\n"
                       + "\"a,b.unity3d\",m1,120\r\n"
                       + "c.unity3d,m2,\r\n"
                       + "\n"
                       + "d.unity3d,m3,12k\r\n";
            var warnings = new List<string>();
            // Only Warning messages are kept. The expected count in the last assertion therefore
            // ignores any logs of other types.
            Application.LogCallback log = (text, stack, type) => { if (type == LogType.Warning) warnings.Add(text); };
            Application.logMessageReceived += log;
            GameFileVersionConfig[] rows;
            try
            {
                rows = CsvImporter.Parser<GameFileVersionConfig>(Encoding.UTF8.GetBytes(csv));
            }
            finally
            {
                // Removed in finally, so a throw from Parser cannot leave the handler attached for
                // later tests.
                Application.logMessageReceived -= log;
            }

            // The header, three data lines and a bare "\n" line give three rows, so the blank line
            // yields no row.
            Assert.Equal(3, rows.Length);
            Assert.Equal("a,b.unity3d", rows[0].filename);
            Assert.Equal(120, rows[0].fileSize);
            // With no useLocal column, every row keeps that field's default of 1.
            Assert.All(rows, r => Assert.Equal(1, r.useLocal));
            Assert.Equal("m2", rows[1].md5text);
            Assert.Equal(0, rows[1].fileSize);
            Assert.Equal("d.unity3d", rows[2].filename);
            // "12k" does not parse, so fileSize stays 0. The empty cell of row 2 also gives 0, but
            // only the bad number is warned about.
            Assert.Equal(0, rows[2].fileSize);
            Assert.Single(warnings, w => w.Contains("12k"));
        }
    }
}
