using System.Collections.Generic;

/// <summary>
/// A ClubLimitJoinBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubLimitJoinBean
{
	public int limitCond;
	public int limitLv;
	public int limitVip;
	public short optionalSize;
	public byte[] optionalData;

	public ClubLimitJoinBean()
	{
	}

	public void Read(MsgReader reader)
	{
		limitCond = reader.readInt();
		limitLv = reader.readInt();
		limitVip = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(limitCond);
		writer.writeInt(limitLv);
		writer.writeInt(limitVip);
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
