/*
 * Holds one club of a club-fight group: the name first as UTF, then five ints, then the trailer,
 * with Read and Write keeping that order.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubFightGroupClubInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubFightGroupClubInfo
{
	public string clubName = string.Empty;
	public int lv;
	public int memberNum;
	public int clubId;
	public int fightNum;
	public int star;
	public short optionalSize;
	public byte[] optionalData;

	public ClubFightGroupClubInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		clubName = reader.readUTF();
		lv = reader.readInt();
		memberNum = reader.readInt();
		clubId = reader.readInt();
		fightNum = reader.readInt();
		star = reader.readInt();
		optionalSize = reader.readShort();
		// Only a positive size reads bytes; for zero or a negative value optionalData keeps
		// whatever it held before, which is null on a fresh instance.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(clubName);
		writer.writeInt(lv);
		writer.writeInt(memberNum);
		writer.writeInt(clubId);
		writer.writeInt(fightNum);
		writer.writeInt(star);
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
