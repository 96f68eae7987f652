/*
 * Keeps one persistent manager that owns the SDK connector, records flow event points in the order
 * they are raised, and forwards role creation and logout. The first instance survives scene loads.
 * Any later copy destroys its own GameObject in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 平台 SDK 管理：持有 SDK 桥（Connector），记录打点事件，处理注销和创建角色的上报
/// </summary>
public class PlatformSdkManager : MonoBehaviour
{
    private static PlatformSdkManager _instance;
    public static PlatformSdkManager Instance
    {
        get { return _instance; }
    }

    /// <summary>渠道来源（上报用）</summary>
    public string platformSource = "pc";

    private PlatformSdkConnector _connector = new PlatformSdkConnector();
    public PlatformSdkConnector Connector
    {
        get { return _connector; }
    }

    /// <summary>已打的点，按时间顺序</summary>
    public List<string> eventPoints = new List<string>();

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            // The whole GameObject is destroyed, not just this component, so nothing else on a
            // duplicate object survives.
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// 流程打点（更新、登录、加载地图的各步）
    /// </summary>
    public void SDKEventPoint(string point)
    {
        eventPoints.Add(point);
        // Points are kept in memory in eventPoints as well as logged, so earlier steps can still
        // be inspected later.
        Mogo.Util.LoggerHelper.Debug("SDKEventPoint " + point);
    }

    /// <summary>
    /// 创建角色后上报
    /// </summary>
    public void CreateRole(string roleName)
    {
        SDKEventPoint("Game_Create_Role");
        // Sends sendtype 2 with the role name and SystemManager.sid. For example, name A and sid 3
        // give {"sendtype":"2","rolename":"A","serverid":"3"}.
        Connector.UpdateRoleInfo("{\"sendtype\":\"2\",\"rolename\":\"" + roleName + "\",\"serverid\":\"" + SystemManager.sid + "\"}");
    }

    /// <summary>
    /// SDK 注销回调：清掉 SDK 登录参数
    /// </summary>
    public void LogOutCallBack()
    {
        Connector.Logout();
    }

    /// <summary>
    /// 点击注销：回到账号登录
    /// </summary>
    public void OnClickLogout()
    {
        // Clicking logout only records the point and hands control to DoJoinGameEx. Clearing the
        // connector's login parameters happens separately, in LogOutCallBack.
        SDKEventPoint("Game_Logout");
        if (SystemManager.instance != null)
        {
            SystemManager.instance.DoJoinGameEx();
        }
    }
}
