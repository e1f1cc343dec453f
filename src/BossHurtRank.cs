/*
 * Reads and writes one player's entry in the club boss damage ranking as a fixed sequence of
 * fields, then a short length and that many trailer bytes. Read and Write must keep the same field
 * order and the same types.
 */
using System.Collections.Generic;

/// <summary>
/// A player's damage rank against the club boss as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BossHurtRank
{
	public int ranking;
	public long rolekey;
	public string nickname;
	public int lv;
	public long fightPower;
	public int image;
	public int vip;
	public int hurt;
	public short optionalSize;
	public byte[] optionalData;

	public BossHurtRank()
	{
	}

	public void Read(MsgReader reader)
	{
		ranking = reader.readInt();
		rolekey = reader.readLong();
		nickname = reader.readUTF();
		lv = reader.readInt();
		fightPower = reader.readLong();
		image = reader.readInt();
		vip = reader.readInt();
		hurt = reader.readInt();
		optionalSize = reader.readShort();
		// A size of zero or below reads no bytes and leaves optionalData as it was, which is null
		// on a new object.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(ranking);
		writer.writeLong(rolekey);
		writer.writeUTF(nickname);
		writer.writeInt(lv);
		writer.writeLong(fightPower);
		writer.writeInt(image);
		writer.writeInt(vip);
		writer.writeInt(hurt);
		// A missing trailer, or one whose length differs from optionalSize, is sent as length 0
		// with no bytes.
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
