/*
 * Holds a reply of four ints (the feedback code, then resetCount, resetNum and isReset) followed
 * by a short-prefixed byte trailer, read and written in that order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Boss_reset: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Boss_reset_Msg
{
	public int feedback;
	public int resetCount;
	public int resetNum;
	public int isReset;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Boss_reset_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		resetCount = reader.readInt();
		resetNum = reader.readInt();
		isReset = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(resetCount);
		writer.writeInt(resetNum);
		writer.writeInt(isReset);
		// A null array, or a nonzero size that differs from the array length, reduces the trailer
		// to a single 0.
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
