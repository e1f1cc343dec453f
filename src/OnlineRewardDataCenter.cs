/// <summary>
/// The next online-time reward (GC_Online_TimeReward): which one and how long until it can be
/// taken. trData is null once all are taken (timeRewardId -1), which hides its button.
/// </summary>
public class OnlineRewardDataCenter
{
	public static GC_Online_TimeReward_Msg trData;

	public static void UpdateData(GC_Online_TimeReward_Msg msg)
	{
		trData = msg.timeRewardId == -1 ? null : msg;
	}

	public static void OnlineRewardRelease()
	{
		trData = null;
	}
}
