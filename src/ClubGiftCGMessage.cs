using System.Collections.Generic;

/// <summary>
/// Sends the ClubGift requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ClubGiftCGMessage : CGMessage
{
	public static void CG_SendClubGift(int clubId, int giftId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_SendClubGift);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(giftId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_GetClubGift(int clubId, long giftKey, int clubGiftType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_GetClubGift);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(giftKey);
		msgWriter.writeInt(clubGiftType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_RoleSendGiftRank(int clubId, int rankType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_RoleSendGiftRank);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(rankType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_GiftRewardInfo(int clubId, long giftKey, int clubGiftType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_GiftRewardInfo);
		msgWriter.writeInt(clubId);
		msgWriter.writeLong(giftKey);
		msgWriter.writeInt(clubGiftType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
