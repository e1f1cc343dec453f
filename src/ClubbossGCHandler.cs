/// <summary>
/// 门派叛军
/// </summary>
public class ClubbossGCHandler
{
    /// <summary>
    /// 叛军列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Club_BossInfo(GC_Get_Club_BossInfo_Msg msg)
    {
        // Each boss reply is passed unchanged to ClubBossDataCenter, which handles its own
        // display.
        ClubBossDataCenter.RecieveBossList(msg);
    }

    /// <summary>
    /// 排行版返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Club_BossRanking(GC_Get_Club_BossRanking_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_RankList(msg);
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ClubBoss_Buy_BattleCount(GC_ClubBoss_Buy_BattleCount_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_BuyCount(msg);
    }

    /// <summary>
    /// 战斗回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ClubBoss_battle(GC_ClubBoss_battle_Msg msg)
    {

    }

    /// <summary>
    /// 战斗发放奖励
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ClubBoss_battle_reward(GC_ClubBoss_battle_reward_Msg msg)
    {
        // Rewards come in this separate message; the battle reply itself does nothing.
        ClubBossDataCenter.RecieveArmyBoss_GetBattleReward(msg);
    }

    /// <summary>
    /// 请求全部掉落信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ClubBoss_Show_BagInfo_List(GC_ClubBoss_Show_BagInfo_List_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_Warehouse(msg);
    }

    /// <summary>
    /// 分发道具
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ClubBoss_Send_Item(GC_ClubBoss_Send_Item_Msg msg)
    {
        // This handles the reply for handing out items from the shared drop store.
        ClubBossDataCenter.RecieveArmyBoss_FenFaItem(msg);
    }
    /// <summary>
    ///通关奖励列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ClubBoss_Lv_Reward_List(GC_ClubBoss_Lv_Reward_List_Msg msg)
    {
        ClubBossDataCenter.RecieveClubBoss_RewardList(msg);
    }

    /// <summary>
    /// 领取通关奖励
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_ClubBoss_Lv_Reward(GC_Get_ClubBoss_Lv_Reward_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_GetReward(msg);
    }

    /// <summary>
    /// 历史排行榜
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Club_Boss_Rank(GC_Show_Club_Boss_Rank_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_TotalRanking(msg);
    }

    /// <summary>
    /// 叛军重置回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_Boss_reset(GC_Club_Boss_reset_Msg msg)
    {
        // A reset reply goes to the store so it can rebuild the boss state.
        ClubBossDataCenter.RecieveArmyBoss_Reset(msg);
    }
}
