// Stand-in for Thinksquirrel's CameraShake plug-in: shakes the main camera, then restores it
using System.Collections;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    /// <summary>
    /// 镜头震动（Thinksquirrel Camera Shake 插件的用法）：设好参数后 DoShake，主相机按参数抖动 numberOfShakes 次，
    /// 每次幅度按 decay 衰减，结束后回到原位
    /// </summary>
    public class CameraShake : MonoBehaviour
    {
        private static CameraShake s_instance;

        /// <summary>场景里的震动组件；还没有时挂到主相机上（没有相机时挂到一个新物体上）</summary>
        public static CameraShake instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = FindObjectOfType<CameraShake>();
                }
                if (s_instance == null)
                {
                    Camera cam = Camera.main;
                    GameObject go = cam != null ? cam.gameObject : new GameObject("CameraShake");
                    s_instance = go.AddComponent<CameraShake>();
                }
                return s_instance;
            }
        }

        /// <summary>震动次数</summary>
        public int numberOfShakes = 2;
        /// <summary>各轴位移幅度</summary>
        public Vector3 shakeAmount = Vector3.one;
        /// <summary>各轴旋转幅度（度）</summary>
        public Vector3 rotationAmount = Vector3.one;
        /// <summary>首次震动的距离</summary>
        public float distance = 0.1f;
        /// <summary>震动速度（每秒移动的距离倍数）</summary>
        public float speed = 50f;
        /// <summary>每次震动后幅度的衰减比例（0~1）</summary>
        public float decay = 0.2f;

        private Transform _target;
        private Vector3 _originPos;
        private Vector3 _originRot;
        private bool _shaking;

        void OnEnable()
        {
            if (s_instance == null)
            {
                s_instance = this;
            }
        }

        void OnDestroy()
        {
            if (s_instance == this)
            {
                s_instance = null;
            }
        }

        /// <summary>按当前参数震动主相机（正在震动时重新开始）</summary>
        public void DoShake()
        {
            Camera cam = Camera.main;
            Transform target = cam != null ? cam.transform : transform;
            if (_shaking)
            {
                StopAllCoroutines();
                _restore();
            }
            _target = target;
            _originPos = target.localPosition;
            _originRot = target.localEulerAngles;
            _shaking = true;
            StartCoroutine(_shake());
        }

        private IEnumerator _shake()
        {
            float amount = distance;
            for (int i = 0; i < numberOfShakes; i++)
            {
                Vector3 dir = Random.insideUnitSphere;
                Vector3 offset = new Vector3(dir.x * shakeAmount.x, dir.y * shakeAmount.y, dir.z * shakeAmount.z) * amount;
                Vector3 rot = new Vector3(Random.Range(-1f, 1f) * rotationAmount.x, Random.Range(-1f, 1f) * rotationAmount.y, Random.Range(-1f, 1f) * rotationAmount.z) * amount;
                // 移到偏移处再回到原位
                float t = 0f;
                while (t < 1f)
                {
                    t = Mathf.Min(1f, t + Time.deltaTime * speed);
                    _apply(offset * t, rot * t);
                    yield return null;
                }
                while (t > 0f)
                {
                    t = Mathf.Max(0f, t - Time.deltaTime * speed);
                    _apply(offset * t, rot * t);
                    yield return null;
                }
                amount *= 1f - Mathf.Clamp01(decay);
            }
            _restore();
        }

        private void _apply(Vector3 offset, Vector3 rot)
        {
            if (_target == null)
            {
                return;
            }
            _target.localPosition = _originPos + offset;
            _target.localEulerAngles = _originRot + rot;
        }

        private void _restore()
        {
            if (_target != null)
            {
                _target.localPosition = _originPos;
                _target.localEulerAngles = _originRot;
            }
            _shaking = false;
        }
    }
}
