/*
 * Holds one new-server activity row and resolves its title, three reward items and map id for the
 * current character. It reads PlayerManager.characterInfo on every call. Camp 1 uses the first
 * variant of each pair; other camps use the second and fall back to the first when it is empty or
 * yields 0. SplitItem selects a colon-separated entry by sex and carr and raises awdid. It adds an
 * offset to the stored value when resolving a second-variant column.
 */
using System;

[Serializable]
public class NewServerActiveData
{
    [ColumnMappingAttribute("索引")]
	public int dataIndex;

	[ColumnMappingAttribute("类型")]
	public int dataType;
	
	[ColumnMappingAttribute("标题(正)")]
	public string titleName1;

	[ColumnMappingAttribute("标题(邪)")]
	public string titleName2;

    [ColumnMappingAttribute("奖品数量")]
	public int maxply;
	
	[ColumnMappingAttribute("物品1(正)")]
	public string item1_1;
	
	[ColumnMappingAttribute("物品1(邪)")]
	public string item1_2;
	
	[ColumnMappingAttribute("强化等级")]
	public int itemId1Flvl;
	
	[ColumnMappingAttribute("物品1数量")]
	public int itemId1Cnt;

	[ColumnMappingAttribute("物品2(正)")]
	public string item2_1;
	
	[ColumnMappingAttribute("物品2(邪)")]
	public string item2_2;
	
	[ColumnMappingAttribute("物品2数量")]
	public int itemId2Cnt;
	
	[ColumnMappingAttribute("物品3(正)")]
	public string item3_1;

	[ColumnMappingAttribute("物品3(邪)")]
	public string item3_2;
	
	[ColumnMappingAttribute("物品3数量")]
	public int itemId3Cnt;

    //奖品组id
    public int awdid = 0;
    
    [ColumnMappingAttribute("怪物id")]
	public int monid;
	
	[ColumnMappingAttribute("怪物数量")]
	public int monCnt;

    [ColumnMappingAttribute("地图id")]
    public string mapidstr;

	[ColumnMappingAttribute("地图坐标x")]
	public int x;
	
	[ColumnMappingAttribute("地图坐标y")]
	public int y;

	[ColumnMappingAttribute("层数")]
	public int rankLevel;

   /// <summary>
   /// 活动名称
   /// </summary>
   /// <value>The name of the title.</value>
    public string titleName
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return titleName1;
            // An empty second title falls back to the first instead of returning empty text.
            if (titleName2.IsNullOrEmpty())
                return titleName1;
            return titleName2;
        }
    }

    //奖品1
    public int itemId1
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item1_1);
            else
            {
                // Passes upright false, so awdid gets the offset values. The fallback below uses
                // the default true, so one read can set awdid from either column.
                int itemid = SplitItem(item1_2, false);
                if (itemid == 0)
                    return SplitItem(item1_1);
                return itemid;
            }
        }
    }
    //奖品2
    public int itemId2
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item2_1);
            else
            {
                int itemid = SplitItem(item2_2, false);
                if (itemid == 0)
                    return SplitItem(item2_1);
                return itemid;
            }
        }
    }
    //奖品3
    public int itemId3
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item3_1);
            else
            {
                int itemid = SplitItem(item3_2, false);
                if (itemid == 0)
                    return SplitItem(item3_1);
                return itemid;
            }
        }
    }

    //活动地图id
    public int mapid
    {
        get
        {
            // With two or more pieces, camp 1 takes the first and other camps the second; pieces
            // past the second are ignored.
            string[] strs = mapidstr.split(":");
            if (strs.Length > 1)
            {
                if (PlayerManager.characterInfo.camp == 1)
                    return strs[0].ToInt();
                return strs[1].ToInt();
            }
            // A single piece is used for every camp.
            return mapidstr.ToInt();
        }
    }


    //字符串的时候 这样处理： "{0, 1},{2, 3},{4, 5},{6, 7},"角色0职业的物品{0, 1}，角色1职业的物品{2, 3}，依此类推
    private int SplitItem(string item, bool upright = true)
    {
		
        // Uses the same piece-count layouts as the festival table's SplitItem; only the awdid
        // values differ when upright is false.
        if (item.IsNullOrEmpty())
            return 0;
        int itemId = 0;
        string[] items = item.split(":");
        switch (items.Length)
        {
            case 1://没有性别，没有职业
                int.TryParse(item, out itemId);
                // The check compares with the unshifted slot. A non-upright call stores 2, so a
                // later upright one-piece call leaves awdid at 2.
                if (awdid < 1)
                    awdid = upright ? 1 : 2;
                break;

            case 2://有性别，没有职业
                int.TryParse(items[PlayerManager.characterInfo.sex], out itemId);
                // When not upright, this stores sex+3, which gives 3 or 4 for sex 0 or 1.
                if (awdid < PlayerManager.characterInfo.sex + 1)
                    awdid = (int)(upright ? PlayerManager.characterInfo.sex + 1 : PlayerManager.characterInfo.sex + 3);
                break;
            case 4://没有性别，有职业
                // carr 1 to 4 reads items[0] to items[3]; awdid becomes carr, or carr+4 when not
                // upright.
                int.TryParse(items[PlayerManager.characterInfo.carr - 1], out itemId);
                if (awdid < PlayerManager.characterInfo.carr)
                    awdid = upright ? (int)PlayerManager.characterInfo.carr : (int)PlayerManager.characterInfo.carr + 4;
                break;
            case 8://有性别，有职业
                // For example, sex 1 and carr 3 read index 6. awdid is compared with 7 and set to
                // 7, or to 15 when not upright.
                int.TryParse(items[(PlayerManager.characterInfo.sex * 4) + PlayerManager.characterInfo.carr - 1], out itemId);
                if (awdid < PlayerManager.characterInfo.sex * 4 + PlayerManager.characterInfo.carr)
                    awdid = upright ? (int)((PlayerManager.characterInfo.sex * 4) + PlayerManager.characterInfo.carr) : 
                        (int)((PlayerManager.characterInfo.sex * 4) + PlayerManager.characterInfo.carr+8);
                break;
        }
        
        return itemId;
    }
   

}
