/*
 * Plain serializable data holding one label and an array of item slots, so Unity's inspector can
 * assign them.
 */
using UnityEngine;
using System;

[Serializable]
public class WeekRankData
{
    public UILabel RankLab;
    public GuiBagItem[] RankAwds;
       
}
