/*
 * Caches world-boss respawn entries and asks the server for boss messages of type 86.
 * GetAllBossInfo answers at once from the cache and sends subtp 1 when it has never asked, or when
 * its last request or reply is more than a minute old. The reply arrives later in OnWorldBossRes,
 * which replaces the list and refreshes the boss graves of the current map. Subtp 2 replies become
 * a killer table keyed by monster id and are handed to the player data.
 */
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// 野外（世界）BOSS：各 BOSS 的复活时间与最后击杀者。向服务器要（c2s_ply_msg tp=86：subtp 1 复活信息，subtp 2 击杀者），
/// 服务器以 s2c_ply_msg tp=86 回（subtp 1 boss_spawn 为全部 BOSS 的复活时间，subtp 2 k_boss 为各 BOSS 的最后击杀者），
/// BOSS 被杀或复活时也推送 subtp 1
/// </summary>
public class WorldBossData
{
    public const int BOSS_MSG_TP = 86;
    /// <summary>复活信息过了这么久（毫秒）再用时重新要</summary>
    protected const long REFRESH_MS = 60000;

    protected List<boss_spawn> _bossSpawn = new List<boss_spawn>();
    protected long _spawnReqTm = -1;

    public WorldBossData()
    {
        MessageDispatch.Dispatcher.Register<s2c_ply_msg>(BOSS_MSG_TP, OnWorldBossRes);
    }

    /// <summary>全部 BOSS 的复活信息（没要过或已过时则向服务器再要，回来后刷新界面）</summary>
    public List<boss_spawn> GetAllBossInfo()
    {
        long now = NetSocket.Connection.cur_server_tm;
        // The test is strictly greater than REFRESH_MS: after asking at 100000 ms, a call at
        // 160000 reuses the cache and a call at 160001 asks again. The stamp is set when sending,
        // so calls made while the reply is pending do not send again.
        if (_spawnReqTm < 0 || now - _spawnReqTm > REFRESH_MS)
        {
            _spawnReqTm = now;
            _send(1);
        }
        // The list is returned even when a request was just sent, and it holds the old entries
        // until the reply arrives.
        return _bossSpawn;
    }

    /// <summary>BOSS mid 的复活信息，没有时为 null</summary>
    public boss_spawn GetBossData(uint mid)
    {
        for (int i = 0; i < _bossSpawn.Count; i++)
        {
            if (_bossSpawn[i].mid == mid)
            {
                return _bossSpawn[i];
            }
        }
        return null;
    }

    /// <summary>要各 BOSS 的最后击杀者（回来交给 PlayerFunData.SetBossKiller）</summary>
    public void GetBossKilledInfo()
    {
        _send(2);
    }

    public void OnWorldBossRes(s2c_ply_msg msg)
    {
        if (msg.subtp == 1)
        {
            // Every subtp 1 message, whether requested or pushed, restarts the refresh timer.
            _spawnReqTm = NetSocket.Connection.cur_server_tm;
            // A new list replaces the old one, so a list handed out earlier keeps the previous
            // entries. Null entries in the message are skipped.
            _bossSpawn = new List<boss_spawn>();
            if (msg.boss_spawn != null)
            {
                for (int i = 0; i < msg.boss_spawn.Count; i++)
                {
                    if (msg.boss_spawn[i] != null)
                    {
                        _bossSpawn.Add(msg.boss_spawn[i]);
                    }
                }
            }
            // Grave data is refreshed only once the grave manager, the map manager and the player
            // info all exist.
            if (BossGraveManager.Instance != null && MapManager.Instance != null && PlayerManager.characterInfo != null)
            {
                BossGraveManager.Instance.GetCurMapBossGraveData();
            }
        }
        else if (msg.subtp == 2)
        {
            Dictionary<uint, msg_k_boss> killers = new Dictionary<uint, msg_k_boss>();
            if (msg.k_boss != null)
            {
                for (int i = 0; i < msg.k_boss.Count; i++)
                {
                    if (msg.k_boss[i] != null)
                    {
                        // A later entry for the same monster id overwrites an earlier one.
                        killers[msg.k_boss[i].monid] = msg.k_boss[i];
                    }
                }
            }
            GameDataManager.playerFunData.SetBossKiller(killers);
        }
    }

    private void _send(uint subtp)
    {
        c2s_ply_msg msg = new c2s_ply_msg();
        msg.tp = BOSS_MSG_TP;
        msg.subtp = subtp;
        NetworkManager.ClientHandle.Send(msg);
    }
}
