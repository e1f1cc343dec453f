using System.Collections.Generic;

/// <summary>
/// Sends the Chargefee requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ChargefeeCGMessage : CGMessage
{

	public static void CG_Show_ChargeFee(long giftKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_ChargeFee);
		msgWriter.writeLong(giftKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Rob_ChargeFee(long giftKey, int chargeFeeOper, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Rob_ChargeFee);
		msgWriter.writeLong(giftKey);
		msgWriter.writeInt(chargeFeeOper);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_FeeLv_Info(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_FeeLv_Info);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
