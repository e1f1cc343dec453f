using System.Collections.Generic;

/// <summary>
/// Sends the Pvp requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class PvpCGMessage : CGMessage
{

	public static void CG_PVP_Battle_Report(long pvpBattleId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_PVP_Battle_Report);
		msgWriter.writeLong(pvpBattleId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
