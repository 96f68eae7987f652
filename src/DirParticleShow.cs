/*
 * Keeps a direction effect at the player's position, turned toward a ground point; Show and Hide
 * toggle it, and LateUpdate re-aims it each frame after movement.
 */
using UnityEngine;

/// <summary>
/// 指向特效：在主角脚下显示一个指向目标点的方向特效（过场里由 DirParticleControl 显示、隐藏、销毁）
/// </summary>
public class DirParticleShow : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake and cleared only by that same instance when destroyed.
    /// </summary>
    public static DirParticleShow Instance;

    /// <summary>方向特效（没有时用自身）</summary>
    public GameObject dirEffect;

    private bool showing;
    private Vector3 target;

    void Awake()
    {
        Instance = this;
        if (dirEffect == null)
        {
            dirEffect = gameObject;
        }
    }

    /// <summary>显示指向地面点 targetPos（x, z）的特效</summary>
    public void Show(Vector2 targetPos)
    {
        // The 2D point's y becomes world z at height 0; Follow runs at once so the first shown
        // frame is already placed.
        target = new Vector3(targetPos.x, 0f, targetPos.y);
        showing = true;
        dirEffect.SetActive(true);
        Follow();
    }

    public void Hide()
    {
        showing = false;
        dirEffect.SetActive(false);
    }

    public void DestroyDir()
    {
        showing = false;
        Destroy(gameObject);
    }

    void LateUpdate()
    {
        if (showing)
        {
            Follow();
        }
    }

    /// <summary>放在主角位置，朝向目标点</summary>
    private void Follow()
    {
        if (PlayController.Instance == null || PlayController.Instance.CacheTrans == null)
        {
            return;
        }
        Vector3 from = PlayController.Instance.CacheTrans.position;
        Transform t = dirEffect.transform;
        t.position = from;
        // The look point uses the player's own height, so the effect turns only around the
        // vertical axis.
        t.LookAt(new Vector3(target.x, from.y, target.z));
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
