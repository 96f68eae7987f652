/*
 * Looks up NPC rows and dialog text in the svr_npc configuration, and searches in reverse from an
 * instance (level) id to the NPC whose level list contains it.
 */
using System;
using System.Collections.Generic;
using Cross;

/// <summary>
/// 服务器NPC配置（svr_npc）
/// npc 表：npcid -> {id,name,level:[{id:副本id}],lentry:[...],...}
/// dialog 表：对话id -> 文字（"|"分段）
/// </summary>
public class SvrNpcConfig : BaseConfig
{
    public Variant get_npc_data(long npcid)
    {
        return Item("npc", npcid);
    }

    /// <summary>
    /// 副本的入口NPC，没有时为0
    /// </summary>
    public uint getLevelEntryNpc(long ltpid)
    {
        // Scans every NPC in order and returns the first one whose level list holds ltpid, so when
        // two NPCs list the same id, the order from Values decides which one wins.
        List<Variant> npcs = Values(Section("npc"));
        for (int i = 0; i < npcs.Count; i++)
        {
            Variant npc = npcs[i];
            if (!npc.ContainsKey("level"))
            {
                continue;
            }
            List<Variant> levels = Values(npc["level"]);
            for (int j = 0; j < levels.Count; j++)
            {
                if (Field(levels[j], "id")._uint == ltpid)
                {
                    return Field(npc, "id")._uint;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// NPC对话
    /// </summary>
    public string get_dialog(long did)
    {
        Variant v = Item("dialog", did);
        // A missing dialog id yields an empty string rather than null, so callers can display it
        // directly.
        return v == null ? string.Empty : v._str;
    }
}
