/*
 * Tracks the achievements the server reports, the title shown overhead, and the fashion
 * achievement each character wears. The constructor registers OnAchieveRes with the dispatcher. A
 * tp 1 message replaces the whole list, and a tp 2 message adds or updates one entry through _set,
 * which changes the time of an existing id instead of adding a duplicate. set_cur_archive changes
 * the displayed title and remembers it as the player's own only when it is in the owned list.
 * changToMyOldAchive restores that remembered title, or 0 when it is no longer owned.
 */
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// 成就：已得的成就（s2c_achieve_res tp=1 全部，tp=2 新得一个），头顶显示的成就称号，各角色穿着的时装成就。
/// 进特殊地图时显示的称号可能换成别的，换图回来时换回自己原来的（changToMyOldAchive）
/// </summary>
public class AchivesData
{
    protected readonly List<msg_achives> _achives = new List<msg_achives>();
    /// <summary>角色 cid -> 穿着的时装成就</summary>
    protected readonly Dictionary<uint, uint> _fashionids = new Dictionary<uint, uint>();
    /// <summary>当前显示的成就称号</summary>
    protected uint _curAchive;
    /// <summary>自己的（已得的成就里）最后显示的称号</summary>
    protected uint _myAchive;

    public AchivesData()
    {
        MessageDispatch.Dispatcher.Register<s2c_achieve_res>(OnAchieveRes);
    }

    public uint curAchive
    {
        get { return _curAchive; }
    }

    /// <summary>
    /// Other tp values are ignored. A tp 1 message with a null ach list leaves the list empty.
    /// </summary>
    public void OnAchieveRes(s2c_achieve_res msg)
    {
        if (msg.tp == 1)
        {
            _achives.Clear();
            if (msg.ach != null)
            {
                for (int i = 0; i < msg.ach.Count; i++)
                {
                    _set(msg.ach[i].id, msg.ach[i].tm);
                }
            }
        }
        else if (msg.tp == 2)
        {
            _set(msg.id, msg.tm);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so callers see later updates and any change they make alters
    /// this data.
    /// </summary>
    public List<msg_achives> GetAchives()
    {
        return _achives;
    }

    public uint GetFashionid(uint cid)
    {
        uint id;
        // 0 means no fashion achievement, which matches SetFashionid removing the entry when given
        // 0.
        return _fashionids.TryGetValue(cid, out id) ? id : 0;
    }

    public void SetFashionid(uint cid, uint achid)
    {
        if (achid == 0)
        {
            _fashionids.Remove(cid);
        }
        else
        {
            _fashionids[cid] = achid;
        }
    }

    /// <summary>成就 achid 显示（isCur）或不再显示为称号</summary>
    public void set_cur_archive(uint achid, bool isCur)
    {
        if (isCur)
        {
            _curAchive = achid;
            // A title that is not owned becomes current but does not overwrite _myAchive, so
            // changToMyOldAchive can later go back to the player's own.
            if (_isMine(achid))
            {
                _myAchive = achid;
            }
        }
        else if (_curAchive == achid)
        {
            _curAchive = 0;
        }
    }

    /// <summary>换图后称号换回自己原来的</summary>
    public void changToMyOldAchive()
    {
        if (_curAchive == _myAchive)
        {
            return;
        }
        // If the remembered title has since left the owned list, the display is cleared to 0
        // instead.
        _curAchive = _isMine(_myAchive) ? _myAchive : 0;
    }

    private bool _isMine(uint achid)
    {
        for (int i = 0; i < _achives.Count; i++)
        {
            if (_achives[i].id == achid)
            {
                return true;
            }
        }
        return false;
    }

    private void _set(uint id, uint tm)
    {
        for (int i = 0; i < _achives.Count; i++)
        {
            if (_achives[i].id == id)
            {
                _achives[i].tm = tm;
                return;
            }
        }
        msg_achives a = new msg_achives();
        a.id = id;
        a.tm = tm;
        _achives.Add(a);
    }
}
