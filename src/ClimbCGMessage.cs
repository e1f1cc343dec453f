using System.Collections.Generic;

/// <summary>
/// Sends the Climb requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ClimbCGMessage : CGMessage
{

	public static void CG_Get_ClimbInfo(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_ClimbInfo);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Dekaron_Pass(int difficulty, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Dekaron_Pass);
		msgWriter.writeInt(difficulty);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Dekaron_HiddenPass(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Dekaron_HiddenPass);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Sweep_Steps(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Sweep_Steps);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Reset_Climb(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Reset_Climb);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_ClimbRanking(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_ClimbRanking);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Pass_Reward(int rewardid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Pass_Reward);
		msgWriter.writeInt(rewardid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
