/*
 * Sends the daily-instance requests: challenge counts, starting a challenge, ending it, buying
 * attempts, placing and showing heroes, the info query and sweeps. Each method uses the same
 * CGMessage sequence of ObtainWriter, ordered writes, a closing short 0 and SendPackage(needWait),
 * with opcodes from 13700 to 13712.
 */
using System.Collections.Generic;

public class WarDailyCGMessage : CGMessage
{
	public static void CG_WarDaily_ChallengeTimes(int instanceType, bool needWait = true)
	{
		msgWriter = ObtainWriter(13700);
		msgWriter.writeInt(instanceType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarDaily_Challenge(int warDailyId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13702);
		msgWriter.writeInt(warDailyId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The whole result payload comes from WarDailyEnd.Write, so this packet's layout is whatever
	/// that method writes, followed by the closing short.
	/// </summary>
	public static void CG_WarDaily_End(WarDailyEnd warDailyEnd, bool needWait = true)
	{
		msgWriter = ObtainWriter(13704);
		warDailyEnd.Write(msgWriter);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// challengeTimes comes before warDailyId, the reverse of CG_WarDaily_Sweeps where the id
	/// leads. Both are int, so swapped arguments at a call site still compile.
	/// </summary>
	public static void CG_WarDaily_Buy(int challengeTimes, int warDailyId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13705);
		msgWriter.writeInt(challengeTimes);
		msgWriter.writeInt(warDailyId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Laid out like WarCGMessage.CG_War_Hero_In but keyed by warDailyType alone: the type, the
	/// count, then each HeroXYInfo's own Write output.
	/// </summary>
	public static void CG_WarDaily_Hero_In(int warDailyType, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
	{
		msgWriter = ObtainWriter(13706);
		msgWriter.writeInt(warDailyType);
		int count = HeroXYInfoList.Count;
		msgWriter.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			HeroXYInfoList[i].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarDaily_Show_Hero(int warDailyType, bool needWait = true)
	{
		msgWriter = ObtainWriter(13708);
		msgWriter.writeInt(warDailyType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarDaily_Info(bool needWait = true)
	{
		msgWriter = ObtainWriter(13710);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarDaily_Sweeps(int warDailyId, int sweepsNum, bool needWait = true)
	{
		msgWriter = ObtainWriter(13712);
		msgWriter.writeInt(warDailyId);
		msgWriter.writeInt(sweepsNum);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
