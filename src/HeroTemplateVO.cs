/*
 * Serializable hero template row holding identity and display fields, model sizing, combat stats,
 * reincarnation and star links, and build resources as public fields with no logic.
 */
using System;

/// <summary>
/// 英雄数据VO
/// </summary>
[Serializable]
public class HeroTemplateVO
{
    public int heroID;
    public string name;
    public string nameType;
    public string typeID;
    public int piture;
    public int original;
    public int model;
    public int scale;
    public int high;
    public int colliderRadius;
    public int star;
    public int heroType;
    public int resurrection;
    public int taunt;
    public int tauntPriority;
    public int mobile;
    public int warning;
    public int range;
    public int moveSpeed;
    public int hp;
    public int TDattack;
    public int attack;
    public int attackSpeed;
    public int armor;
    public int magicResistance;
    public int dodge;
    public int hit;
    public int crit;
    public int critDamage;
    public int tenacity;
    public int block;
    public int blockValue;
    public int storm;
    public int pvpAnger;

    public string storyID;//故事ID
    /// <summary>
    /// baseheroID, reincarnationhero and the two reincarnationstar fields are plain ints, and
    /// nothing here checks that they point to each other.
    /// </summary>
    public int baseheroID;
    public int reincarnationhero;
    public int reincarnationstar1;
    public int reincarnationstar2;
    public int canresolve;
    public int fragmentID;
    public int isRobot;
    public int reincarnation;
    public int buildRes;
    public string lvupRes;

    /// <summary>
    /// InitialStar, star and maxStar are separate fields, and this class enforces no range between
    /// them.
    /// </summary>
    public int InitialStar;//初始星级
    public int bubbleGroupID;//泡泡组ID，泡泡组中唯一的key
    public int isPlayerOwn;//玩家初始是否拥有

    public int maxStar;//最大星级
    public int skinOpen;//是否开启换肤
    public int campType; //阵营类型
    public int canStar;
    public int nextStar;

    /// <summary>
    /// Per their comments, extraTarget and extraInterval go together as a target type and its
    /// interval.
    /// </summary>
    public int extraTarget;//额外目标类型
    public int extraInterval;//额外目标间隔
    public int buildEffect;//建造特效
}
