/*
 * Holds one actor's serializable combat stats, most of them in SafeInt or SafeLong fields, plus
 * current and maximum hp with a clamped modifier and three percentage views of hp.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ActorInfo
{
    public string name;
    public int myId;
    public long myKey;

    public float moveSpeed;

    public CampType camp;

    public SafeInt colliderRadius = 0; //碰撞体半径
    public SafeInt taunt = 0;//嘲讽
    public SafeInt tauntPriority = 0;//嘲讽优先级
    public float attackCd = 1.0f;//攻击间隔
    public SafeInt range = 0;//攻击范围
    public SafeInt mobile = 0;//移动范围
    public SafeInt warning = 0;//仇恨范围

    public SafeInt attack = 0; //攻击力

    public SafeInt armor = 0; //护甲
    public SafeInt magicResistance = 0; //魔抗

    public SafeInt hit = 0;//命中

    public SafeInt dodge = 0; //闪避

    public SafeInt crit = 0; //暴击           公式：（暴击值-对方抗暴击值）
    public SafeInt critDamage = 0; //暴击伤害   公式：（暴击伤害-对方抗暴击伤害）
    public SafeInt tenacity = 0; //韧性  抗暴伤：抵消对方的暴击伤害 抗暴击：几率0-100. 0%-30%。一比一抵消暴击。 

    public SafeInt block = 0; //格挡
    public SafeInt blockValue = 0; //格挡减免伤害值

    public SafeInt storm = 0; //风暴值

    public SafeInt realDamage = 0;//真伤
    public SafeInt realAvoid = 0;//真减
    public SafeLong curHp = 0; //当前hp
    public SafeLong maxHp = 0; //最大hp
    public SafeInt killMana = 0; //击杀后回魔值

    public SafeInt rebornTime = 0;  //第三保险出生时间

    /// <summary>
    /// Adds value, which is negative for damage, then clamps into 0..maxHp; curHp 90, maxHp 100 and
    /// value 20 give 110, which is cut to 100.
    /// </summary>
    public void ModifyHp(int value)
    {
        curHp += value;
        if (curHp < 0)
            curHp = 0;
        if (curHp > maxHp)
            curHp = maxHp;
    }

    public float hpPer1
    {
        get { return 1.0f * curHp / maxHp; }
    }

    public float hpPer100
    {
        get { return 100.0f * curHp / maxHp; }
    }

    public int hpPer10000
    {
        // Multiplies before dividing so the integer keeps two decimals of a percentage: 37 of 120
        // hp gives 3083.
        get { return (int)(10000 * curHp / maxHp); }
    }

}
