/*
 * Holds Inspector-assigned scene references and no logic: eight character slots keyed by the
 * suffixes 1_1 through 4_2, each with a character object, a camerabox transform, a
 * cameraboxinitial transform and a showeffect object, plus standchar, its own initial camera
 * transform and MainCamera.
 */
using UnityEngine;

public class CharBuildSceneBinds : MonoBehaviour
{
	public GameObject char_1_1;

	public GameObject char_1_2;

	public GameObject char_2_1;

	public GameObject char_2_2;

	public GameObject char_3_1;

	public GameObject char_3_2;

	public GameObject char_4_1;

	public GameObject char_4_2;

	public GameObject standchar;

	public GameObject MainCamera;

	public Transform camerabox_1_1;

	public Transform camerabox_1_2;

	public Transform camerabox_2_1;

	public Transform camerabox_2_2;

	public Transform camerabox_3_1;

	public Transform camerabox_3_2;

	public Transform camerabox_4_1;

	public Transform camerabox_4_2;

	public Transform cameraboxinitial_1_1;

	public Transform cameraboxinitial_1_2;

	public Transform cameraboxinitial_2_1;

	public Transform cameraboxinitial_2_2;

	public Transform cameraboxinitial_3_1;

	public Transform cameraboxinitial_3_2;

	public Transform cameraboxinitial_4_1;

	public Transform cameraboxinitial_4_2;

	/// <summary>
	/// This is the initial camera transform for standchar, which has no camerabox of its own.
	/// </summary>
	public Transform standCharCameraInitialBox;

	public GameObject showeffect_1_1;

	public GameObject showeffect_1_2;

	public GameObject showeffect_2_1;

	public GameObject showeffect_2_2;

	public GameObject showeffect_3_1;

	public GameObject showeffect_3_2;

	public GameObject showeffect_4_1;

	public GameObject showeffect_4_2;
}
