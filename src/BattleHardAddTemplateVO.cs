/// <summary>
/// BattleHardAddTemplateVO valueObject
/// 战场难度增加表
/// </summary>
using System;

/// <summary>
/// A row of the difficulty increase table. Each row gives the added hours and their cost.
/// </summary>
[System.Serializable]
public class BattleHardAddTemplateVO
{

    /// <summary>
    /// 序号
    /// </summary>
    public int ID;  
    /// <summary>
    /// 增加时间
    /// </summary>
    public int addHour;
    /// <summary>
    /// 消耗
    /// </summary>
    public int addCost;
    /// <summary>
    /// 显示
    /// </summary>
    public string addDesplay;
    /// <summary>
    /// 描述
    /// </summary>
    public string addDesplayID;

}
