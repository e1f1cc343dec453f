/*
 * Decodes and encodes one boss-fight participant: rolekey, name, ranking, hurt and display fields,
 * an embedded RankInfo, then clubId and the trailer. Read and Write walk these in one shared
 * order.
 */
using System.Collections.Generic;

/// <summary>
/// A BossRole record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BossRole
{
	public long rolekey;
	/// <summary>
	/// nickname and clubFlag start as empty strings, so a BossRole built in code and never read
	/// writes empty text for them.
	/// </summary>
	public string nickname = string.Empty;
	public int ranking;
	public int hurt;
	public int image;
	public int lv;
	public int vip;
	public string clubFlag = string.Empty;
	public int showBuleVipState;
	public int showBuleVipLevel;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public RankInfo rankInfo = new RankInfo();
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public BossRole()
	{
	}

	public void Read(MsgReader reader)
	{
		rolekey = reader.readLong();
		nickname = reader.readUTF();
		ranking = reader.readInt();
		hurt = reader.readInt();
		image = reader.readInt();
		lv = reader.readInt();
		vip = reader.readInt();
		clubFlag = reader.readUTF();
		showBuleVipState = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		// A new RankInfo replaces the current one before reading, so its fields come only from
		// this stream.
		rankInfo = new RankInfo();
		rankInfo.Read(reader);
		clubId = reader.readInt();
		// An optionalSize of 0 or below reads no bytes and leaves optionalData as it was, which is
		// null on a fresh instance.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rolekey);
		writer.writeUTF(nickname);
		writer.writeInt(ranking);
		writer.writeInt(hurt);
		writer.writeInt(image);
		writer.writeInt(lv);
		writer.writeInt(vip);
		writer.writeUTF(clubFlag);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		rankInfo.Write(writer);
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
