using System.Collections.Generic;

/// <summary>
/// Reply GetClubGift: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_GetClubGift_Msg
{
	public int feedback;
	public int getTimes;
	public int reward;
	public short optionalSize;
	public byte[] optionalData;

	public GC_GetClubGift_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		getTimes = reader.readInt();
		reward = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(getTimes);
		writer.writeInt(reward);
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
