/*
 * Holds one row of goddess data, with each public field filled from the column named in its
 * ColumnMapping attribute: movement, attack, defence, resistances, skills and nine AI ids.
 * GetAiList gathers those AI ids into a list that is built once and then cached, and goddessRadius
 * turns the integer radius into a float.
 */
using System;
using System.Collections.Generic;


[Serializable]
public class Goddess
{
    [ColumnMapping("女神名称")]
    public string name;				// 女神名称

    [ColumnMapping("女神ID")]
    public int id;						// 女神ID       
    [ColumnMapping("模型ID")]
    public int modelId;					// 女神模型ID
    [ColumnMapping("战力等级", "等级")]
    public int fightLevel;				// 战斗等级
    [ColumnMapping("AI ID1")]
    public int AIId1;					// AI ID
    [ColumnMapping("AI ID2")]
    public int AIId2;
    [ColumnMapping("AI ID3")]
    public int AIId3;
    [ColumnMapping("AI ID4")]
    public int AIId4;
    [ColumnMapping("AI ID5")]
    public int AIId5;
    [ColumnMapping("AI ID6")]
    public int AIId6;
    [ColumnMapping("AI ID7")]
    public int AIId7;
    [ColumnMapping("AI ID8")]
    public int AIId8;
    [ColumnMapping("AI ID9")]
    public int AIId9;

    /// <summary>
    /// Cache for GetAiList. It stays null until the first call and is then reused, so later changes
    /// to AIId1 through AIId9 do not show up in it.
    /// </summary>
    private List<int> ailist;

    [ColumnMapping("默认移动速度")]
    public int normalMoveSpeed;			// 默认移动速度
    [ColumnMapping("被攻击后跑步速度")]
    public int rageMoveSpeed;			// 被攻击后跑步速度
    [ColumnMapping("默认攻击速度")]
    public int originAttackSpeed;		// 默认攻击速度
    [ColumnMapping("女神的仇恨半径")]
    public int manorRadius;			// 女神的仇恨半径
    [ColumnMapping("女神的视野半径")]
    public int sightRadius;			// 女神的视野半径

    [ColumnMapping("女神的攻击模式")]
    public int goddessAttackMode;		// 女神的攻击模式(=1被动,=2主动,=3伪主动)
    [ColumnMapping("默认生命恢复")]
    public int hpRecover;				// 默认生命恢复

    [ColumnMapping("生命值")]
    public int MaxHp;					// 女神的血量
    [ColumnMapping("女神半径")]
    public int _goddessRadius;			// 女神半径，默认直径，女神攻击，移动都必须减去这块
    [ColumnMapping("最小攻击力")]
    public int MinAttack;				// 女神A技能攻击时的最小攻击力
    [ColumnMapping("最大攻击力")]
    public int MaxAttack;				// 女神A技能攻击时的最大攻击力
    [ColumnMapping("攻击成功率")]
    public int AttackSuccProb;			// 攻击时的成功率
    [ColumnMapping("防御力")]
    public int Defence;				// 女神玩家人物受到攻击时的防御力
    [ColumnMapping("防御成功率")]
    public int DefenceSuccProb;			// 女神玩家受到攻击时的防守成功率
    [ColumnMapping("默认攻击技能")]
    public int defaultAttackSkillId;	// 女神默认攻击技能
    [ColumnMapping("受击技能ID")]
    public int beHitSkillCallId;		// 女神受击时对应的技能Id

    [ColumnMapping("死亡技能ID")]
    public int DieSkillId;				// 女神对应的技能死亡ID
    [ColumnMapping("出生技能ID")]
    public int BornSkillId;			// 女神出生技能ID

    [ColumnMapping("死亡技能ID")]
    public int deadSkillId;			// 女神死亡时对应的技能ID
    [ColumnMapping("空闲间隔时间")]
    public int staySecond;				// 女神每次发动下一次技能的间隔时间
    [ColumnMapping("获得经验值")]
    public int gainExp;				// 女神被杀死后,玩家得到的经验值

    [ColumnMapping("预仇恨时间")]
    public int PreRageTime;			// 妖怪预仇恨时间

    [ColumnMapping("火抗")]
    public int DefendFire;				// 火抗
    [ColumnMapping("风抗")]
    public int DefendWind;				// 风抗
    [ColumnMapping("冰抗")]
    public int DefendIce;				// 冰抗
    [ColumnMapping("电抗")]
    public int DefendLightning;		// 电抗

    public Goddess()
    {
    }

    /// <summary>
    /// Returns the nine AI ids in order from AIId1 to AIId9, zero entries included; every call
    /// returns the same list instance, so a caller that modifies it changes what later calls see.
    /// </summary>
    public List<int> GetAiList()
    {
        // The list is built only on the first call.
        if (ailist == null)
        {
            ailist = new List<int>();
            ailist.Add(AIId1);
            ailist.Add(AIId2);
            ailist.Add(AIId3);
            ailist.Add(AIId4);
            ailist.Add(AIId5);
            ailist.Add(AIId6);
            ailist.Add(AIId7);
            ailist.Add(AIId8);
            ailist.Add(AIId9);
        }
        return ailist;
    }

    /// <summary>
    /// Scales the stored integer by 0.01, so a column value of 150 gives a radius of 1.5.
    /// </summary>
    public float goddessRadius
    {
        get { return 0.01f * this._goddessRadius; }
    }
}
