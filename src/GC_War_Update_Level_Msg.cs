using System.Collections.Generic;

/// <summary>
/// Reply War_Update_Level: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_Update_Level_Msg
{
	public int feedback;
	public WaveLevelInfo WaveInfo = new WaveLevelInfo();
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_Update_Level_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		WaveInfo = new WaveLevelInfo();
		WaveInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		WaveInfo.Write(writer);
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
