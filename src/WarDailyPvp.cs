using System.Collections.Generic;

/// <summary>
/// A WarDailyPvp record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WarDailyPvp
{
	public int waveId;
	public int Count;
	public short optionalSize;
	public byte[] optionalData;

	public WarDailyPvp()
	{
	}

	public void Read(MsgReader reader)
	{
		waveId = reader.readInt();
		Count = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(waveId);
		writer.writeInt(Count);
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
