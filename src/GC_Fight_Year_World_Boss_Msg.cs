/*
 * Carries a reply of four ints (feedback, gold, diamond and hurt) and then a short-prefixed byte
 * trailer, in the same order for Read and Write.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Fight_Year_World_Boss: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Fight_Year_World_Boss_Msg
{
	public int feedback;
	public int gold;
	public int diamond;
	public int hurt;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Fight_Year_World_Boss_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		gold = reader.readInt();
		diamond = reader.readInt();
		hurt = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(gold);
		writer.writeInt(diamond);
		writer.writeInt(hurt);
		// A null array, or one whose length differs from optionalSize, makes Write send just 0 and
		// no bytes.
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
