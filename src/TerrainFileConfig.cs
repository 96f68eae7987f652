/*
 * Carries one Inspector-set flag, extraFile, with no logic of its own.
 */
using UnityEngine;

public class TerrainFileConfig : MonoBehaviour
{
	public bool extraFile;
}
