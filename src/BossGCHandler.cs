/// <summary>
/// Passes world-boss lists and current boss state to WorldBossDataCenter and rankings to
/// DynamicDataCenter. Battle rewards are stored on PvpDataCenter.
/// </summary>
public class BossGCHandler
{
	public static void GC_Get_BossList(GC_Get_BossList_Msg msg)
	{
		WorldBossDataCenter.ReceivePreBossFightInfoFromServer(msg);
	}

	public static void GC_Get_CrrBoss(GC_Get_CrrBoss_Msg msg)
	{
		WorldBossDataCenter.ReceiveBossFightInfoFromServer(msg);
	}

	public static void GC_Get_BossRoleRanking(GC_Get_BossRoleRanking_Msg msg)
	{
		// Only the ranking lists are forwarded, not the whole message.
		DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_ROLERANKINFO, msg.roleRankList);
	}

	public static void GC_Get_BossClubRanking(GC_Get_BossClubRanking_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_CLUBRANK_INFO, msg.clubList);
	}

	public static void GC_Boss_battle(GC_Boss_battle_Msg msg)
	{
	}

	public static void GC_Boss_battle_reward(GC_Boss_battle_reward_Msg msg)
	{
		PvpDataCenter.worldBossBattleResult = msg;
		// Reports the reward gold as a coin gain tagged WorldBoss, with 1 as the second argument.
		DataEyeUtil.GetInstance().DataEyeCoinGain("WorldBoss", 1, msg.gold);
	}
}
