using System;

/// <summary>
/// 静态表案例
/// </summary>
[System.Serializable]
public class BattleHardBuffTemplateVO
{
    /// <summary>
    /// ID
    /// </summary>
    public int    iD;

    /// <summary>
    /// 玩家当前难度值
    /// </summary>
    public int    playerBattleNum;
    /// <summary>
    /// 该值为实际全部的奖励加成(没加成为10000 = 1)
    /// </summary>
    public int    rewardBuff;

}
