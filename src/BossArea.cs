using System;
using UnityEngine;

/// <summary>
/// 夺宝界面（Pad_GetTreasure）里一个 BOSS 的信息区：名字、所在区域、复活倒计时、掉落、关注按钮和模型
/// </summary>
[Serializable]
public class BossArea
{
    public GameObject obj;                  //整个信息区
    public UILabel area;                    //区域名
    public UILabel BossName;                //BOSS名
    public UILabel ReliveTime;              //复活时间/存活
    public UILabel DropItem;                //掉落说明
    public GameObject AttionBtn;            //关注按钮
    public GameObject HasAttion;            //已关注
    public GameObject Kill;                 //已击杀标记
    public TextureManager BossNameSprite;   //BOSS名字图
    public GuiModelBag modepanel;           //模型

    /// <summary>是否在复活倒计时</summary>
    public bool isBackTime;
    /// <summary>复活的服务器时间（秒）</summary>
    public long NextTime;
}
