/// <summary>
/// Relays infinite-tower climb messages to InfiniteTowerDataCenter and DynamicDataCenter. These
/// cover step, expand and general info, rankings, sweeps and pass rewards.
/// </summary>
public class ClimbGCHandler
{
	public static void GC_Climb_StepsInfo(GC_Climb_StepsInfo_Msg msg)
	{
		InfiniteTowerDataCenter.OnClimbStepsInfoReceived(msg);
	}

	public static void GC_Climb_ExpandInfo(GC_Climb_ExpandInfo_Msg msg)
	{
		InfiniteTowerDataCenter.OnClimbExpandInfoReceived(msg);
	}

	public static void GC_Climb_Info(GC_Climb_Info_Msg msg)
	{
		InfiniteTowerDataCenter.OnClimbInfoReceived(msg);
		// DynamicDataCenter is notified with no payload, after the previous call has stored the
		// climb info.
		DynamicDataCenter.ReceiveData(EmDataType.INFINITE_TOWER_INFO);
	}

	public static void GC_Get_ClimbRanking(GC_Get_ClimbRanking_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.CLIMB_RANK_SHOW, msg);
	}

	public static void GC_Buy_Precious(GC_Buy_Precious_Msg msg)
	{
	}

	public static void GC_Sweep_Steps(GC_Sweep_Steps_Msg msg)
	{
		InfiniteTowerDataCenter.OnSweepFinished(msg);
	}

	public static void GC_Reset_Climb(GC_Reset_Climb_Msg msg)
	{
	}

	public static void GC_Select_Att(GC_Select_Att_Msg msg)
	{
	}

	public static void GC_Dekaron_HiddenPass(GC_Dekaron_HiddenPass_Msg msg)
	{
		// When battle playback is skipped, a pass result clears isGoingToFight and re-requests
		// tower data at once. Otherwise nothing happens here. The normal and hidden pass handlers
		// share this logic.
		if (Main.pvpSkipPlay)
		{
			InfiniteTowerDataCenter.isGoingToFight = false;
			InfiniteTowerDataCenter.RequirestSeverData();
		}
	}

	public static void GC_Dekaron_Pass(GC_Dekaron_Pass_Msg msg)
	{
		if (Main.pvpSkipPlay)
		{
			InfiniteTowerDataCenter.isGoingToFight = false;
			InfiniteTowerDataCenter.RequirestSeverData();
		}
	}

	public static void GC_Pass_Reward(GC_Pass_Reward_Msg msg)
	{
		InfiniteTowerDataCenter.OnAttainRewardGot(msg);
	}
}
