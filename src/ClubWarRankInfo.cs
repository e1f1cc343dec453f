/*
 * Carries one club war ranking row, read and written in one fixed order: clubRank, two UTF
 * strings, the int fields, clubId, and then an optional byte trailer. Read and Write must list the
 * fields in the same order, because Read matches each value to its field by position only.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubWarRankInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubWarRankInfo
{
	public int clubRank;
	public string clubName = string.Empty;
	public string leaderName = string.Empty;
	public int contribute;
	public int vipLevel;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public ClubWarRankInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		clubRank = reader.readInt();
		clubName = reader.readUTF();
		leaderName = reader.readUTF();
		contribute = reader.readInt();
		vipLevel = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		clubId = reader.readInt();
		// Only a positive size makes Read take trailer bytes, so the size alone decides how far
		// the reader moves past this record.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(clubRank);
		writer.writeUTF(clubName);
		writer.writeUTF(leaderName);
		writer.writeInt(contribute);
		writer.writeInt(vipLevel);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		writer.writeInt(clubId);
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
