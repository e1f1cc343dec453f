/*
 * Decodes and encodes a boss fight summary: code, ranking and hurt, then a count-prefixed list of
 * BossRole records, then rolekey and the trailer. Read and Write must keep the same field order,
 * because the stream carries no field tags.
 */
using System.Collections.Generic;

/// <summary>
/// A BossInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BossInfo
{
	public int code;
	public int ranking;
	public int hurt;
	public List<BossRole> bossRankList = new List<BossRole>();
	public long rolekey;
	public short optionalSize;
	public byte[] optionalData;

	public BossInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		code = reader.readInt();
		ranking = reader.readInt();
		hurt = reader.readInt();
		// The list arrives as an int count followed by that many BossRole records. Each record is
		// read in full, trailer included, before the next one. A count of 0 or below adds nothing.
		int bossRankList_length = reader.readInt();
		for (int i_bossRankList = 0; i_bossRankList < bossRankList_length; i_bossRankList++)
		{
			BossRole v_bossRankList;
			v_bossRankList = new BossRole();
			v_bossRankList.Read(reader);
			bossRankList.Add(v_bossRankList);
		}
		rolekey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(code);
		writer.writeInt(ranking);
		writer.writeInt(hurt);
		writer.writeInt(bossRankList.Count);
		for (int i_bossRankList = 0; i_bossRankList < bossRankList.Count; i_bossRankList++)
		{
			bossRankList[i_bossRankList].Write(writer);
		}
		writer.writeLong(rolekey);
		// A trailer is sent only when optionalSize matches optionalData's length. For example,
		// optionalSize 4 with a 3-byte array writes a bare 0 and no bytes.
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
