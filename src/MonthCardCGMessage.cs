using System.Collections.Generic;

/// <summary>
/// Sends the MonthCard requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class MonthCardCGMessage : CGMessage
{

	public static void CG_Get_MonthCard(int rechargeId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_MonthCard);
		msgWriter.writeInt(rechargeId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
