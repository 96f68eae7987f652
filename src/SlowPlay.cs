/*
 * Lazily created singleton whose clear resets Time.timeScale to 1, so scaled game time runs at
 * normal speed again.
 */
using UnityEngine;

/// <summary>
/// 慢放：过场里（如击杀镜头）放慢的游戏时间。clear 结束慢放，游戏时间恢复正常速度
/// </summary>
public class SlowPlay
{
    private static SlowPlay _instance;

    public static SlowPlay instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SlowPlay();
            }
            return _instance;
        }
    }

    public void clear()
    {
        Time.timeScale = 1f;
    }
}
