using System.Collections.Generic;

/// <summary>
/// Sends the Levelupfund requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class LevelupfundCGMessage : CGMessage
{

	public static void CG_Show_LevelUpFund(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_LevelUpFund);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Active_LevelUpFund(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Active_LevelUpFund);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Award_LevelUpFund(int lv, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Award_LevelUpFund);
		msgWriter.writeInt(lv);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
