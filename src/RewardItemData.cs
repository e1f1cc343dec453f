using System.Collections.Generic;

/// <summary>
/// A RewardItemData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RewardItemData
{
	public int rewardId;
	public int rewardKind;
	public int rewardCount;
	public int flicker;
	public short optionalSize;
	public byte[] optionalData;

	public RewardItemData()
	{
	}

	public void Read(MsgReader reader)
	{
		rewardId = reader.readInt();
		rewardKind = reader.readInt();
		rewardCount = reader.readInt();
		flicker = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rewardId);
		writer.writeInt(rewardKind);
		writer.writeInt(rewardCount);
		writer.writeInt(flicker);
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
