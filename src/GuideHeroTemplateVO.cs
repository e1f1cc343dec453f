using System;

/// <summary>
/// ---英雄图鉴中未解锁的英雄的成长属性显示，包含每个英雄每个等级时候的所有信息
/// </summary>
[Serializable]
public class GuideHeroTemplateVO
{
    /// <summary>
    /// One row per hero per level, giving the stats shown for heroes not yet unlocked in the codex.
    /// </summary>
    public int heroID;//英雄ID
    public int lv;//等级
    public int exp;//升级经验
    public int fightPower;//战斗力
    public int traitLv;//特性等级
    public int hp;//生命
    public int attack;//攻击力
    public int attackSpeed;//攻击速度
    public int armor;//护甲
    public int magicResistance;//魔抗
    public int hit;//命中
    public int dodge;//回避
    public int crit;//暴击
    public int critDamage;//暴击伤害
    public int tenacity;
    public int block;//格挡
    public int storm;//破击
    public int finishFateIds;
    public int skill1;//技能1
    public int skill2;//技能2
    public int skill3;//技能3
    public int skill4;//绝杀技
    public int tier;
}
