using System.Collections.Generic;

/// <summary>
/// Idle (hang-up) rewards: the wave the heroes idle on, when the rewards were last collected, and
/// what has piled up since (resources and items), as GC_On_Hook_Info pushes them.
/// </summary>
public class HangUpDataCenter
{
	private static HangUpDataCenter instance;

	public int waveId;
	/// <summary>Server time (ms) the rewards were last collected; they accumulate from here.</summary>
	public long beginTime;
	/// <summary>Server time (ms) the idle wave was last switched.</summary>
	public long switchTime;
	public List<RewardData> awardRes = new List<RewardData>();
	public List<RewardData> awardItems = new List<RewardData>();

	public static HangUpDataCenter getInstance()
	{
		if (instance == null)
		{
			instance = new HangUpDataCenter();
		}
		return instance;
	}

	public static void Refresh(GC_On_Hook_Info_Msg msg)
	{
		HangUpDataCenter data = getInstance();
		data.waveId = msg.waveId;
		data.beginTime = msg.beginTime;
		data.switchTime = msg.switchTime;
		data.awardRes = msg.res;
		data.awardItems = msg.items;
		DynamicDataCenter.ReceiveData(EmDataType.HangUpWaveUpdate, msg);
		DynamicDataCenter.ReceiveData(EmDataType.HangUpRefresh, msg);
	}

	/// <summary>
	/// How full the idle store is: the time since the last collection over the longest time rewards
	/// pile up (idleTime, ms), at most 1.
	/// </summary>
	public static float CurrentPercent
	{
		get
		{
			HangUpDataCenter data = getInstance();
			int idleTime = constantTemplateVODataCenter.GetTemplateVO(1, true).idleTime;
			if (data.beginTime <= 0 || idleTime <= 0)
			{
				return 0f;
			}
			float percent = (SystemDataCenter.GetServerTime() - data.beginTime) / (float)idleTime;
			if (percent < 0f)
			{
				return 0f;
			}
			return percent > 1f ? 1f : percent;
		}
	}

	/// <summary>Collects the piled-up resources (reward type 1).</summary>
	public static void GetRes()
	{
		WarCGMessage.CG_Get_On_Hook_Reward(1);
	}

	/// <summary>Collects the piled-up items (reward type 2).</summary>
	public static void GetItem()
	{
		WarCGMessage.CG_Get_On_Hook_Reward(2);
	}

	/// <summary>Moves idling to another wave, with the saved hang-up line-up (none saved: no heroes).</summary>
	public static void ChangeHangId(int waveId)
	{
		long[] heroKeys = CommonFormation.LoadFormation(CommonFormation.HangUpFormationTag);
		WarCGMessage.CG_Change_On_Hook_WaveId(waveId, heroKeys == null ? new List<long>() : new List<long>(heroKeys));
	}
}
