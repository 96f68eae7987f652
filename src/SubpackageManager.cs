/*
 * Builds a lookup of sub-package entries keyed by bundle path. The entries are parsed from CSV
 * text assets, and each is tagged with the level it came from. Awake loads only the level 0 asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubpackageManager : MonoBehaviour
{
    public Dictionary<string, SubpackageConfig> packages;
    [SerializeField]
    TextAsset package0;
    [SerializeField]
    TextAsset package1;
    [SerializeField]
    TextAsset package2;
    [SerializeField]
    TextAsset package3;
    [SerializeField]
    TextAsset package4;
	// Use this for initialization
    void Awake()
    {
        packages = new Dictionary<string, SubpackageConfig>();
        InsertPackageInfo(0, package0);
    }
    void InsertPackageInfo(int packagelevel,TextAsset ta)
    {
        if (package0 == null)
        { return; }
        SubpackageConfig[] configlist = CsvImporter.Parser<SubpackageConfig>(ta.bytes);
        foreach (SubpackageConfig it in configlist)
        {
            it.PackageLevel = packagelevel;
            // Add throws when two entries share a path, and that includes entries whose type maps
            // to the same empty path.
            packages.Add(it.FilePathName, it);
        }
    }
}
