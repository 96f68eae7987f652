/*
 * Shows the scene name on entering a map and hides the pad after showTime seconds, using a single
 * hide coroutine that is restarted on every call.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 进入地图时显示场景名，停留一段时间后关闭
/// </summary>
public class PadSceneName : PadBase
{
    public UILabel sceneNameLabel;

    private Coroutine hiding;

    public void ShowSceneName(string sceneName, float showTime)
    {
        if (sceneNameLabel != null)
        {
            sceneNameLabel.text = sceneName;
        }
        ShowPad(true);
        if (hiding != null)
        {
            // Stops the earlier timer so a new name stays up for its full showTime.
            StopCoroutine(hiding);
        }
        hiding = StartCoroutine(Hide(showTime));
    }

    private IEnumerator Hide(float showTime)
    {
        yield return new WaitForSeconds(showTime);
        // Cleared before hiding so a later call does not stop a finished coroutine.
        hiding = null;
        ShowPad(false);
    }
}
