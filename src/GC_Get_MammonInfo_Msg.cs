/*
 * Decodes and encodes a fixed-layout reply: int, int, long, int, long, then the optional trailer,
 * with no lists.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_MammonInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_MammonInfo_Msg
{
	public int feedback;
	public int surpluscount;
	public long surplustime;
	public int status;
	public long totaldiamond;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_MammonInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		surpluscount = reader.readInt();
		// surplustime and totaldiamond are read as longs; reading either with another width would
		// misalign every field after it.
		surplustime = reader.readLong();
		status = reader.readInt();
		totaldiamond = reader.readLong();
		optionalSize = reader.readShort();
		// A size of zero or less reads no bytes and leaves optionalData null on a fresh instance.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(surpluscount);
		writer.writeLong(surplustime);
		writer.writeInt(status);
		writer.writeLong(totaldiamond);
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
