/*
 * Defines the world map data: WorldMapInfo groups CopyMapInfoConfig dungeon rows under one world
 * zone with its chest states and star count, LandRewardInfo rows hold star-gated chest rewards per
 * zone, and CopyMapInfoConfig holds each dungeon's entry level, cost, star time thresholds, daily
 * limits and up to ten reward items. WorldMapInfo has no column attributes and is filled at
 * runtime, while the other two carry ColumnMapping fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[System.Serializable]
public class WorldMapInfo
{
    public int id;// 世界地图ID
    public string name;// name
    /// <summary>
    /// Starts empty rather than null, so callers can add dungeon entries without creating the list
    /// first.
    /// </summary>
    public List<CopyMapInfoConfig> mapInfos = new List<CopyMapInfoConfig>();// 详细地图List    
    public int[] rewardInfos;// 宝箱信息,从小到大 int[0] 代表1:已领取 2:可领取 3:满星未领取
    public int ownStars;// 当前拥有星数
    /// <summary>
    /// 设置当前地图星数领取状态
    /// </summary>
    public void SetMapInfo(int state1, int state2, int state3, int stars)
    {
        rewardInfos = new int[3];
        rewardInfos[0] = state1;
        rewardInfos[1] = state2;
        rewardInfos[2] = state3;
        ownStars = stars;
    }
}
/// <summary>
/// 世界区域奖励信息
/// </summary>
[System.Serializable]
public class LandRewardInfo : System.Object
{    
    /// <summary>
    /// Each row pairs a chest id with a world zone id, a star requirement and up to three item id
    /// and count pairs.
    /// </summary>
    [ColumnMapping("宝箱ID")]
    public int id;
    [ColumnMapping("世界区域ID")]
    public int worldZoneId;
    [ColumnMapping("满星数")]
    public int maxStars;
    [ColumnMapping("所需星数")]
    public int stars;
    [ColumnMapping("奖励物品ID1")]
    public int itemId1;
    [ColumnMapping("奖励物品1数量")]
    public int itemNum1;
    [ColumnMapping("奖励物品ID2")]
    public int itemId2;
    [ColumnMapping("奖励物品2数量")]
    public int itemNum2;
    [ColumnMapping("奖励物品ID3")]
    public int itemId3;
    [ColumnMapping("奖励物品3数量")]
    public int itemNum3;
}
/// <summary>
/// 副本信息
/// </summary>
[System.Serializable]
public class CopyMapInfoConfig
{
    [ColumnMapping("场景ID")]
    public int id;

    [ColumnMapping("前置副本ID")]
    public int preId;

    [ColumnMapping("场景ID")]
    public int mapId;

    [ColumnMapping("副本类型")]
    public int type;     

    [ColumnMapping("场景名称")]
    public string name;

    [ColumnMapping("世界区域归属")]
    public string worldZone;

    [ColumnMapping("世界区域归属ID")]
    public int worldZoneId;

    [ColumnMapping("区域等级下限")]
    public int worldZoneLowerLimit;

    [ColumnMapping("区域等级上限")]
    public int worldZoneUpperLimit;

    [ColumnMapping("区域背景图ID")]
    public string worldZoneTextureID;

    [ColumnMapping("关卡图片ID")]
    public string levelIcon;

    [ColumnMapping("关卡说明文字")]
    public string levelDescription;

    [ColumnMapping("适用等级")]
    public int enterLevel;

    [ColumnMapping("消耗体力")]
    public int cost;

    /// <summary>
    /// Two clear time thresholds for star scoring, held as whole numbers in whatever unit the table
    /// uses.
    /// </summary>
    [ColumnMapping("三星得分时间")]
    public int star3Time;

    [ColumnMapping("二星得分时间")]
    public int star2Time;


    [ColumnMapping("日进入次数")]
    public int enterLimit;

    [ColumnMapping("日扫荡次数")]
    public int sweepLimit;

    [ColumnMapping("奖励经验")]
    public int getExp;
    
    [ColumnMapping("奖励金币")]
    public int getGold;

    [ColumnMapping("奖励元宝")]
    public int getIGold;

    [ColumnMapping("奖励体力值")]
    public int getStrengthValue;



    [ColumnMapping("奖励荣誉值")]
    public int getReputationScores;

    /// <summary>
    /// Rewards come as ten numbered id and count pairs rather than a list, so code reading them
    /// walks spoils1 to spoils10 by name.
    /// </summary>
    [ColumnMapping("奖励物品1ID")]
    public int spoils1ID;

    [ColumnMapping("奖励物品1数量")]
    public int spoils1Count;

    [ColumnMapping("奖励物品2ID")]
    public int spoils2ID;

    [ColumnMapping("奖励物品2数量")]
    public int spoils2Count;

    [ColumnMapping("奖励物品3ID")]
    public int spoils3ID;

    [ColumnMapping("奖励物品3数量")]
    public int spoils3Count;

    [ColumnMapping("奖励物品4ID")]
    public int spoils4ID;

    [ColumnMapping("奖励物品4数量")]
    public int spoils4Count;

    [ColumnMapping("奖励物品5ID")]
    public int spoils5ID;

    [ColumnMapping("奖励物品5数量")]
    public int spoils5Count;

    [ColumnMapping("奖励物品6ID")]
    public int spoils6ID;

    [ColumnMapping("奖励物品6数量")]
    public int spoils6Count;

    [ColumnMapping("奖励物品7ID")]
    public int spoils7ID;

    [ColumnMapping("奖励物品7数量")]
    public int spoils7Count;

    [ColumnMapping("奖励物品8ID")]
    public int spoils8ID;

    [ColumnMapping("奖励物品8数量")]
    public int spoils8Count;

    [ColumnMapping("奖励物品9ID")]
    public int spoils9ID;

    [ColumnMapping("奖励物品9数量")]
    public int spoils9Count;

    [ColumnMapping("奖励物品10ID")]
    public int spoils10ID;

    [ColumnMapping("奖励物品10数量")]
    public int spoils10Count;

    [ColumnMapping("推荐战斗力")]
    public int fightValue;

    /// <summary>
    /// stars and isGray carry no column mapping, so they start at 0 and change only when runtime
    /// code sets them.
    /// </summary>
    public int stars;

    public int isGray;

    [ColumnMapping("日进入次数")]
    public int challengeNum;

    [ColumnMapping("日扫荡次数")]
    public int cleanoutNum;

}
