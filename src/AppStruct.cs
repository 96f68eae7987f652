/*
 * Plain data classes with public fields and no behavior: CharInfo groups numeric fields, a name,
 * two EduInfo values and an EquipIn list that starts empty.
 */
using System;
using System.Collections.Generic;

public class CharInfo
{
	public int sex;
	public int cid;
	public string name;
	public UInt16 carr;
	public int lvl;
	public int mpid;
	public UInt32 camp;
	public UInt32 last;
	public UInt32 crtm;
	public UInt32 letm;
	public UInt32 clvl;
	public UInt32 blktm;
	public EduInfo edue;
	public EduInfo eduw;
	public List<EquipIn> eqp = new List<EquipIn> ();
}

public class EquipIn
{
	public UInt32 tpid;
	public UInt32 ava;
	public UInt32 pos;
}

public class EduInfo
{
	public UInt32 line;
	public UInt32 tpid;
	public bool act;
}
