using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Start: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Start_Msg
{
	public int feedback;
	public int levelId;
	public int waveId;
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Start_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		levelId = reader.readInt();
		waveId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(levelId);
		writer.writeInt(waveId);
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
