/// <summary>
/// 战斗结果的类型枚举
/// 共用：
/// 1 Success
/// 2 Fail
/// </summary>
public enum EmBattleResultStatus
{
    /// <summary>
    /// 竞技场：成功
    /// </summary>
    Arena_Success = 1,
    /// <summary>
    /// 竞技场：失败
    /// </summary>
    Arena_Fail = 2,
    /// <summary>
    /// 竞技场：今天挑战次数已满
    /// </summary>
    Arena_Challenge5Times = 3,

    /// <summary>
    /// 饰品：5星饰品合成
    /// </summary>
    OrnamentPick_Five = 11,
    /// <summary>
    /// 饰品：一键合成成功
    /// </summary>
    OrnamentPick_One_Success = 12,
    /// <summary>
    /// 饰品：一键合成失败
    /// </summary>
    OrnamentPick_One_Fail = 13,
    /// <summary>
    /// 饰品：确认一键合成-合成成功
    /// </summary>
    OrnamentPick_OneKeyPick_Success = 14,
    /// <summary>
    /// 饰品：确认一键合成-合成失败
    /// </summary>
    OrnamentPick_OneKeyPick_Fail = 15,

    /// <summary>
    /// 通天塔副本胜利
    /// </summary>
    Tower_Success = 21,
    /// <summary>
    /// 通天塔副本失败,没有赢得交易
    /// </summary>
    Tower_Fail = 22,
    /// <summary>
    /// pvp Check 胜利
    /// </summary>
    pvpcheck_success = 23,
    /// <summary>
    /// pvp Check 失败
    /// </summary>
    pvpcheck_fail = 24,

    /// <summary>
    /// 世界boss胜利
    /// </summary>
    WorldBoss_Success = 31,
    /// <summary>
    /// 世界boss失败,没有赢得交易
    /// </summary>
    WorldBoss_Fail = 32,

    /// <summary>
    /// 限时招募英雄胜利
    /// </summary>
    Limit_Recruit_Hero_Success = 33,
    /// <summary>
    /// 限时招募英雄失败
    /// </summary>
    Limit_recruit_Hero_Fail = 34,

    /// <summary>
    /// 社交榜胜利
    /// </summary>
    REWARD_STATUS_PVPREPORT_SUCCESS = 35,
    /// <summary>
    /// 社交榜失败
    /// </summary>
    REWARD_STATUS_PVPREPORT_FAIL = 36,

    /// <summary>
    /// 战胜军团BOSS
    /// </summary>
    REWARD_STATUS_CLUBOSS_SUCCESS = 37,
    /// <summary>
    /// 战败军团BOSS，没有胜利
    /// </summary>
    REWARD_STATUS_CLUBOSS_FAIL = 38,

    /// <summary>
    /// 战胜矿
    /// </summary>
    REWARD_STATUS_MINE_LOOT_SUCCESS = 39,
    /// <summary>
    /// 战败矿
    /// </summary>
    REWARD_STATUS_MINE_LOOT_FAIL = 40,
    /// <summary>
    /// 战胜矿反击
    /// </summary>
    REWARD_STATUS_MINE_BEATBACK_SUCCESS = 41,
    /// <summary>
    /// 战败矿反击
    /// </summary>
    REWARD_STATUS_MINE_BEATBACK_FAIL = 42,

    /// <summary>
    /// 战胜军团战
    /// </summary>
    CLUB_WAR_SUCCESS = 43,
    /// <summary>
    /// 战败军团战
    /// </summary>
    CLUB_WAR_FAILED = 44,

    /// <summary>
    /// 战胜活动竞技场
    /// </summary>
    NEW_REWARD_STATUS_ACTIVITYPVP_SUCCESS = 45,
    /// <summary>
    /// 战败活动竞技场
    /// </summary>
    NEW_REWARD_STATUS_ACTIVITYPVP_FAIL = 46,

    /// <summary>
    /// 战胜军团战
    /// </summary>
    LADDER_STATUS_ClUB_FIGHT_SUCCESS = 47,
    /// <summary>
    /// 战败军团战
    /// </summary>
    LADDER_STATUS_ClUB_FIGHT_FAIL = 48,
    /// <summary>
    /// 元旦世界boss战
    /// </summary>
    YEAR_WORLD_BOSS = 49
}
