/*
 * Builds and sends the club battle requests. Each sender gets a pooled writer begun with its
 * message ID and stores it in the shared static msgWriter. It writes its arguments in parameter
 * order, appends a 0 short as the empty trailer and sends. A sender must finish before another
 * reuses msgWriter.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the ClubBattle requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ClubBattleCGMessage : CGMessage
{

	public static void CG_Club_Battle_Pvp_HeroIn(int clubId, int castleId, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Pvp_HeroIn);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(castleId);
		// The hero list goes as an int count followed by each HeroXYInfo's own encoding. An empty
		// list sends count 0 and no entries, while a null list throws on Count before anything is
		// sent.
		msgWriter.writeInt(HeroXYInfoList.Count);
		for (int i_HeroXYInfoList = 0; i_HeroXYInfoList < HeroXYInfoList.Count; i_HeroXYInfoList++)
		{
			HeroXYInfoList[i_HeroXYInfoList].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Same layout as the Pvp sender; only the message ID differs.
	/// </summary>
	public static void CG_Club_Battle_Pve_HeroIn(int clubId, int castleId, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Pve_HeroIn);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(castleId);
		msgWriter.writeInt(HeroXYInfoList.Count);
		for (int i_HeroXYInfoList = 0; i_HeroXYInfoList < HeroXYInfoList.Count; i_HeroXYInfoList++)
		{
			HeroXYInfoList[i_HeroXYInfoList].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Level_Info(int clubId, int level, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Level_Info);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(level);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Battle_Challenge(int clubId, int castleId, int clubWaveType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Challenge);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(castleId);
		// The three ints go in this order, then the trailer. For example, clubId 5, castleId 2 and
		// clubWaveType 1 are written as 5, 2, 1, then 0.
		msgWriter.writeInt(clubWaveType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Battle_Status(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Status);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Enter_Battle(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Enter_Battle);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Battle_Show_Inspire(int clubId, int castleId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Show_Inspire);
		msgWriter.writeInt(clubId);
		msgWriter.writeInt(castleId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Battle_Show_Help_Hero(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Show_Help_Hero);
		msgWriter.writeInt(clubId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Get_Help_Hero(int clubId, long roleKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Get_Help_Hero);
		msgWriter.writeInt(clubId);
		// roleKey is the only long in these requests and follows the int clubId.
		msgWriter.writeLong(roleKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Battle_Rank(int clubId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Rank);
		msgWriter.writeInt(clubId);
		// Status, Enter_Battle, Show_Help_Hero and this request each carry only clubId before the
		// trailer, so their message IDs alone tell them apart.
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
