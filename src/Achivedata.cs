/*
 * Holds one entry's display text, ids, state flags, count, requirement and attribute data;
 * expireTime defaults to -2.0 unless assigned.
 */
using System.Collections.Generic;
public class Achivedata
{
	public string name;

	public List<string> desclist;

	public string desc;

	public string desc_color;

	public int id;

	public int index;

	public bool isAdorn;

	public bool isJiHuo;

	public int cnt;

	public Cross.Variant require;

	public List<ArrDescr> atts;

	public Cross.Variant atts_old;

	public double expireTime = -2.0;
}
