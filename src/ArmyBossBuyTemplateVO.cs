/// <summary>
/// ArmyBossBuyTemplateVO valueObject
/// 世界BOSS购买挑战次数表
/// </summary>
using System;

/// <summary>
/// A row of the world boss buy table. ID and buyNum both give the purchase count.
/// </summary>
[System.Serializable]
public class ArmyBossBuyTemplateVO
{

    /// <summary>
    /// 购买次数
    /// </summary>
    public int ID;  
    /// <summary>
    /// 购买次数
    /// </summary>
    public int buyNum;
    /// <summary>
    /// 价格
    /// </summary>
    public int price;  
    /// <summary>
    /// Vip等级
    /// </summary>
    public int vip;    

}
