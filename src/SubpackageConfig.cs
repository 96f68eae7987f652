/*
 * Describes one downloadable sub-package resource and turns its type and bare name into a relative
 * bundle path. eSubpackageLevel holds the level numbers as static ints.
 */
using UnityEngine;

[System.Serializable]
public class SubpackageConfig
{
    public int      PackageLevel;
    public int      ResourceType;//eAssetBundleType
    public string   ResourceName;//资源名不带路径
    public SubpackageConfig(){}
    /// <summary>
    /// For example, type scene with name X gives /scene/X.unity3d. The anim type shares the
    /// /character/ folder, and any other type gives an empty string.
    /// </summary>
    public string FilePathName
    {
        get {
            switch (ResourceType)
            {
                case (int)eAssetBundleType.scene: return "/scene/" + ResourceName + ".unity3d";
                case (int)eAssetBundleType.character: return "/character/" + ResourceName + ".unity3d";
                case (int)eAssetBundleType.particle: return "/particle/" + ResourceName + ".unity3d";
                case (int)eAssetBundleType.anim: return "/character/" + ResourceName + ".unity3d";
                default: return string.Empty;
            }
            
        }
    }
}

public struct eSubpackageLevel{
    public static int First = 0;
    public static int Second = 1;
    public static int Third = 2;
    public static int Fourth = 3;
    
    
}
