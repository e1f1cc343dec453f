using System.Collections.Generic;

/// <summary>
/// One item of an activity: its id, a progress text (fields joined by '#', the last one being the
/// count shown), the reward state, where its button jumps to, and the rewards. It travels in this
/// field order, the rewards with an int count, then the optional trailer.
/// </summary>
public class ActivityItemBean
{
	public int activityItemId;
	public string progress = string.Empty;
	public int rewardState;
	public string jumpTo = string.Empty;
	public List<RewardData> itemRewardList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public ActivityItemBean()
	{
	}

	public void Read(MsgReader reader)
	{
		activityItemId = reader.readInt();
		progress = reader.readUTF();
		rewardState = reader.readInt();
		jumpTo = reader.readUTF();
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			RewardData rewardData = new RewardData();
			rewardData.Read(reader);
			itemRewardList.Add(rewardData);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(activityItemId);
		writer.writeUTF(progress);
		writer.writeInt(rewardState);
		writer.writeUTF(jumpTo);
		writer.writeInt(itemRewardList.Count);
		foreach (RewardData rewardData in itemRewardList)
		{
			rewardData.Write(writer);
		}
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
