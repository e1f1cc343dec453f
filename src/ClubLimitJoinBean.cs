using System.Collections.Generic;

/// <summary>
/// A ClubLimitJoinBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubLimitJoinBean
{
	public long limitCond;
	public long limitLv;
	public long limitVip;
	public short optionalSize;
	public byte[] optionalData;

	public ClubLimitJoinBean()
	{
	}

	public void Read(MsgReader reader)
	{
		limitCond = reader.readLong();
		limitLv = reader.readLong();
		limitVip = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(limitCond);
		writer.writeLong(limitLv);
		writer.writeLong(limitVip);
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
