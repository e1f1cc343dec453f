using System;

/// <summary>
/// 神器进阶属性数据VO
/// </summary>
[Serializable]
public class GrowupAdvanceTemplateVO
{
    /// <summary>
    /// One advance step keyed by star, type, rank and level, with stat bonuses and its gold and
    /// fragment cost.
    /// </summary>
    public int    ID                    ;//确定进化需要的素材
    public int star;//星级
    public int type;//系别
    public int rank;//阶级
    public int    level                 ;//进阶等级
    public int    TDattackUp            ;//物攻加成
    public int    attackUp              ;//攻击力加成
    public int    hpUp                  ;//生命加成
    public int    armorUp               ;//物理防御加成
    public int    magicResistanceUp     ;//魔法防御加成 
    public int    hitUp                 ;//命中加成
    public int    dodgeUp               ;//闪避加成
    public int    critUp                ;//暴击加成
    public int    tenacityUp            ;
    public int    blockUp               ;//格挡加成
    public int    stormUp               ;//破击加成   
    public int    spendMoney            ;//消耗金钱
    /// <summary>
    /// There is only one material slot: type, id and count.
    /// </summary>
    public int    materialType1         ;//英雄碎片类型1
    public int    materialID1               ;//英雄碎片id1
    public int    material1             ;//英雄碎片，消耗1    
}
