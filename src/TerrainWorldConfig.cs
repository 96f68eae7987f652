/*
 * Stores fog, ambient light, skybox and camera image-effect settings, and applies them to the
 * global RenderSettings and to the free-look camera. CopySceneConfig and CopyCameraSet capture
 * values from the current scene and from a source camera. ChangeRender saves the live
 * RenderSettings into the pre* fields before applying the stored ones, and ChangeRenderBack writes
 * the saved values back. The isChanged flag gates every restore, so calling back without a prior
 * change leaves the scene alone. ChangeCameraSet copies effect parameters onto the camera, adding
 * components when they are missing, and ChangeCameraSetBack only disables them.
 */
using LitJson;
using System;
using UnityEngine;

public class TerrainWorldConfig : MonoBehaviour
{
	public bool fog = true;

	public Color fogColor = new Color(173f / 255f, 182f / 255f, 188f / 255f, 1f);

	public FogMode fogMode = FogMode.Linear;

	public float fogDensity = 0.01f;

	/// <summary>
	/// In Linear mode fog rises from none at 85 units to full at 115, and fogDensity only matters
	/// for the exponential modes.
	/// </summary>
	public float fogStartDistance = 85f;

	public float fogEndDistance = 115f;

	public Color ambientLight = new Color(0.101960786f, 0.101960786f, 0.101960786f, 1f);

	public float ambientDensity = 1f;

	public Material skyBoxMat;

	/// <summary>
	/// This names the object that carries SelfRotate, as found by CopySceneConfig. ChangeSky looks
	/// it up by this name and hides it while the stored sky is applied.
	/// </summary>
	public string OldSkyName;

	/// <summary>
	/// The pre* fields hold RenderSettings as they were when ChangeRender ran, and they only mean
	/// anything while isChanged is true.
	/// </summary>
	private bool prefog;

	private FogMode preFogMode;

	private Color preFogColor;

	private float preFogDensity;

	private float preStartDis;

	private float preEndDis;

	private Color preAmbientLight;

	private float preAmbientDensity;

	private Material preSkyBoxMat;

	/// <summary>
	/// The object is cached after the first successful GameObject.Find, and a null result is looked
	/// up again on each later ChangeSky(true).
	/// </summary>
	private GameObject preSkyBox;

	/// <summary>
	/// This is true from ChangeRender until ChangeRenderBack, and the restore branches in ChangeFog
	/// and ChangeSky run only while it is set.
	/// </summary>
	public bool isChanged;

	/// <summary>
	/// CopyCameraSet sets each Use flag to record which effects the source camera had.
	/// ChangeCameraSet copies an effect only when its flag is set and its src reference is
	/// non-null.
	/// </summary>
	public bool UseBloomAndFlares;

	[SerializeField]
	private UnityStandardAssets.ImageEffects.BloomAndFlares srcbloom;

	public bool UseSunShafts;

	[SerializeField]
	private UnityStandardAssets.ImageEffects.SunShafts srcsunshafts;

	public bool UseGlobalfog;

	[SerializeField]
	private UnityStandardAssets.ImageEffects.GlobalFog srcglobalFog;

	[SerializeField]
	private Transform copySrcCamera;

	/// <summary>
	/// This context-menu action snapshots the live RenderSettings into this component so
	/// ChangeRender can reapply them later. If no SelfRotate exists, OldSkyName keeps its previous
	/// value.
	/// </summary>
	[ContextMenu("CopySceneConfig")]
	public void CopySceneConfig()
	{
		fog = RenderSettings.fog;
		fogMode = RenderSettings.fogMode;
		fogColor = RenderSettings.fogColor;
		fogDensity = RenderSettings.fogDensity;
		fogStartDistance = RenderSettings.fogStartDistance;
		fogEndDistance = RenderSettings.fogEndDistance;
		skyBoxMat = RenderSettings.skybox;
		ambientLight = RenderSettings.ambientLight;
		ambientDensity = RenderSettings.ambientIntensity;
		SelfRotate selfRotate = UnityEngine.Object.FindObjectOfType(typeof(SelfRotate)) as SelfRotate;
		if (selfRotate != null)
		{
			OldSkyName = selfRotate.gameObject.name;
		}
	}

	/// <summary>
	/// Call this once for each ChangeRenderBack, because a second call saves the already-applied
	/// settings into pre* and the restore then returns to those.
	/// </summary>
	[ContextMenu("ChangeRender")]
	public void ChangeRender()
	{
		isChanged = true;
		ChangeFog(_isChange: true);
		ChangeSky(_isChange: true);
	}

	/// <summary>
	/// It restores first and clears isChanged afterwards, because clearing it first would make both
	/// restore branches skip.
	/// </summary>
	[ContextMenu("ChangeRenderBack")]
	public void ChangeRenderBack()
	{
		ChangeFog(_isChange: false);
		ChangeSky(_isChange: false);
		isChanged = false;
	}

	public void ChangeFog(bool _isChange)
	{
		if (_isChange)
		{
			// Each value is saved before it is overwritten below, since reversing the order would
			// save the new values instead.
			prefog = RenderSettings.fog;
			preFogMode = RenderSettings.fogMode;
			preFogColor = RenderSettings.fogColor;
			preFogDensity = RenderSettings.fogDensity;
			preStartDis = RenderSettings.fogStartDistance;
			preEndDis = RenderSettings.fogEndDistance;
			RenderSettings.fog = fog;
			RenderSettings.fogMode = fogMode;
			RenderSettings.fogColor = fogColor;
			RenderSettings.fogDensity = fogDensity;
			RenderSettings.fogStartDistance = fogStartDistance;
			RenderSettings.fogEndDistance = fogEndDistance;
		}
		else if (!_isChange && isChanged)
		{
			RenderSettings.fog = prefog;
			RenderSettings.fogMode = preFogMode;
			RenderSettings.fogColor = preFogColor;
			RenderSettings.fogDensity = preFogDensity;
			RenderSettings.fogStartDistance = preStartDis;
			RenderSettings.fogEndDistance = preEndDis;
		}
	}

	public void ChangeSky(bool _isChange)
	{
		if (_isChange)
		{
			if (preSkyBox == null)
			{
				preSkyBox = GameObject.Find(OldSkyName);
			}
			preSkyBoxMat = RenderSettings.skybox;
			preAmbientLight = RenderSettings.ambientLight;
			preAmbientDensity = RenderSettings.ambientIntensity;
			// A null skyBoxMat keeps the current skybox, but ambient light and intensity are
			// overwritten regardless.
			if (skyBoxMat != null)
			{
				RenderSettings.skybox = skyBoxMat;
			}
			RenderSettings.ambientLight = ambientLight;
			RenderSettings.ambientIntensity = ambientDensity;
			if (preSkyBox != null)
			{
				preSkyBox.SetActive(false);
			}
		}
		else if (!_isChange && isChanged)
		{
			if (preSkyBox != null)
			{
				preSkyBox.SetActive(true);
			}
			// The saved skybox goes back even when skyBoxMat was null, which puts back the same
			// material that stayed in place.
			RenderSettings.skybox = preSkyBoxMat;
			RenderSettings.ambientLight = preAmbientLight;
			RenderSettings.ambientIntensity = preAmbientDensity;
		}
	}

	/// <summary>
	/// All three Use flags are cleared first, so an effect missing on the source camera stays off
	/// in ChangeCameraSet. A null copySrcCamera logs an error and leaves all three false.
	/// </summary>
	[ContextMenu("CopyCameraSet")]
	private void CopyCameraSet()
	{
		UseBloomAndFlares = false;
		UseSunShafts = false;
		UseGlobalfog = false;
		if (copySrcCamera == null)
		{
			Debug.LogError("copysrcamera is null");
			return;
		}
		// A src reference from an earlier run stays assigned when the component is now missing,
		// but it is ignored because its flag stays false.
		UnityStandardAssets.ImageEffects.BloomAndFlares component = copySrcCamera.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
		if (component != null)
		{
			srcbloom = component;
			UseBloomAndFlares = true;
		}
		UnityStandardAssets.ImageEffects.SunShafts component2 = copySrcCamera.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>();
		if (component2 != null)
		{
			srcsunshafts = component2;
			UseSunShafts = true;
		}
		UnityStandardAssets.ImageEffects.GlobalFog component3 = copySrcCamera.GetComponent<UnityStandardAssets.ImageEffects.GlobalFog>();
		if (component3 != null)
		{
			srcglobalFog = component3;
			UseGlobalfog = true;
		}
	}

	/// <summary>
	/// FreeLookCam.Instance must be set before this runs. For each flagged effect it reuses the
	/// existing component or adds one, copies the listed parameters and enables it, while unlisted
	/// parameters keep the target's own values.
	/// </summary>
	[ContextMenu("ChangeCameraSet")]
	public void ChangeCameraSet()
	{
		if (UseBloomAndFlares && srcbloom != null)
		{
			UnityStandardAssets.ImageEffects.BloomAndFlares bloomAndFlares = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
			if (bloomAndFlares == null)
			{
				bloomAndFlares = FreeLookCam.Instance.CameraTrans.gameObject.AddComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
			}
			bloomAndFlares.tweakMode = srcbloom.tweakMode;
			bloomAndFlares.screenBlendMode = srcbloom.screenBlendMode;
			bloomAndFlares.hdr = srcbloom.hdr;
			bloomAndFlares.bloomIntensity = srcbloom.bloomIntensity;
			bloomAndFlares.bloomThreshold = srcbloom.bloomThreshold;
			bloomAndFlares.bloomBlurIterations = srcbloom.bloomBlurIterations;
			bloomAndFlares.sepBlurSpread = srcbloom.sepBlurSpread;
			bloomAndFlares.enabled = true;
		}
		if (UseSunShafts && srcsunshafts != null)
		{
			UnityStandardAssets.ImageEffects.SunShafts sunShafts = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>();
			if (sunShafts == null)
			{
				sunShafts = FreeLookCam.Instance.CameraTrans.gameObject.AddComponent<UnityStandardAssets.ImageEffects.SunShafts>();
			}
			sunShafts.resolution = srcsunshafts.resolution;
			sunShafts.screenBlendMode = srcsunshafts.screenBlendMode;
			sunShafts.sunThreshold = srcsunshafts.sunThreshold;
			sunShafts.sunColor = srcsunshafts.sunColor;
			sunShafts.sunShaftBlurRadius = srcsunshafts.sunShaftBlurRadius;
			sunShafts.radialBlurIterations = srcsunshafts.radialBlurIterations;
			sunShafts.sunShaftIntensity = srcsunshafts.sunShaftIntensity;
			sunShafts.maxRadius = srcsunshafts.maxRadius;
			// Transform is a reference type, so the shafts track the same sun object as the source
			// camera.
			sunShafts.sunTransform = srcsunshafts.sunTransform;
			sunShafts.enabled = true;
		}
		if (UseGlobalfog && srcglobalFog != null)
		{
			UnityStandardAssets.ImageEffects.GlobalFog globalFog = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.GlobalFog>();
			if (globalFog == null)
			{
				globalFog = FreeLookCam.Instance.CameraTrans.gameObject.AddComponent<UnityStandardAssets.ImageEffects.GlobalFog>();
			}
			globalFog.distanceFog = srcglobalFog.distanceFog;
			globalFog.useRadialDistance = srcglobalFog.useRadialDistance;
			globalFog.heightFog = srcglobalFog.heightFog;
			globalFog.height = srcglobalFog.height;
			globalFog.heightDensity = srcglobalFog.heightDensity;
			globalFog.startDistance = srcglobalFog.startDistance;
			globalFog.fogShader = srcglobalFog.fogShader;
			globalFog.enabled = true;
		}
	}

	/// <summary>
	/// The components are disabled but not removed, so a later ChangeCameraSet reuses them. Nothing
	/// happens when FreeLookCam.Instance is null.
	/// </summary>
	[ContextMenu("ChangeCameraSetBack")]
	public void ChangeCameraSetBack()
	{
		if (FreeLookCam.Instance != null)
		{
			UnityStandardAssets.ImageEffects.BloomAndFlares component = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
			if (component != null)
			{
				component.enabled = false;
			}
			UnityStandardAssets.ImageEffects.SunShafts component2 = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>();
			if (component2 != null)
			{
				component2.enabled = false;
			}
			UnityStandardAssets.ImageEffects.GlobalFog component3 = FreeLookCam.Instance.CameraTrans.GetComponent<UnityStandardAssets.ImageEffects.GlobalFog>();
			if (component3 != null)
			{
				component3.enabled = false;
			}
		}
	}
}
