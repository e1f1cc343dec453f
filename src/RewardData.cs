using System.Collections.Generic;

/// <summary>
/// One reward entry: what kind of thing (rewardKind), which one (rewardId) and how many (rewardCount).
/// Messages carry it in this field order, then the optional trailer; panels also build it by hand
/// and may hang the record it stands for on data.
/// </summary>
public class RewardData
{
	public int rewardId;
	public int rewardKind;
	public int rewardCount;
	public object data;
	public short optionalSize;
	public byte[] optionalData;

	public RewardData()
	{
	}

	public void Read(MsgReader reader)
	{
		rewardId = reader.readInt();
		rewardKind = reader.readInt();
		rewardCount = reader.readInt();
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
