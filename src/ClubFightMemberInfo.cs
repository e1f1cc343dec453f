/*
 * Holds a member summary for the club fight: a long Uid, the name, star, club id, Battle and four
 * VIP display ints, then the trailer. Read and Write use the same order.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubFightMemberInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubFightMemberInfo
{
	public long Uid;
	public string Name = string.Empty;
	public int star;
	public int clubId;
	public long Battle;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public short optionalSize;
	public byte[] optionalData;

	public ClubFightMemberInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		Uid = reader.readLong();
		Name = reader.readUTF();
		star = reader.readInt();
		clubId = reader.readInt();
		// Battle is eight bytes here, read with readLong, while ClubFightMemberDetailInfo carries
		// Battle as a four-byte int; swapping the two reads would shift every later field.
		Battle = reader.readLong();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(Uid);
		writer.writeUTF(Name);
		writer.writeInt(star);
		writer.writeInt(clubId);
		writer.writeLong(Battle);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		// Write drops optionalData whenever its length differs from optionalSize, sending 0 in its
		// place.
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
