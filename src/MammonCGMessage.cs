using System.Collections.Generic;

/// <summary>
/// Sends the Mammon requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class MammonCGMessage : CGMessage
{

	public static void CG_Mammon_Betting(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mammon_Betting);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mammon_Broad(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mammon_Broad);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
