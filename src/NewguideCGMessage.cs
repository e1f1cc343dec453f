using System.Collections.Generic;

/// <summary>
/// Sends the Newguide requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class NewguideCGMessage : CGMessage
{

	public static void CG_Sync_Newguide(int groupID, int stepID, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Sync_Newguide);
		msgWriter.writeInt(groupID);
		msgWriter.writeInt(stepID);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
