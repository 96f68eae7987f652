/*
 * Tracks accepted and finished daily task ids from s2c_dmis_res messages and refreshes the task
 * tracker whenever they change.
 */
using System.Collections.Generic;
using NetSocket.Request;

/// <summary>
/// 每日任务（福利里的日常）：服务器以 s2c_dmis_res 告知已接的（tp=3 全部，tp=5 新接一个）和已完成的（tp=3 全部，tp=2 完成一个）；
/// 任务追踪里的福利任务在全部完成后不再显示（isAllComplete）。每日重置时完成情况清空
/// </summary>
public class DmissionData
{
    protected bool _loaded;
    protected readonly List<uint> _acpIds = new List<uint>();
    protected readonly List<uint> _finIds = new List<uint>();

    public DmissionData()
    {
        // Each instance registers its own handler when constructed.
        MessageDispatch.Dispatcher.Register<s2c_dmis_res>(OnDmisRes);
    }

    public void OnDmisRes(s2c_dmis_res msg)
    {
        // tp 3 replaces both lists and marks the data loaded; tp 2 and tp 5 add one id without
        // duplicates; any other tp is ignored and no refresh happens.
        if (msg.tp == 3)
        {
            _loaded = true;
            _acpIds.Clear();
            _finIds.Clear();
            if (msg.acp_ids != null)
            {
                _acpIds.AddRange(msg.acp_ids);
            }
            if (msg.fin_ids != null)
            {
                _finIds.AddRange(msg.fin_ids);
            }
        }
        else if (msg.tp == 2)
        {
            _add(_finIds, msg.id);
        }
        else if (msg.tp == 5)
        {
            _add(_acpIds, msg.id);
        }
        else
        {
            return;
        }
        _refreshTrack();
    }

    /// <summary>已接的每日任务全部完成（还没收到每日任务信息时为否）</summary>
    public bool isAllComplete
    {
        get
        {
            if (!_loaded)
            {
                return false;
            }
            // Once loaded, an empty accepted list counts as all complete.
            for (int i = 0; i < _acpIds.Count; i++)
            {
                if (!_finIds.Contains(_acpIds[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>每日重置：今天的每日任务都还没完成</summary>
    public void ResetDmisInfo()
    {
        // Accepted ids are kept; only finished ids are cleared.
        _finIds.Clear();
        _refreshTrack();
    }

    private static void _add(List<uint> ids, uint id)
    {
        if (!ids.Contains(id))
        {
            ids.Add(id);
        }
    }

    private void _refreshTrack()
    {
        // The tracker is refreshed only when the player manager, its mission object and character
        // info all exist.
        if (PlayerManager.Instance != null && PlayerManager.Instance.mission != null && PlayerManager.characterInfo != null)
        {
            PlayerManager.Instance.mission.setMissions(0);
        }
    }
}
