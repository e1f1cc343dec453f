/*
 * Reads and writes the Show_MysteryShop reply in a fixed order: feedback, free refresh count and a
 * long, then a short length followed by that many optional bytes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_MysteryShop: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_MysteryShop_Msg
{
	public int feedback;
	public int freeRefreshTimes;
	public long freecdTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_MysteryShop_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		freeRefreshTimes = reader.readInt();
		freecdTime = reader.readLong();
		optionalSize = reader.readShort();
		// A zero or negative size reads no bytes and leaves optionalData as it was.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(freeRefreshTimes);
		writer.writeLong(freecdTime);
		// Writes size 0 unless the array length equals optionalSize exactly, so the reader never
		// expects bytes that aren't sent.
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
