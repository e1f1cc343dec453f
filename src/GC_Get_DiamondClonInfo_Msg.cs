/*
 * Holds a feedback code, status, surplustime, surpluscount and totaldiamond, read and written in
 * one fixed order before the optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_DiamondClonInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_DiamondClonInfo_Msg
{
	public int feedback;
	public int status;
	public long surplustime;
	public int surpluscount;
	public long totaldiamond;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_DiamondClonInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		status = reader.readInt();
		// The field types alternate long, int, long here, so Read and Write must use the matching
		// call for each, or the trailer is misread.
		surplustime = reader.readLong();
		surpluscount = reader.readInt();
		totaldiamond = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		writer.writeLong(surplustime);
		writer.writeInt(surpluscount);
		writer.writeLong(totaldiamond);
		// Any size or length mismatch writes a bare zero short.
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
