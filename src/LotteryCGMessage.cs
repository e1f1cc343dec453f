using System.Collections.Generic;

/// <summary>
/// Sends the Lottery requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class LotteryCGMessage : CGMessage
{

	public static void CG_Show_Lottery(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Lottery);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Ref_Prop(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Ref_Prop);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Lottery(int id, int times, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Lottery);
		msgWriter.writeInt(id);
		msgWriter.writeInt(times);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
