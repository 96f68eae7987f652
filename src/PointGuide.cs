/*
 * Shows the bosses that the current difficulty's fin_check.km list asks for in bossInfo, each
 * coloured by whether it has entered view yet, and shows a kill-count string that the caller
 * supplies. _setModeD rebuilds the _bosses map from DiffConf with every boss unseen and redraws
 * the list. _onAddMon passes each entering monster to flushBossSpawn, which marks a listed boss as
 * seen and redraws only the first time it appears.
 */
using System.Collections.Generic;
using Cross;
using NetSocket.Request;

/// <summary>
/// 积分副本的引导：击杀进度，要击杀的 BOSS 及其是否已出现
/// </summary>
public class PointGuide : CopyGuideBase
{
    public UILabel killCnt;
    public UILabel bossInfo;

    /// <summary>本副本要击杀的 BOSS（fin_check.km）-> 是否已出现</summary>
    protected Dictionary<uint, bool> _bosses = new Dictionary<uint, bool>();

    public void _setModeD()
    {
        ShowGuide();
        // Clearing before the refill keeps bosses from an earlier difficulty out of the list, and
        // every boss starts as not yet seen.
        _bosses.Clear();
        Variant diff = DiffConf();
        // If any of the three levels is missing, the map stays empty and RefreshBoss writes an
        // empty string.
        if (diff != null && diff.ContainsKey("fin_check") && diff["fin_check"].ContainsKey("km"))
        {
            foreach (Variant km in diff["fin_check"]["km"]._arr)
            {
                // A mid listed twice in km ends up as a single entry.
                _bosses[km["mid"]._uint] = false;
            }
        }
        RefreshBoss();
    }

    public void SetKillCnt(string str)
    {
        if (killCnt != null)
        {
            killCnt.text = str;
        }
    }

    /// <summary>怪物进入视野：要击杀的 BOSS 出现了</summary>
    public void _onAddMon(s2c_monster_enter_zone msg)
    {
        // Monsters that enter while this guide is inactive in the hierarchy are not recorded.
        if (!gameObject.activeInHierarchy || msg == null || msg.monsters == null)
        {
            return;
        }
        for (int i = 0; i < msg.monsters.Count; i++)
        {
            flushBossSpawn(msg.monsters[i].mid);
        }
    }

    public void flushBossSpawn(uint mid)
    {
        // Monsters not in the list, and repeat sightings of a boss already marked, are ignored, so
        // the label is redrawn once per boss.
        if (_bosses.ContainsKey(mid) && !_bosses[mid])
        {
            _bosses[mid] = true;
            RefreshBoss();
        }
    }

    protected void RefreshBoss()
    {
        if (bossInfo == null)
        {
            return;
        }
        string str = string.Empty;
        // There is one line per boss, in dictionary order, and each name is looked up in monName
        // by the mid turned into a string.
        foreach (KeyValuePair<uint, bool> kv in _bosses)
        {
            // 已出现的 BOSS 绿色，未出现的灰色
            str += (kv.Value ? "[00ff00]" : "[999999]")
                + SystemManager.database.GetLanguagePark("monName", kv.Key.ToString())
                + "[-]\n";
        }
        bossInfo.text = str;
    }
}
