/*
 * Carries one club ranking entry in the fixed field order that Read and Write both keep. rank and
 * exp travel as longs and the two names as UTF strings, so field widths vary and a type change on
 * one side must be made on the other as well. An optional byte trailer follows the last field.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubRankInfoBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubRankInfoBean
{
	public long rank;
	public string clubName = string.Empty;
	public int lv;
	public string leadName = string.Empty;
	public long exp;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public int memberNum;
	public int leadVip;
	public long id;
	public short optionalSize;
	public byte[] optionalData;

	public ClubRankInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		rank = reader.readLong();
		clubName = reader.readUTF();
		lv = reader.readInt();
		leadName = reader.readUTF();
		exp = reader.readLong();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		memberNum = reader.readInt();
		leadVip = reader.readInt();
		id = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rank);
		writer.writeUTF(clubName);
		writer.writeInt(lv);
		writer.writeUTF(leadName);
		writer.writeLong(exp);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		writer.writeInt(memberNum);
		writer.writeInt(leadVip);
		writer.writeLong(id);
		// A negative optionalSize can never equal an array length, so it goes out as a zero size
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
