using System.Collections.Generic;

/// <summary>
/// Reply GetClubGift: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_GetClubGift_Msg
{
	public int feedback;
	public int getTimes;
	public RewardData reward = new RewardData();
	public short optionalSize;
	public byte[] optionalData;

	public GC_GetClubGift_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		getTimes = reader.readInt();
		reward = new RewardData();
		reward.Read(reader);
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
		reward.Write(writer);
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
