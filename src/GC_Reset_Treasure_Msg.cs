using System.Collections.Generic;

/// <summary>
/// Reply Reset_Treasure: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Reset_Treasure_Msg
{
	public int feedback;
	public int treasure;
	public int resetNum;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Reset_Treasure_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		treasure = reader.readInt();
		resetNum = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(treasure);
		writer.writeInt(resetNum);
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
