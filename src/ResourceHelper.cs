/*
 * Exposes a ShotPrefab field to the Inspector alongside a name-based resource lookup.
 */
using UnityEngine;

public class ResourceHelper : MonoBehaviour
{

    public GameObject ShotPrefab;

    public Object GetBehaviorResByName(string behaviorName) {

        if (behaviorName.Length < 8) {

            return null;

        }


        return null;
    }
}
