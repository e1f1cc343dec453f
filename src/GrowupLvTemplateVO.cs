using System;

/// <summary>
/// 英雄成长等级属性数据VO
/// </summary>
[Serializable]
public class GrowupLvTemplateVO
{
    /// <summary>
    /// Each field is an int bonus for one stat, selected by LvID, star and type.
    /// </summary>
    public int LvID;
    public int star;//星级
    public int type;//系别
    public int tauntUp;//嘲讽加成
    public int TDattackUp;//物理攻击加成   
    public int attackUp;//攻击加成
    public int attackSpeedUp;//攻速加成
    public int    hpUp                  ;//生命加成
    public int    armorUp               ;//物理防御加成
    public int    magicResistanceUp     ;//魔法防御加成 
    public int rangeUp;//攻击距离加成
    public int    hitUp                 ;//命中加成
    public int    dodgeUp               ;//闪避加成
    public int    critUp                ;//暴击加成
    public int critDamageUp;//暴击伤害加成
    public int    tenacityUp                  ;
    public int    blockUp               ;//格挡加成
    public int blockValueUp;//格挡伤害加成
    public int    stormUp               ;//破击加成 
    
}
