/*
 * Carries one club member's record: the name as a UTF string, then a run of int and long fields,
 * then an optional byte trailer. Read and Write walk the fields in the same order and match them
 * by position alone. Swapping two int fields in only one of the methods would shift every value
 * after them.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubMemberInfoBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubMemberInfoBean
{
	public string roleName = string.Empty;
	public int clubFightStar;
	public long fightPower;
	public int vipLv;
	public int headIcon;
	public int roleLv;
	public int title;
	public long uid;
	public int totalContribute;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public int yestContribute;
	public int todayContribute;
	public int donateIntegral;
	public int isOnline;
	public long lastLoginTime;
	public short optionalSize;
	public byte[] optionalData;

	public ClubMemberInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		roleName = reader.readUTF();
		clubFightStar = reader.readInt();
		fightPower = reader.readLong();
		vipLv = reader.readInt();
		headIcon = reader.readInt();
		roleLv = reader.readInt();
		title = reader.readInt();
		uid = reader.readLong();
		totalContribute = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		yestContribute = reader.readInt();
		todayContribute = reader.readInt();
		donateIntegral = reader.readInt();
		isOnline = reader.readInt();
		lastLoginTime = reader.readLong();
		// A size of zero or less reads no bytes and leaves optionalData as it was, which is null
		// on a new object.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(roleName);
		writer.writeInt(clubFightStar);
		writer.writeLong(fightPower);
		writer.writeInt(vipLv);
		writer.writeInt(headIcon);
		writer.writeInt(roleLv);
		writer.writeInt(title);
		writer.writeLong(uid);
		writer.writeInt(totalContribute);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		writer.writeInt(yestContribute);
		writer.writeInt(todayContribute);
		writer.writeInt(donateIntegral);
		writer.writeInt(isOnline);
		writer.writeLong(lastLoginTime);
		// The trailer goes out only when the size is nonzero and optionalData holds exactly that
		// many bytes. For example, size 4 with a 4-byte array writes 4 and then the bytes, while
		// size 4 with a 3-byte array writes 0 alone.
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
