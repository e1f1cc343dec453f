using System.Collections.Generic;

/// <summary>
/// The common head of the ranking records: its fields in wire order; each derived record reads it first and then its own fields and trailer.
/// </summary>
public class RankInfo
{
	public long rank;
	public string name = string.Empty;
	public int lv;
	public int star;
	public int image;
	public long fightPower;
	public long roleKey;
	public int clubFlag;
	public int vip;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;

	public void Read(MsgReader reader)
	{
		rank = reader.readLong();
		name = reader.readUTF();
		lv = reader.readInt();
		star = reader.readInt();
		image = reader.readInt();
		fightPower = reader.readLong();
		roleKey = reader.readLong();
		clubFlag = reader.readInt();
		vip = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rank);
		writer.writeUTF(name);
		writer.writeInt(lv);
		writer.writeInt(star);
		writer.writeInt(image);
		writer.writeLong(fightPower);
		writer.writeLong(roleKey);
		writer.writeInt(clubFlag);
		writer.writeInt(vip);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
	}
}
