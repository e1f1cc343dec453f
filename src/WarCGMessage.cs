/*
 * Builds and sends the client-to-server packets for stage battles, sweeps, chapter rewards,
 * stationed heroes, idle rewards, battle arrays and fight-scene entry. Every method follows the
 * same sequence. ObtainWriter with a fixed opcode stores a writer in the inherited static
 * msgWriter, the arguments are written in parameter order, a short 0 closes the payload, and
 * SendPackage(needWait) sends it. The writer sits in that shared field from ObtainWriter until
 * SendPackage, so each method completes one packet before another call begins. Lists go out as an
 * int count followed by their items.
 */
using System.Collections.Generic;

public class WarCGMessage : CGMessage
{
	/// <summary>
	/// CG_War_Sweeps writes the same three ints in the same order, so the opcode (13600 here, 13601
	/// there) is the only thing that tells the two requests apart.
	/// </summary>
	public static void CG_War_Start(int isFast, int waveId, int num, bool needWait = true)
	{
		msgWriter = ObtainWriter(13600);
		msgWriter.writeInt(isFast);
		msgWriter.writeInt(waveId);
		msgWriter.writeInt(num);
		// Every method here writes this short 0 after its last field and right before SendPackage;
		// a new field has to be written before it to keep that shape.
		msgWriter.writeShort(0);
		// needWait defaults to true in every method of this class, so a caller that omits it gets
		// SendPackage(true).
		msgWriter.SendPackage(needWait);
	}

	public static void CG_War_Sweeps(int isFast, int waveId, int num, bool needWait = true)
	{
		msgWriter = ObtainWriter(13601);
		msgWriter.writeInt(isFast);
		msgWriter.writeInt(waveId);
		msgWriter.writeInt(num);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// CG_HardWave_getReward writes the identical chapterId, rewardId layout; only the opcode
	/// differs, 13616 here and 13620 there.
	/// </summary>
	public static void CG_EliteWar_getReward(int chapterId, int rewardId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13616);
		msgWriter.writeInt(chapterId);
		msgWriter.writeInt(rewardId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_HardWave_getReward(int chapterId, int rewardId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13620);
		msgWriter.writeInt(chapterId);
		msgWriter.writeInt(rewardId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Layout is secrId, waveId, the hero count, each HerosInfo's own Write output, the kill count,
	/// each KillInfo's Write output, then the short 0. For example, 2 heroes and 1 kill give two
	/// ints, int 2, two hero records, int 1, one kill record and the short. An empty list still
	/// sends a count of 0, and a null list throws at .Count before SendPackage runs.
	/// </summary>
	public static void CG_War_End(int secrId, int waveId, List<HerosInfo> HerosInfo, List<KillInfo> KillInfo, bool needWait = true)
	{
		msgWriter = ObtainWriter(13605);
		msgWriter.writeInt(secrId);
		msgWriter.writeInt(waveId);
		int i = 0;
		int count = HerosInfo.Count;
		msgWriter.writeInt(count);
		for (; i < count; i++)
		{
			HerosInfo[i].Write(msgWriter);
		}
		// count is reused for the second list and overwritten with the kill count before it is
		// written.
		count = KillInfo.Count;
		msgWriter.writeInt(count);
		// i has to go back to 0 here, because the first loop left it equal to the hero count.
		for (i = 0; i < count; i++)
		{
			KillInfo[i].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_War_Info(int LevelId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13607);
		msgWriter.writeInt(LevelId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The count written first tells the reader how many HeroXYInfo records follow; each record's
	/// layout comes from its own Write.
	/// </summary>
	public static void CG_War_Hero_In(int LevelId, int waveId, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
	{
		msgWriter = ObtainWriter(13609);
		msgWriter.writeInt(LevelId);
		msgWriter.writeInt(waveId);
		int count = HeroXYInfoList.Count;
		msgWriter.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			HeroXYInfoList[i].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_War_getReward(int LevelId, int rewardId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13611);
		msgWriter.writeInt(LevelId);
		msgWriter.writeInt(rewardId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Reset_WaveInfo(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13613);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Buy_EliteWaveTimes(bool needWait = true)
	{
		msgWriter = ObtainWriter(13615);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Buy_HardWaveTimes(bool needWait = true)
	{
		msgWriter = ObtainWriter(13622);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The fixed header comes first: long ep, UTF string ss, then six int counters in parameter
	/// order from heroDiedNum to goldNum. After it, warReportInfo and warReportUser write
	/// themselves, followed by four count-prefixed lists in the order heroes, hero calls, monsters,
	/// skills. warReportHeroCallList holds WarReportMonster records, so the second and third lists
	/// share an item type and only their position separates them.
	/// </summary>
	public static void CG_War_Report(long ep, string ss, int heroDiedNum, int stationedNum, int upLvNum, int skillNum, int sellHeroNum, int goldNum, WarReportInfo warReportInfo, WarReportUser warReportUser, List<WarReportHero> warReportHeroList, List<WarReportMonster> warReportHeroCallList, List<WarReportMonster> warReportMonsterList, List<WarReportSkill> warReportSkillList, bool needWait = true)
	{
		msgWriter = ObtainWriter(13800);
		msgWriter.writeLong(ep);
		msgWriter.writeUTF(ss);
		msgWriter.writeInt(heroDiedNum);
		msgWriter.writeInt(stationedNum);
		msgWriter.writeInt(upLvNum);
		msgWriter.writeInt(skillNum);
		msgWriter.writeInt(sellHeroNum);
		msgWriter.writeInt(goldNum);
		warReportInfo.Write(msgWriter);
		warReportUser.Write(msgWriter);
		int i = 0;
		int count = warReportHeroList.Count;
		msgWriter.writeInt(count);
		for (; i < count; i++)
		{
			warReportHeroList[i].Write(msgWriter);
		}
		// count and i are reused for each list, and i is reset to 0 before every loop after the
		// first.
		count = warReportHeroCallList.Count;
		msgWriter.writeInt(count);
		for (i = 0; i < count; i++)
		{
			warReportHeroCallList[i].Write(msgWriter);
		}
		count = warReportMonsterList.Count;
		msgWriter.writeInt(count);
		for (i = 0; i < count; i++)
		{
			warReportMonsterList[i].Write(msgWriter);
		}
		count = warReportSkillList.Count;
		msgWriter.writeInt(count);
		for (i = 0; i < count; i++)
		{
			warReportSkillList[i].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Pvp_CheckInfo(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13625);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The per-wave stationed requests (show 13646, income 13647, station 13651, add time 13652,
	/// cancel 13654) each send waveId as their first int. The quick variants at 13649 and 13655
	/// send no fields.
	/// </summary>
	public static void CG_Show_StationedInfo(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13646);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// heroKey is written as a long, unlike the int ids around it.
	/// </summary>
	public static void CG_StationedInfo(int waveId, long heroKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(13651);
		msgWriter.writeInt(waveId);
		msgWriter.writeLong(heroKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_AddTime_StationedInfo(int waveId, int timeId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13652);
		msgWriter.writeInt(waveId);
		msgWriter.writeInt(timeId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Income_StationedInfo(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13647);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Cancel_StationedInfo(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13654);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_QuickIncome_StationedInfo(bool needWait = true)
	{
		msgWriter = ObtainWriter(13649);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_QuickGarrison_StationedInfo(bool needWait = true)
	{
		msgWriter = ObtainWriter(13655);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_On_Hook_Info(bool needWait = true)
	{
		msgWriter = ObtainWriter(13659);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Get_On_Hook_Reward(int rewardType, bool needWait = true)
	{
		msgWriter = ObtainWriter(13661);
		msgWriter.writeInt(rewardType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// The waveId is followed by a count-prefixed list of long hero keys; an empty list sends count
	/// 0 and no keys.
	/// </summary>
	public static void CG_Change_On_Hook_WaveId(int waveId, List<long> heroKeys, bool needWait = true)
	{
		msgWriter = ObtainWriter(13663);
		msgWriter.writeInt(waveId);
		int count = heroKeys.Count;
		msgWriter.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			msgWriter.writeLong(heroKeys[i]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Same shape as CG_Change_On_Hook_WaveId, with battleType in place of waveId.
	/// </summary>
	public static void CG_Change_Battle_Array(int battleType, List<long> heroKeys, bool needWait = true)
	{
		msgWriter = ObtainWriter(13665);
		msgWriter.writeInt(battleType);
		int count = heroKeys.Count;
		msgWriter.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			msgWriter.writeLong(heroKeys[i]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// There is no leading field, so the packet is only the count and the int ids, then the closing
	/// short.
	/// </summary>
	public static void CG_Get_War_Star_Reward(List<int> id, bool needWait = true)
	{
		msgWriter = ObtainWriter(13667);
		int count = id.Count;
		msgWriter.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			msgWriter.writeInt(id[i]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_War_Star_Reward(bool needWait = true)
	{
		msgWriter = ObtainWriter(13669);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_GetInto_Fight_Scene(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13657);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Leave_Fight_Scene(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13671);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// heroStationedNum is written as its own int, separate from the list count that follows, and
	/// both are sent as given. For a three-entry list with heroStationedNum 2, the values 2 and
	/// then 3 go out.
	/// </summary>
	public static void CG_Start_Fight(int waveId, int heroStationedNum, List<int> heroStationedPosList, bool needWait = true)
	{
		msgWriter = ObtainWriter(13673);
		msgWriter.writeInt(waveId);
		msgWriter.writeInt(heroStationedNum);
		int count = heroStationedPosList.Count;
		msgWriter.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			msgWriter.writeInt(heroStationedPosList[i]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Only waveId is sent; the stationing data of CG_Start_Fight is not repeated.
	/// </summary>
	public static void CG_Restart_Fight(int waveId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13675);
		msgWriter.writeInt(waveId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
