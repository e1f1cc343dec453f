using System.Collections.Generic;

/// <summary>
/// Sends the Rank requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class RankCGMessage : CGMessage
{

	public static void CG_Show_Rank(int rankType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Rank);
		msgWriter.writeInt(rankType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Self_Rank(int rankType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Self_Rank);
		msgWriter.writeInt(rankType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
