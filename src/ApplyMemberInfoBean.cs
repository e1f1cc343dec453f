/*
 * Carries one join applicant's record; Read and Write walk the fields in the same order, longs for
 * uid and fightPower, a UTF string for roleName and ints for the rest, then the trailer.
 */
using System.Collections.Generic;

/// <summary>
/// A player asking to join the club as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ApplyMemberInfoBean
{
	public long uid;
	public string roleName;
	public int headIcon;
	public int roleLv;
	public long fightPower;
	public int vipLv;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public short optionalSize;
	public byte[] optionalData;

	public ApplyMemberInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		uid = reader.readLong();
		roleName = reader.readUTF();
		headIcon = reader.readInt();
		roleLv = reader.readInt();
		fightPower = reader.readLong();
		vipLv = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		// The trailer size is always read, even when zero, because Write always writes a short for
		// it.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(uid);
		writer.writeUTF(roleName);
		writer.writeInt(headIcon);
		writer.writeInt(roleLv);
		writer.writeLong(fightPower);
		writer.writeInt(vipLv);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		// Write sends size 0 when optionalData doesn't match optionalSize, e.g. size 4 with 3
		// bytes, keeping the stream readable by Read.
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
