/*
 * Carries a club-fight status snapshot as a flat field sequence, two counted lists of nested
 * records and an optional byte trailer. Read and Write walk the fields in the same order. A field
 * added to one method must be added to the other at the same position, or every later field is
 * misaligned. ClubFightGroupClubInfo and KillHeroInfo items read and write themselves through the
 * same reader or writer.
 */
using System.Collections.Generic;

public class GC_Show_Club_Fight_Info_Msg
{

	public int feedback;
	public int round;
	public long time;
	public byte clubFightStatus;
	public byte roundStatus;
	public byte isEmbattle;
	public int clubId;
	public byte battleNum;
	/// <summary>
	/// Both lists start empty and Read only appends to them, so reading into an instance that
	/// already holds items keeps the old items ahead of the new ones.
	/// </summary>
	public List<ClubFightGroupClubInfo> groupClubInfo = new List<ClubFightGroupClubInfo>();
	public List<KillHeroInfo> killHeroCount = new List<KillHeroInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Club_Fight_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		round = reader.readInt();
		time = reader.readLong();
		clubFightStatus = reader.readByte();
		roundStatus = reader.readByte();
		isEmbattle = reader.readByte();
		clubId = reader.readInt();
		battleNum = reader.readByte();
		// Each list is prefixed with an int count; a count of zero or less skips the loop and
		// leaves the list unchanged.
		int _groupClubInfoCount = reader.readInt();
		for (int groupClubInfoIndex = 0; groupClubInfoIndex < _groupClubInfoCount; groupClubInfoIndex++)
		{
			ClubFightGroupClubInfo item = new ClubFightGroupClubInfo();
			item.Read(reader);
			this.groupClubInfo.Add(item);
		}
		int _killHeroCountCount = reader.readInt();
		for (int killHeroCountIndex = 0; killHeroCountIndex < _killHeroCountCount; killHeroCountIndex++)
		{
			KillHeroInfo item = new KillHeroInfo();
			item.Read(reader);
			this.killHeroCount.Add(item);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(round);
		writer.writeLong(time);
		writer.writeByte(clubFightStatus);
		writer.writeByte(roundStatus);
		writer.writeByte(isEmbattle);
		writer.writeInt(clubId);
		writer.writeByte(battleNum);
		{
			int _groupClubInfoCount = groupClubInfo.Count;
			writer.writeInt(_groupClubInfoCount);
			for (int groupClubInfoIndex = 0; groupClubInfoIndex < _groupClubInfoCount; groupClubInfoIndex++)
			{
				groupClubInfo[groupClubInfoIndex].Write(writer);
			}
		}
		{
			int _killHeroCountCount = killHeroCount.Count;
			writer.writeInt(_killHeroCountCount);
			for (int killHeroCountIndex = 0; killHeroCountIndex < _killHeroCountCount; killHeroCountIndex++)
			{
				killHeroCount[killHeroCountIndex].Write(writer);
			}
		}
		// Bytes are written only when optionalSize is positive, optionalData is non-null and its
		// length matches; for example, optionalSize 4 with a 3-byte array writes a zero size and
		// no bytes.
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
