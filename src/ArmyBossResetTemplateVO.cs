/// <summary>
/// ArmyBossResetTemplateVO valueObject
/// 世界BOSS重置挑战表
/// </summary>
using System;

/// <summary>
/// A row of the world boss reset table. ID and resetNum both give the reset count.
/// </summary>
[System.Serializable]
public class ArmyBossResetTemplateVO
{

    /// <summary>
    /// 重置次数
    /// </summary>
    public int ID;  
    /// <summary>
    /// 重置次数
    /// </summary>
    public int resetNum;
    /// <summary>
    /// 价格
    /// </summary>
    public int price;
    /// <summary>
    /// 奖励类型
    /// </summary>
    public int awardType;
    /// <summary>
    /// 奖励ID
    /// </summary>
    public int awardID;
    /// <summary>
    /// 奖励数量
    /// </summary>
    public int awardNum;

}
