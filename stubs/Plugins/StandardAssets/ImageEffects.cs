// Stand-in for Unity's Standard Assets image effects: the components hold their settings (no rendering)
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }

    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
    }

    public enum SunShaftsResolution
    {
        Low = 0,
        Normal = 1,
        High = 2,
    }

    public enum ShaftsScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    /// <summary>
    /// 相机后期：泛光（参数由场景配置复制到游戏相机上；没有渲染，只保存参数）
    /// </summary>
    public class BloomAndFlares : MonoBehaviour
    {
        /// <summary>
        /// Unity's BloomAndFlares derives from PostEffectsBase and also has lens-flare and other
        /// settings. This stub is a plain MonoBehaviour with only these fields, so code that uses
        /// the others will not compile against it.
        /// </summary>
        public TweakMode34 tweakMode = TweakMode34.Complex;
        public BloomScreenBlendMode screenBlendMode = BloomScreenBlendMode.Add;
        public HDRBloomMode hdr = HDRBloomMode.Auto;
        public float bloomIntensity = 1f;
        public float bloomThreshold = 0.5f;
        public int bloomBlurIterations = 2;
        public float sepBlurSpread = 1.5f;
    }

    /// <summary>
    /// 相机后期：太阳光束
    /// </summary>
    public class SunShafts : MonoBehaviour
    {
        public SunShaftsResolution resolution = SunShaftsResolution.Normal;
        public ShaftsScreenBlendMode screenBlendMode = ShaftsScreenBlendMode.Screen;
        public Color sunThreshold = new Color(0.87f, 0.74f, 0.65f);
        public Color sunColor = Color.white;
        public float sunShaftBlurRadius = 2.5f;
        public int radialBlurIterations = 2;
        public float sunShaftIntensity = 1.15f;
        public float maxRadius = 0.75f;
        public Transform sunTransform;
    }

    /// <summary>
    /// 相机后期：全局雾
    /// </summary>
    public class GlobalFog : MonoBehaviour
    {
        public bool distanceFog = true;
        public bool useRadialDistance;
        public bool heightFog = true;
        public float height = 1f;
        public float heightDensity = 2f;
        public float startDistance;
        public Shader fogShader;
    }
}
