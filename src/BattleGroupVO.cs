/// <summary>
/// BattleGroupVO valueObject
/// 战场怪物组表
/// </summary>
using System;

/// <summary>
/// A row of the monster group table. random is the entry weight, and each monster slot is a string.
/// </summary>
[System.Serializable]
public class BattleGroupVO
{

    /// <summary>
    /// 组ID
    /// </summary>
    public int groupID;
    /// <summary>
    /// 入口随机权重
    /// </summary>
    public int random;
    /// <summary>
    /// 怪物1
    /// </summary>
    public string monster1;
    /// <summary>
    /// 怪物2
    /// </summary>
    public string monster2;
    /// <summary>
    /// 怪物3
    /// </summary>
    public string monster3;
    /// <summary>
    /// 怪物4
    /// </summary>
    public string monster4;
    /// <summary>
    /// 怪物5
    /// </summary>
    public string monster5;
    /// <summary>
    /// 怪物6
    /// </summary>
    public string monster6;

}
