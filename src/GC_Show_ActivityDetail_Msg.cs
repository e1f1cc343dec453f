/*
 * Decodes and encodes an activity detail reply: fixed fields (feedback, activityId, startTime,
 * endTime, curDay, globalRewardState), then two count-prefixed lists of ActivityItemBean and
 * RewardData, then the optional trailer. Each list element serializes itself. Read appends to the
 * lists created with the message, so reading twice into one instance accumulates entries.
 */
using System.Collections.Generic;
public class GC_Show_ActivityDetail_Msg
{
	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	public int curDay;
	public List<ActivityItemBean> activityItemBeanList = new List<ActivityItemBean>();
	public int globalRewardState;
	public List<RewardData> globalRewardList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_ActivityDetail_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.activityId = reader.readInt();
		this.startTime = reader.readLong();
		this.endTime = reader.readLong();
		this.curDay = reader.readInt();
		// globalRewardState goes on the wire before both lists, not after the item list as the
		// field declarations suggest; Write mirrors this order.
		this.globalRewardState = reader.readInt();
		// Item count then items; the same listCount variable is reused for the reward count below.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ActivityItemBean activityItemBean = new ActivityItemBean();
			activityItemBean.Read(reader);
			this.activityItemBeanList.Add(activityItemBean);
		}
		listCount = reader.readInt();
		for (int j = 0; j < listCount; j++)
		{
			RewardData rewardData = new RewardData();
			rewardData.Read(reader);
			this.globalRewardList.Add(rewardData);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.activityId);
		writer.writeLong(this.startTime);
		writer.writeLong(this.endTime);
		writer.writeInt(this.curDay);
		writer.writeInt(this.globalRewardState);
		int count = this.activityItemBeanList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.activityItemBeanList[i].Write(writer);
		}
		// The reward list carries its own count. For example, 2 items and 3 rewards are written as
		// 2, the two items, 3, then the three rewards.
		count = this.globalRewardList.Count;
		writer.writeInt(count);
		for (int j = 0; j < count; j++)
		{
			this.globalRewardList[j].Write(writer);
		}
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
