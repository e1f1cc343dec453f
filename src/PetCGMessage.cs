using System.Collections.Generic;

/// <summary>
/// Sends the Pet requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class PetCGMessage : CGMessage
{

	public static void CG_Pet_Change_Dress(int fashionDressId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Pet_Change_Dress);
		msgWriter.writeInt(fashionDressId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Pet_Unlock_Dress(int fashionDressId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Pet_Unlock_Dress);
		msgWriter.writeInt(fashionDressId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Pet_Info(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Pet_Info);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Pet_Up(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Pet_Up);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
