using System;

/// <summary>
/// ---饰品属性VO
/// </summary>
[Serializable]
public class OrnamentsTemplateVO
{
    public int ornamentsID;//装备ID
    public string name;//装备名
    public string nameID;
    public string ornamentsType;//宝物类型
    public string ornamentsTypeID;//宝物类型语言包
    public int piture;//装备图标
    public int grade;//装备阶级ID
    public int equipType;
    public int sell;
    public int fragment;

    public int stack;//叠加上限

    /// <summary>
    /// Each base stat pairs with an Up field; tenacityup, blockup and stormup use a lower-case u,
    /// and serialized names must match.
    /// </summary>
    public int attack;//基础攻击
    public int attackUp;//攻击加成

    public int hp;//基础生命
    public int hpUp;//生命加成

    public int hit;//基础命中
    public int hitUp;//命中加成

    public int crit;//基础暴击
    public int critUp;//暴击加成

    public int dodge;//基础闪避
    public int dodgeUp;//闪避加成

    public int tenacity;//基础韧性
    public int tenacityup;

    public int block;//格挡
    public int blockup;

    public int storm;//破击
    public int stormup;

    public int exp;//默认器物经验

    public int basis;//默认器物是否存在
    public int robot;//机器人可用
    public int player;//玩家可用
    public int gethit;//能否可以被击落

    /// <summary>
    /// dropcorrect and gethitcorrect are the only float fields here.
    /// </summary>
    public float dropcorrect;
    public float gethitcorrect;
    public int isGold;//是否金装
}
