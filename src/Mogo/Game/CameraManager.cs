/*
 * Keeps the most recently awakened CameraManager in a static field and exposes its scene camera.
 * If no camera was assigned in the inspector, it uses the first Camera found among its children.
 */
using UnityEngine;

namespace Mogo.Game
{
    /// <summary>
    /// 游戏场景的主相机：挂在相机架上，给出场景相机（FreeLookCam 驱动它跟随主角）
    /// </summary>
    public class CameraManager : MonoBehaviour
    {
        private static CameraManager _instance;

        public static CameraManager Instance
        {
            get { return _instance; }
        }

        /// <summary>场景主相机</summary>
        public Camera MainCamera;

        void Awake()
        {
            _instance = this;
            if (MainCamera == null)
            {
                MainCamera = GetComponentInChildren<Camera>();
            }
        }

        void OnDestroy()
        {
            // The reference is cleared only if it still points to this object, so destroying an
            // older manager does not drop a newer one.
            if (_instance == this)
            {
                _instance = null;
            }
        }
    }
}
