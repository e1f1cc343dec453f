using System.Collections.Generic;

/// <summary>
/// Sends the MysteryShop requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class MysteryShopCGMessage : CGMessage
{

	public static void CG_Buy_MysteryShop(int shopId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Buy_MysteryShop);
		msgWriter.writeInt(shopId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_MysteryShop(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_MysteryShop);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
