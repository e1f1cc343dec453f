using System.Collections.Generic;

/// <summary>
/// Sends the ClubDice requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ClubDiceCGMessage : CGMessage
{

	public static void CG_Club_Dice_Rank(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Dice_Rank);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Show_Image(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Show_Image);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Start_Dice(int clubId, long roleKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Start_Dice);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(roleKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Accounts_Dice(int clubId, long uid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Accounts_Dice);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(uid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Change_Dice(int clubId, long roleKey, int type, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Change_Dice);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(roleKey);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
