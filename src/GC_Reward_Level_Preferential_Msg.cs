/*
 * Decodes and encodes the Reward_Level_Preferential reply: int feedback, a long preferentialTime,
 * one nested LvPreferential record, and the short-sized optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Reward_Level_Preferential: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Reward_Level_Preferential_Msg
{
	public int feedback;
	public long preferentialTime;
	public LvPreferential lvPreferential = new LvPreferential();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Reward_Level_Preferential_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		preferentialTime = reader.readLong();
		// A new LvPreferential replaces the one set by the field initialiser before it reads
		// itself, so no values from an earlier object carry over.
		lvPreferential = new LvPreferential();
		lvPreferential.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(preferentialTime);
		lvPreferential.Write(writer);
		// An optionalSize of zero or less, or data of another length, sends only a 0 size.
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
