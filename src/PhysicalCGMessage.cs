using System.Collections.Generic;

/// <summary>
/// Sends the Physical requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class PhysicalCGMessage : CGMessage
{

	public static void CG_Get_Count_Down(int countDownType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Count_Down);
		msgWriter.writeInt(countDownType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
