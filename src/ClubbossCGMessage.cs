/*
 * Each sender fills the static msgWriter inherited from CGMessage. The steps obtain, write fields,
 * write the trailer and send therefore run back to back in one call, and a second sender started
 * before SendPackage would replace the writer. Requests without fields send only the zero-length
 * trailer short. needWait is handed to SendPackage unchanged.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the Clubboss requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ClubbossCGMessage : CGMessage
{

	public static void CG_ClubBoss_Show_BagInfo_List(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Show_BagInfo_List);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Club_Boss_Rank(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Club_Boss_Rank);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// key and uid are written as longs around the int num. The server reads them in exactly this
	/// order, so reordering them or changing a type shifts every later field.
	/// </summary>
	public static void CG_ClubBoss_Send_Item(long key, int num, long uid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Send_Item);
		msgWriter.writeLong(key);
		msgWriter.writeInt(num);
		msgWriter.writeLong(uid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// lv and isfirst go out as two ints; isfirst is a number, not a bool.
	/// </summary>
	public static void CG_Get_ClubBoss_Lv_Reward(int lv, int isfirst, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_ClubBoss_Lv_Reward);
		msgWriter.writeInt(lv);
		msgWriter.writeInt(isfirst);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Club_BossInfo(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_BossInfo);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Here key is an int, unlike the long key of CG_ClubBoss_Send_Item, so the two keys are not
	/// interchangeable.
	/// </summary>
	public static void CG_ClubBoss_battle(int key, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_battle);
		msgWriter.writeInt(key);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_ClubBoss_Buy_BattleCount(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Buy_BattleCount);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_Club_BossRanking(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_BossRanking);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Club_Boss_reset(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Club_Boss_reset);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_ClubBoss_Lv_Reward_List(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Lv_Reward_List);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
