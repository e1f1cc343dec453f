/*
 * Holds one club's row of a club battle ranking and moves it to and from the wire as rank, club
 * name, level, lord name, people count, progress and club ID, then the trailer. Read and Write
 * must keep this same order.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubBattleRankInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubBattleRankInfo
{
	public int rank;
	public string clubName = string.Empty;
	public int level;
	public string clubLordName = string.Empty;
	public int clubPeopleNum;
	public int progress;
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public ClubBattleRankInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		clubName = reader.readUTF();
		level = reader.readInt();
		clubLordName = reader.readUTF();
		clubPeopleNum = reader.readInt();
		progress = reader.readInt();
		clubId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeUTF(clubName);
		writer.writeInt(level);
		writer.writeUTF(clubLordName);
		writer.writeInt(clubPeopleNum);
		writer.writeInt(progress);
		writer.writeInt(clubId);
		// The trailer goes out only when size and array agree. For example, optionalSize 4 with a
		// 3-byte array writes a size of 0 and no bytes.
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
