/*
 * Moves a reply of four ints (feedback, getactionstatus, yestodayactivecount and todayactivecount)
 * and then a short-prefixed byte trailer, read and written in one fixed order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_ActionCount: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_ActionCount_Msg
{
	public int feedback;
	public int getactionstatus;
	public int yestodayactivecount;
	public int todayactivecount;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_ActionCount_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		getactionstatus = reader.readInt();
		yestodayactivecount = reader.readInt();
		todayactivecount = reader.readInt();
		// A size of zero or less reads no bytes, so optionalData stays null on a new instance.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(getactionstatus);
		writer.writeInt(yestodayactivecount);
		writer.writeInt(todayactivecount);
		// Write checks the size, whether the array exists and its length together before emitting
		// any trailer bytes.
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
