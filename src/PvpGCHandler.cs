/// <summary>
/// pvp战斗过程
/// </summary>
public class PvpGCHandler
{
	/// <summary>
	/// pvp战斗数据
	/// </summary>
	/// <param name="msg">Message.</param>
	public static void GC_PVP_Battle(GC_PVP_Battle_Msg msg)
	{
		// Battle data is stored for playback by PvpDataCenter.
		PvpDataCenter.SetPvpBattleInfo(msg);	
	}
}
