/*
 * Evaluates condition entries from config against a character's attributes or the equipped items.
 * is_attchk walks a condition array and passes each entry to _check, which reads the named value
 * through _attrValue and tests it with _compare. eqpchk and GetEquipCntByChk apply the same test
 * to equipment values from _equipValue. An entry without a name key is treated as a set of
 * attribute minimums. Values come first from the optional extra Variant, then from the attribute
 * table, then from role-only fields.
 */
using System.Collections.Generic;
using Cross;

/// <summary>
/// 配置里的条件检查（attchk 等）。
/// 一条属性条件形如 {name:"level", min:10, max:60, equal:3}，name 为角色属性名（level、carr、carrlvl、sex、camp……），
/// min/max/equal 任选；attchk 是这样的条件数组。
/// </summary>
public class checks
{
    /// <summary>
    /// 把一条条件转成以属性名为键的对象：{level:{name:"level",min:10}}
    /// </summary>
    public static Variant ChkToObj(Variant chk)
    {
        Variant obj = new Variant();
        if (chk == null)
        {
            return obj;
        }
        // With a name key, the whole entry is stored under that name. For example,
        // {name:"level",min:10} becomes {level:{name:"level",min:10}}.
        if (chk.ContainsKey("name"))
        {
            obj[chk["name"]._str] = chk;
            return obj;
        }
        // 已经是以属性名为键的写法
        foreach (string key in KeysOf(chk))
        {
            obj[key] = chk[key];
        }
        return obj;
    }

    /// <summary>对象型 Variant 的所有键</summary>
    public static List<string> KeysOf(Variant v)
    {
        if (v == null)
        {
            return new List<string>();
        }
        // Dictionary-backed objects list their keys from _udct; others use StrKeys.
        if (v.isudct)
        {
            return new List<string>(v._udct.Keys);
        }
        return v.StrKeys;
    }

    /// <summary>
    /// 条件数组检查。needAll 为 true 时全部满足才算通过，为 false 时满足任一条即可；
    /// extra 为角色之外另外参与检查的属性（属性名 → 值），可为空
    /// </summary>
    public static bool is_attchk(Variant attchk, BaseAttrInfo info, Variant extra = null, bool needAll = true)
    {
        if (attchk == null)
        {
            return true;
        }
        List<Variant> list = new List<Variant>();
        // A single object entry is treated as a one-item array.
        if (attchk.isArr)
        {
            list.AddRange(attchk._arr);
        }
        else
        {
            list.Add(attchk);
        }
        // An empty array passes.
        if (list.Count == 0)
        {
            return true;
        }
        // The loop stops at the first deciding entry: a failure when all are needed, or a pass
        // when one suffices. Reaching the end means every entry passed with needAll, or none
        // passed without it, so needAll is the answer.
        for (int i = 0; i < list.Count; i++)
        {
            bool ok = _check(info, list[i], extra);
            if (ok && !needAll)
            {
                return true;
            }
            if (!ok && needAll)
            {
                return false;
            }
        }
        return needAll;
    }

    /// <summary>
    /// 单条条件检查
    /// </summary>
    public bool attchk(BaseAttrInfo info, Variant chk)
    {
        return _check(info, chk, null);
    }

    /// <summary>
    /// 装备条件：每条 {name:"qual"/"tpid"/"flvl"/"pos", min/max/equal, cnt} 要求身上有 cnt（默认1）件满足的装备
    /// </summary>
    public bool eqpchk(Variant eqpchks)
    {
        if (eqpchks == null)
        {
            return true;
        }
        List<Variant> list = eqpchks.isArr ? eqpchks._arr : new List<Variant> { eqpchks };
        for (int i = 0; i < list.Count; i++)
        {
            // Each condition is wrapped in a one-item array, so GetEquipCntByChk counts the pieces
            // that meet that condition alone. For example, {name:"qual",min:4,cnt:2} needs two
            // equipped pieces of quality 4 or higher.
            Variant one = new Variant();
            one.pushBack(list[i]);
            uint need = list[i].ContainsKey("cnt") ? list[i]["cnt"]._uint : 1u;
            if (GetEquipCntByChk(one) < need)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 身上满足全部条件的装备件数
    /// </summary>
    public uint GetEquipCntByChk(Variant chks)
    {
        uint cnt = 0;
        // With no bag data the count is 0.
        if (PlayerManager.bagPacks == null)
        {
            return cnt;
        }
        foreach (KeyValuePair<uint, EquipmentItem> kv in PlayerManager.bagPacks.EquipmentPackIndexs)
        {
            EquipmentItem eqp = kv.Value;
            if (eqp == null || eqp.info == null)
            {
                continue;
            }
            bool ok = true;
            List<Variant> list = chks.isArr ? chks._arr : new List<Variant> { chks };
            for (int i = 0; i < list.Count && ok; i++)
            {
                string name = list[i]["name"]._str;
                long val;
                // A name with no value for this item, or a quality missing from config, rules the
                // item out.
                if (!_equipValue(eqp, kv.Key, name, out val))
                {
                    ok = false;
                    break;
                }
                ok = _compare(val, list[i]);
            }
            if (ok)
            {
                cnt++;
            }
        }
        return cnt;
    }

    private static bool _equipValue(EquipmentItem eqp, uint pos, string name, out long val)
    {
        val = 0;
        switch (name)
        {
            case "tpid":
                val = eqp.info.tpid;
                return true;
            case "flvl":
                val = eqp.info.flvl;
                return true;
            case "pos":
                // The equipment pack index key serves as the position.
                val = pos;
                return true;
            case "qual":
                Variant conf = LoadConfigManager.svrItemConfig.get_item_conf(eqp.info.tpid);
                if (conf == null || !conf.ContainsKey("conf") || !conf["conf"].ContainsKey("qual"))
                {
                    return false;
                }
                val = conf["conf"]["qual"]._int64;
                return true;
        }
        return false;
    }

    private static bool _check(BaseAttrInfo info, Variant chk, Variant extra)
    {
        if (chk == null)
        {
            return true;
        }
        if (!chk.ContainsKey("name"))
        {
            // {level:10, carrlvl:2} 写法：每个属性都不低于给定值
            foreach (string key in KeysOf(chk))
            {
                long v;
                // Attributes that cannot be read are skipped rather than failed. {level:10} fails
                // only when a readable level is below 10.
                if (_attrValue(info, key, extra, out v) && v < chk[key]._int64)
                {
                    return false;
                }
            }
            return true;
        }
        long value;
        // A named attribute that cannot be read fails the condition.
        if (!_attrValue(info, chk["name"]._str, extra, out value))
        {
            return false;
        }
        return _compare(value, chk);
    }

    private static bool _compare(long value, Variant chk)
    {
        // Every bound that is given must hold, and with none of equal, min or max every value
        // passes. For example, with {min:10,max:60}, 60 passes and 61 fails.
        if (chk.ContainsKey("equal") && value != chk["equal"]._int64)
        {
            return false;
        }
        if (chk.ContainsKey("min") && value < chk["min"]._int64)
        {
            return false;
        }
        if (chk.ContainsKey("max") && value > chk["max"]._int64)
        {
            return false;
        }
        return true;
    }

    private static bool _attrValue(BaseAttrInfo info, string name, Variant extra, out long value)
    {
        value = 0;
        // extra takes precedence over the character, so a caller can test a value the character
        // lacks or replace one it has.
        if (extra != null && extra.ContainsKey(name))
        {
            value = extra[name]._int64;
            return true;
        }
        if (info == null)
        {
            return false;
        }
        // The attribute table is tried first; the switch below is reached only for names the table
        // lacks.
        Dictionary<string, uint> data = info.getChecksData();
        uint v;
        if (data.TryGetValue(name, out v))
        {
            value = v;
            return true;
        }
        RoleInfo role = info as RoleInfo;
        // These fields exist only on RoleInfo, so other attribute types fail for these names. Note
        // that pet_lvl reads pet_breeder_lvl.
        if (role != null)
        {
            switch (name)
            {
                case "vip": value = role.vip; return true;
                case "noblv": value = role.noblv; return true;
                case "combpt": value = role.combpt; return true;
                case "clanid": value = role.clanid; return true;
                case "pk_state": value = role.pk_state; return true;
                case "pet_lvl": value = role.pet_breeder_lvl; return true;
            }
        }
        return false;
    }
}
