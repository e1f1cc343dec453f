using System.Collections.Generic;

/// <summary>
/// Sends the Impress requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ImpressCGMessage : CGMessage
{

	public static void CG_Show_Worship(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Worship);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Worship(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Worship);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Ballot(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Ballot);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Ballot(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Ballot);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Ranks(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Ranks);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
