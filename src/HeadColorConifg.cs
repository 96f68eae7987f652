/*
 * A serializable record whose column-tagged fields pair a job id and colour kind id with red,
 * green, blue and alpha floats.
 */
using System;

[Serializable]
public class HeadColorConifg {
    [ColumnMappingAttribute("职业类型ID")] 
	public int JobId;
	
	[ColumnMappingAttribute("颜色种类ID")] 
	public int ColorKindID;
	
	[ColumnMappingAttribute("颜色R")] 
	public float Color_r;
	
	[ColumnMappingAttribute("颜色G")] 
	public float Color_g;
	
	[ColumnMappingAttribute("颜色B")] 
	public float Color_b;
	
	[ColumnMappingAttribute("颜色Alpha")] 
	public float Color_alpha;
	
}
