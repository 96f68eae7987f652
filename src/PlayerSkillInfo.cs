/*
 * Holds a public skill dictionary keyed by unsigned id and a static instance property that returns
 * the private _instance field.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerSkillInfo : MonoBehaviour
{
    private static PlayerSkillInfo _instance;

    public Dictionary<uint, skillsInfo> _skill_list = new Dictionary<uint, skillsInfo>();

    private int[] allSkillLisrArr = new int[0];

    public static PlayerSkillInfo instance
    {
        get
        {
            return PlayerSkillInfo._instance;
        }
    }

    public void _restSkillList()
    {
    }
}
