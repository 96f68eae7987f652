/*
 * Third-person follow camera. Pitch, yaw and distance around a point lookHeight above the target
 * set the camera in each LateUpdate. Dragging changes yaw and pitch, and while the player runs,
 * yaw turns toward the target's heading. A skill camera curve adds an offset for its duration. The
 * last instance to wake is reachable through Instance.
 */
using UnityEngine;

/// <summary>
/// 跟随主角的游戏相机：绕目标的俯仰角、偏航角和距离，可拖动旋转，可自动转回角色身后；
/// 技能的相机曲线在跟随位置上叠加位移
/// </summary>
public class FreeLookCam : MonoBehaviour
{
    private static FreeLookCam _instance;

    public static FreeLookCam Instance
    {
        get { return _instance; }
    }

    /// <summary>跟随的目标</summary>
    public Transform target;
    /// <summary>相机本身（本对象下的相机，没有时就是本对象）</summary>
    public Transform CameraTrans;

    /// <summary>默认俯仰角、偏航角（度）</summary>
    public float defaultPitch = 40f;
    public float defaultYaw = 0f;
    /// <summary>目标身上的注视高度</summary>
    public float lookHeight = 1.2f;

    public float originalDefaultCameraDist = 12f;
    public float DefaultCameraDist = 12f;
    public float CurCameraDist = 12f;
    /// <summary>泰坦变身时的相机距离</summary>
    public float ChangeToTaiTanDistance = 18f;

    /// <summary>可以拖动旋转</summary>
    public bool CanRotate = true;
    /// <summary>自动转回角色身后</summary>
    public bool autoBackView = true;
    public float autoBackSpeed = 90f;

    private float pitch;
    private float yaw;

    // 相机曲线
    private CameraCurve curve;
    private float curveStart;

    void Awake()
    {
        // A later Awake replaces the instance; OnDestroy only clears it while this object still
        // holds it.
        _instance = this;
        if (CameraTrans == null)
        {
            Camera cam = GetComponentInChildren<Camera>();
            CameraTrans = cam != null ? cam.transform : transform;
        }
        ReInitialParam();
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>回到默认的角度和距离</summary>
    public void ReInitialParam()
    {
        pitch = defaultPitch;
        yaw = defaultYaw;
        // DefaultCameraDist is also restored, undoing any change made to it.
        DefaultCameraDist = originalDefaultCameraDist;
        CurCameraDist = DefaultCameraDist;
    }

    public void ChangeTarget(Transform t)
    {
        target = t;
        // Repositions at once instead of waiting for the next LateUpdate.
        UpdatePosition();
    }

    /// <summary>跟随主角（骑乘时跟随坐骑）</summary>
    public void InitFollowTaregt()
    {
        if (PlayController.Instance != null)
        {
            BaseController bc = PlayController.Instance.GetReadyBc();
            target = bc != null ? bc.CacheTrans : null;
        }
        UpdatePosition();
    }

    /// <summary>新角色引导结束：回到游戏的默认视角</summary>
    public void SetCam()
    {
        ReInitialParam();
        ChangeAutoBackViewState(true);
        CanRotate = true;
        InitFollowTaregt();
    }

    /// <summary>reset 为 true 时回到默认视角；否则用俯仰角 x、偏航角 y、距离 z</summary>
    public void ChangeCamPosRot(bool reset, float x, float y, float z)
    {
        if (reset)
        {
            pitch = defaultPitch;
            // Using the target's own heading places the camera behind it, turned further by
            // defaultYaw.
            yaw = target != null ? target.eulerAngles.y + defaultYaw : defaultYaw;
            CurCameraDist = DefaultCameraDist;
        }
        else
        {
            pitch = x;
            yaw = y;
            CurCameraDist = z;
        }
        UpdatePosition();
    }

    public void ChangeAutoBackViewState(bool state)
    {
        autoBackView = state;
    }

    /// <summary>拖动旋转（屏幕拖动量）</summary>
    public void Rotate(Vector2 delta)
    {
        if (!CanRotate)
        {
            return;
        }
        yaw += delta.x;
        // Pitch is kept between 5 and 85 degrees, so the camera never looks straight down or
        // level; yaw is not wrapped.
        pitch = Mathf.Clamp(pitch - delta.y, 5f, 85f);
    }

    /// <summary>播放技能的相机曲线</summary>
    public void StartMoveCameraCurve(CameraCurve data, bool isForEditor)
    {
        if (data == null || data.totalTm <= 0)
        {
            return;
        }
        // A new curve replaces one that is still playing and restarts its clock.
        curve = data;
        curveStart = Time.time;
    }

    private Vector3 CurveOffset()
    {
        if (curve == null)
        {
            return Vector3.zero;
        }
        float t = Time.time - curveStart;
        // Once elapsed time passes totalTm, the curve is dropped and the offset returns to zero.
        if (t > curve.totalTm)
        {
            curve = null;
            return Vector3.zero;
        }
        return new Vector3(
            curve.xAnimCurve != null ? curve.xAnimCurve.Evaluate(t) : 0f,
            curve.yAnimCurve != null ? curve.yAnimCurve.Evaluate(t) : 0f,
            curve.zAnimCurve != null ? curve.zAnimCurve.Evaluate(t) : 0f);
    }

    private void UpdatePosition()
    {
        if (target == null)
        {
            return;
        }
        Quaternion rot = Quaternion.Euler(pitch, yaw, 0);
        Vector3 lookAt = target.position + new Vector3(0, lookHeight, 0);
        // The camera sits CurCameraDist back along its own view direction: at pitch 40 and
        // distance 12, that is about 7.7 above and 9.2 behind the look point. The curve offset is
        // turned by the same rotation, so its axes follow the view.
        transform.position = lookAt - rot * Vector3.forward * CurCameraDist + rot * CurveOffset();
        transform.rotation = rot;
    }

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        if (autoBackView && PlayController.Instance != null && PlayController.Instance.ObState == ObjectState.Run)
        {
            // DeltaAngle takes the shorter way round, and MoveTowards limits the step to
            // autoBackSpeed per second: at 90 and a 0.02 s frame, yaw turns at most 1.8 degrees.
            yaw += Mathf.MoveTowards(0f, Mathf.DeltaAngle(yaw, target.eulerAngles.y), autoBackSpeed * Time.deltaTime);
        }
        UpdatePosition();
    }
}
