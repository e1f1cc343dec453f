/// <summary>
/// BattleBoxVO valueObject
/// 战场宝箱表
/// </summary>
using System;

/// <summary>
/// A row of the battle box table, one per wave. Boxes 1 to 3 are picked by their integer weights.
/// </summary>
[System.Serializable]
public class BattleBoxVO
{

    /// <summary>
    /// 波数
    /// </summary>
    public int waveID;
    /// <summary>
    /// 第一组出现的间隔(从本波开始时间开始)
    /// </summary>
    public int interval1;
    /// <summary>
    /// 第二组出现的时间
    /// </summary>
    public int time2;
    /// <summary>
    /// 第二组每个出现的时间间隔
    /// </summary>
    public int interval2;
    /// <summary>
    /// 第一组掉落宝箱1ID
    /// </summary>
    public int boxID1;
    /// <summary>
    /// 第一组掉落宝箱1概率
    /// </summary>
    public int weight1;    
    /// <summary>
    /// 第一组掉落宝箱2ID
    /// </summary>
    public int boxID2;
    /// <summary>
    /// 第一组掉落宝箱2概率
    /// </summary>
    public int weight2;    
    /// <summary>
    /// 第一组掉落宝箱3ID
    /// </summary>
    public int boxID3;
    /// <summary>
    /// 第一组掉落宝箱3概率
    /// </summary>
    public int weight3;    

}
