/*
 * One NPC row with title, name, model, shop, position and up to three sounds, plus a derived
 * radius and sound list.
 */
using System;
using System.Collections.Generic;
using LitJson;

[System.Serializable]
public class NpcData
{
    [ColumnMapping("npcID")]
    public int id;
    [ColumnMapping("NPC称号")]
    public string brief;
    [ColumnMapping("NPC名称")]
    public string name;
    [ColumnMapping("模型ID")]
    public int modelId;
    [ColumnMapping("图片ID")]
    public string Icon;

    [ColumnMapping("Npc半径")]
    public float _radius;
    [ColumnMapping("对应商店ID")]
    public int shopId;
    [ColumnMapping("位置x")]
    public float posX;
    [ColumnMapping("位置y")]
    public float posY;
	[ColumnMapping("打开窗口id")]
	public int OpenWindowId;
	[ColumnMapping("scale")]
	public float modelscale;

    [ColumnMapping("音效1")]
    public string soundName1;
    [ColumnMapping("音效2")]
    public string soundName2;
    [ColumnMapping("音效3")]
    public string soundName3;
	public List<string> soundNames = new List<string>();

    /// <summary>
    /// The stored column value is quartered, so a table value of 4 gives a radius of 1.
    /// </summary>
    public float radius { get { return 0.25f * _radius; } }

	/// <summary>
	/// Builds the list once from the three sound fields, skipping null or empty names and
	/// duplicates, and returns the same list after that; if all three are empty the list stays
	/// empty and is rebuilt on each call.
	/// </summary>
	public List<string> GetSoundNames()
	{
		if(soundNames.Count>0)
		{
			return soundNames;
		}
		if (soundName1 != null&& soundName1!="") 
		{
			if(!soundNames.Contains(soundName1))
			soundNames.Add(soundName1);
		}
		if(soundName2 != null&& soundName2!="")
		{
			if(!soundNames.Contains(soundName2))
				soundNames.Add(soundName2);
		}
		if(soundName3 != null && soundName3!="")
		{
			if(!soundNames.Contains(soundName3))
				soundNames.Add(soundName3);
		}
		return soundNames;
	}
}
