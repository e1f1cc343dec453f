using System.Collections.Generic;

/// <summary>
/// Reply War_getReward: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_getReward_Msg
{
	public int feedback;
	public int LevelId;
	public int rewardId;
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_getReward_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		LevelId = reader.readInt();
		rewardId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(LevelId);
		writer.writeInt(rewardId);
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
