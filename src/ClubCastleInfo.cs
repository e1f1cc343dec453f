/*
 * Holds one castle of the club battle: five ints, two lists of HeroXYInfo and a list of
 * ClubBattlePvpRankInfo, then the optional trailer. Each list is sent as an int count followed by
 * that many entries. Read appends to the lists in place, and Write sends them back in the same
 * order.
 */
using System.Collections.Generic;

/// <summary>
/// A castle of the club battle as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubCastleInfo
{
	public int castleId;
	public int isCompletePve;
	public int isFinishPvp;
	public int isHelp;
	public int challenge;
	public List<HeroXYInfo> heroXYInfoPveList = new List<HeroXYInfo>();
	public List<HeroXYInfo> heroXYInfoPvpList = new List<HeroXYInfo>();
	/// <summary>
	/// On the wire each entry carries only its own optional trailer, since ClubBattlePvpRankInfo
	/// reads no other field.
	/// </summary>
	public List<ClubBattlePvpRankInfo> clubBattleRPvpRankInfoList = new List<ClubBattlePvpRankInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public ClubCastleInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		castleId = reader.readInt();
		isCompletePve = reader.readInt();
		isFinishPvp = reader.readInt();
		isHelp = reader.readInt();
		challenge = reader.readInt();
		// The count comes from the wire, and a count of 0 or below leaves the list as it was.
		// Entries are appended, so reading twice into one object doubles them.
		int heroXYInfoPveList_length = reader.readInt();
		for (int i_heroXYInfoPveList = 0; i_heroXYInfoPveList < heroXYInfoPveList_length; i_heroXYInfoPveList++)
		{
			HeroXYInfo v_heroXYInfoPveList = new HeroXYInfo();
			v_heroXYInfoPveList.Read(reader);
			heroXYInfoPveList.Add(v_heroXYInfoPveList);
		}
		int heroXYInfoPvpList_length = reader.readInt();
		for (int i_heroXYInfoPvpList = 0; i_heroXYInfoPvpList < heroXYInfoPvpList_length; i_heroXYInfoPvpList++)
		{
			HeroXYInfo v_heroXYInfoPvpList = new HeroXYInfo();
			v_heroXYInfoPvpList.Read(reader);
			heroXYInfoPvpList.Add(v_heroXYInfoPvpList);
		}
		int clubBattleRPvpRankInfoList_length = reader.readInt();
		for (int i_clubBattleRPvpRankInfoList = 0; i_clubBattleRPvpRankInfoList < clubBattleRPvpRankInfoList_length; i_clubBattleRPvpRankInfoList++)
		{
			// Each entry reads its own short size and trailer bytes. A castle with two rank
			// entries that carry no data takes an int 2 here, then two short 0s.
			ClubBattlePvpRankInfo v_clubBattleRPvpRankInfoList = new ClubBattlePvpRankInfo();
			v_clubBattleRPvpRankInfoList.Read(reader);
			clubBattleRPvpRankInfoList.Add(v_clubBattleRPvpRankInfoList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(castleId);
		writer.writeInt(isCompletePve);
		writer.writeInt(isFinishPvp);
		writer.writeInt(isHelp);
		writer.writeInt(challenge);
		// Counts are taken from Count at write time, so they always agree with the entries written
		// after them.
		writer.writeInt(heroXYInfoPveList.Count);
		for (int i_heroXYInfoPveList = 0; i_heroXYInfoPveList < heroXYInfoPveList.Count; i_heroXYInfoPveList++)
		{
			heroXYInfoPveList[i_heroXYInfoPveList].Write(writer);
		}
		writer.writeInt(heroXYInfoPvpList.Count);
		for (int i_heroXYInfoPvpList = 0; i_heroXYInfoPvpList < heroXYInfoPvpList.Count; i_heroXYInfoPvpList++)
		{
			heroXYInfoPvpList[i_heroXYInfoPvpList].Write(writer);
		}
		writer.writeInt(clubBattleRPvpRankInfoList.Count);
		for (int i_clubBattleRPvpRankInfoList = 0; i_clubBattleRPvpRankInfoList < clubBattleRPvpRankInfoList.Count; i_clubBattleRPvpRankInfoList++)
		{
			clubBattleRPvpRankInfoList[i_clubBattleRPvpRankInfoList].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
