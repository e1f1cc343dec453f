/*
 * Holds a feedback code, three int contest fields and a long countdown, read and written in the
 * same fixed order before the optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_ContestStatus: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_ContestStatus_Msg
{
	public int feedback;
	public int status;
	public int stage;
	public int round;
	public long countDownTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_ContestStatus_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		status = reader.readInt();
		stage = reader.readInt();
		round = reader.readInt();
		// countDownTime is read with readLong, unlike the int fields before it, and Write matches
		// it with writeLong.
		countDownTime = reader.readLong();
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
		writer.writeInt(stage);
		writer.writeInt(round);
		writer.writeLong(countDownTime);
		// Size 5 with a 5-byte array writes the short 5 then the bytes; any other combination
		// writes only 0.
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
