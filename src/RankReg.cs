/*
 * Data holders: rank_reg_data describes a rank type's attributes, value index and mode; rank_title
 * links attributes to index objects.
 */
using Cross;
using UnityEngine;

public class rank_reg_data
{
    public uint type;
    public string[] attrNames;
    public uint rnkvIndex;
    public int mode = -9999999;
}

public class rank_title
{
    public string attrName;
    public _titleIndexDataObj titleFuncAttr;
    public _rankIndexDataObj valueFuncAttr;
}
