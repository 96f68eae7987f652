/// <summary>
/// Holds one festival activity row and resolves its six reward slots to item ids for the current
/// character. Each itemNId getter reads PlayerManager.characterInfo on every call. For camp 1 it
/// reads the ID_1 column; for other camps it reads ID_2 and falls back to ID_1 when that gives 0.
/// SplitItem picks one colon-separated entry by sex and carr and raises awdid, which only grows, so
/// awdid depends on which getters have run.
/// </summary>
public class FestivalAcitveData
{
    [ColumnMappingAttribute("活动类型")]
    public int activeType;

    [ColumnMappingAttribute("索引ID")]
    public int index;

    [ColumnMappingAttribute("标题")]
    public string title;

    [ColumnMappingAttribute("描述")]
    public string desc;

    [ColumnMappingAttribute("物品1ID(正)")]
    public string item1ID_1;

    [ColumnMappingAttribute("物品1ID(邪)")]
    public string item1ID_2;

    [ColumnMappingAttribute("物品1数量")]
    public int item1Numb;

    [ColumnMappingAttribute("物品2ID(正)")]
    public string item2ID_1;

    [ColumnMappingAttribute("物品2ID(邪)")]
    public string item2ID_2;

    [ColumnMappingAttribute("物品2数量")]
    public int item2Numb;

    [ColumnMappingAttribute("物品3ID(正)")]
    public string item3ID_1;

    [ColumnMappingAttribute("物品3ID(邪)")]
    public string item3ID_2;

    [ColumnMappingAttribute("物品3数量")]
    public int item3Numb;

    [ColumnMappingAttribute("物品4ID(正)")]
    public string item4ID_1;

    [ColumnMappingAttribute("物品4ID(邪)")]
    public string item4ID_2;

    [ColumnMappingAttribute("物品4数量")]
    public int item4Numb;

    [ColumnMappingAttribute("物品5ID(正)")]
    public string item5ID_1;

    [ColumnMappingAttribute("物品5ID(邪)")]
    public string item5ID_2;

    [ColumnMappingAttribute("物品5数量")]
    public int item5Numb;

    [ColumnMappingAttribute("物品6ID(正)")]
    public string item6ID_1;

    [ColumnMappingAttribute("物品6ID(邪)")]
    public string item6ID_2;

    [ColumnMappingAttribute("物品6数量")]
    public int item6Numb;

    [ColumnMappingAttribute("时间")]
    public int activeTime;

    [ColumnMappingAttribute("地图坐标x")]
    public int posX;

    [ColumnMappingAttribute("地图坐标y")]
    public int posY;

    [ColumnMappingAttribute("副本ID")]
    public int mapID;

    [ColumnMappingAttribute("战斗力值")]
    public int combat;

    //用来保存性别id 和 职业id 
    public int awdid = 0;
    #region 地图奖励
    /// <summary>
    /// The five getters below repeat this logic for their own column pair. Nothing is cached, so
    /// each read reflects the current character.
    /// </summary>
    public int item1Id
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item1ID_1);
            else
            {
                // A 0 covers an empty or unparseable ID_2 value or an unsupported piece count. The
                // fallback then runs SplitItem a second time, which can raise awdid again.
                int itemid = SplitItem(item1ID_2);
                if (itemid == 0)
                    return SplitItem(item1ID_1);
                return itemid;
            }
        }
       
    }

    public int item2Id
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item2ID_1);
            else
            {
                int itemid = SplitItem(item2ID_2);
                if (itemid == 0)
                    return SplitItem(item2ID_1);
                return itemid;
            }
        }
    }

    public int item3Id
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item3ID_1);
            else
            {
                int itemid = SplitItem(item3ID_2);
                if (itemid == 0)
                    return SplitItem(item3ID_1);
                return itemid;
            }
        }
    }

    public int item4Id
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item4ID_1);
            else
            {
                int itemid = SplitItem(item4ID_2);
                if (itemid == 0)
                    return SplitItem(item4ID_1);
                return itemid;
            }
        }
    }

    public int item5Id
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item5ID_1);
            else
            {
                int itemid = SplitItem(item5ID_2);
                if (itemid == 0)
                    return SplitItem(item5ID_1);
                return itemid;
            }
        }
    }

    public int item6Id
    {
        get
        {
            if (PlayerManager.characterInfo.camp == 1)
                return SplitItem(item6ID_1);
            else
            {
                int itemid = SplitItem(item6ID_2);
                if (itemid == 0)
                    return SplitItem(item6ID_1);
                return itemid;
            }
        }
    }
    #endregion


    //字符串的时候 这样处理： "{0, 1},{2, 3},{4, 5},{6, 7},"角色0职业的物品{0, 1}，角色1职业的物品{2, 3}，依此类推
    private int SplitItem(string item)
    {
        // Null or empty text yields 0 and leaves awdid alone.
        if (item.IsNullOrEmpty())
            return 0;
        int itemId = 0;
        string[] items = item.split(":");
        // One piece is a plain id, 2 pieces are indexed by sex, 4 by carr and 8 by both; any other
        // count returns 0 and leaves awdid unchanged.
        switch (items.Length)
        {
            case 1://没有性别，没有职业
                // Parses the whole string; a failed parse leaves itemId at 0.
                int.TryParse(item, out itemId);
                // awdid is raised to the 1-based slot used and is never lowered.
                if (awdid < 1)
                    awdid = 1;
                break;

            case 2://有性别，没有职业
                // sex is used directly as the index, so only 0 or 1 fit a two-piece string.
                int.TryParse(items[PlayerManager.characterInfo.sex], out itemId);
                if (awdid < PlayerManager.characterInfo.sex + 1)
                    awdid = (int)PlayerManager.characterInfo.sex + 1;
                break;
            case 4://没有性别，有职业
                // carr is 1-based here: carr 1 reads items[0] and carr 4 reads items[3].
                int.TryParse(items[PlayerManager.characterInfo.carr - 1], out itemId);
                if (awdid < PlayerManager.characterInfo.carr)
                    awdid = PlayerManager.characterInfo.carr;
                break;
            case 8://有性别，有职业
                // sex picks a block of four and carr a slot within it: sex 1, carr 2 gives index
                // 1*4+2-1 = 5, and awdid becomes 6.
                int.TryParse(items[(PlayerManager.characterInfo.sex * 4) + PlayerManager.characterInfo.carr - 1], out itemId);
                if (awdid < PlayerManager.characterInfo.sex * 4 + PlayerManager.characterInfo.carr)
                    awdid = (int)((PlayerManager.characterInfo.sex * 4) + PlayerManager.characterInfo.carr);
                break;
        }
        return itemId;
    }
}
