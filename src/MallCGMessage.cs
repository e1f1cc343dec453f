using System.Collections.Generic;

/// <summary>
/// Sends the Mall requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class MallCGMessage : CGMessage
{
	/// <summary>
	/// Buys count of one shop entry; the fields go in CG_Buy_Mall_Msg's order: mallType, shopId, count.
	/// </summary>
	public static void CG_Buy_Mall(int mallType, int shopId, int count, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Buy_Mall);
		msgWriter.writeInt(mallType);
		msgWriter.writeInt(shopId);
		msgWriter.writeInt(count);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
