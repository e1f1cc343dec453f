using System;

/// <summary>
/// 英雄成长升星属性数据VO
/// </summary>
[Serializable]
public class GrowupStarTemplateVO
{
    public int ID;//id就是星级
    public int heroID;
    public int star;//星级
    /// <summary>
    /// Fields ending in Up affect this hero; fields starting with all are team-wide bonuses, each
    /// with a second variant numbered 2.
    /// </summary>
    public int tauntUp;//嘲讽加成
    public int attackUp;//攻击加成
    public int attack2Up;//攻击加成2
    public int attackSpeedUp;//攻速加成
    public int    hpUp                  ;//生命加成
    public int hp2Up;//生命加成2
    public int    armorUp               ;//物理防御加成
    public int armor2Up;//物理防御加成2
    public int    magicResistanceUp     ;//魔法防御加成 
    public int magicResistance2Up;//魔法防御加成2   
    public int rangeUp;//攻击距离加成
    public int    hitUp                 ;//命中加成
    public int    dodgeUp               ;//闪避加成
    public int    critUp                ;//暴击加成
    public int critDamageUp;//暴击伤害加成
    public int    tenacityUp                  ;
    public int    blockUp               ;//格挡加成
    public int blockValueUp;//格挡伤害加成
    public int    stormUp               ;//破击加成   
    /// <summary>
    /// addmp raises starting energy and addrecovermp raises natural energy recovery.
    /// </summary>
    public int addmp;//增加初始能量
    public int addrecovermp;//增加自然恢复能量
    public int allattackUp;//全体攻力加成
    public int allattack2Up;//全体攻力加成
    public int allarmorUp;//全体护甲加成
    public int allarmor2Up;//全体护甲加成
    public int allmagicResistanceUp;//全体抗性加成
    public int allmagicResistance2Up;//全体抗性加成
    public int allhpUp;//全体生命加成
    public int allhp2Up;//全体生命加成
    public int allhitUp;//全体命中
    public int alldodgeUp;//全体闪避
    public int allcritUp;//全体暴击
    public int alltenacityUp;//全体韧性
    public int allblockUp;//全体格挡
    public int allstormUp;//全体破击
    public string risingStar;
    public string prompt;
    public string prompt2;

    /// <summary>
    /// unlockSkill is a skill ID, not a count or a flag.
    /// </summary>
    public int unlockSkill;//解锁技能（ID）
    public int reincarnationhero;
    public int reincarnationstar2;
    public int addfightpower;
}
