/*
 * Component holding a serialized list of bone names for this object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 换装用的蒙皮记录：这块蒙皮绑定的骨骼名（换上身体时按名字找角色的骨骼）
/// </summary>
public class SkinBonesRecord : MonoBehaviour
{
    public List<string> BoneNames = new List<string>();
}
