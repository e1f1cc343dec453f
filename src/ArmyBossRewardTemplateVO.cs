/// <summary>
/// ArmyBossRewardTemplateVO valueObject
/// 世界BOSS奖励表
/// </summary>
using System;

/// <summary>
/// A row of the world boss reward table for one boss and level. It holds separate reward ids for
/// first kill, repeat kill, challenge and the final blow.
/// </summary>
[System.Serializable]
public class ArmyBossRewardTemplateVO
{

    /// <summary>
    /// bossID
    /// </summary>
    public int ID;  
    /// <summary>
    /// bosslv
    /// </summary>
    public int bossLv;
    /// <summary>
    /// 首杀奖励
    /// </summary>
    public int firstKill;
    /// <summary>
    /// 掉落id
    /// </summary>
    public int dropId;  
    /// <summary>
    /// 掉落数量
    /// </summary>
    public int dropNum;    
    /// <summary>
    /// 重复击杀奖励
    /// </summary>
    public int repeatKill;
    /// <summary>
    /// 全名挑战奖励
    /// </summary>
    public int challengeAward;
    /// <summary>
    /// 终结一击奖励
    /// </summary>
    public int fnalBlow;    

}
