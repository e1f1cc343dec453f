/*
 * Serializes an activity window, a counted list of int rewards, six scalar fields, two counted
 * ActivityItemBean lists and the optional byte trailer. allReward sits between the times and the
 * scalar block. Its count must therefore be exact, or gridId and every later field will not line
 * up. Read and Write follow the same field sequence, and each ActivityItemBean reads or writes
 * itself on the shared reader or writer.
 */
using System.Collections.Generic;

public class GC_Show_HappyGo_ActivityDetail_Msg
{

	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	/// <summary>
	/// Rewards are plain ints, each written as a bare int after the list's int count.
	/// </summary>
	public List<int> allReward = new List<int>();
	public int gridId;
	public int count;
	public int favor;
	public int heroId;
	public int fingerGuessingId;
	public byte isDouble;
	public List<ActivityItemBean> activityItemBeanList = new List<ActivityItemBean>();
	public List<ActivityItemBean> activityItemfavorList = new List<ActivityItemBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_HappyGo_ActivityDetail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		int _allRewardCount = reader.readInt();
		for (int allRewardIndex = 0; allRewardIndex < _allRewardCount; allRewardIndex++)
		{
			allReward.Add(reader.readInt());
		}
		// These five ints follow the reward list directly; Read and Write must keep them in this
		// order, since a swap would not fail but would put values in the wrong fields.
		gridId = reader.readInt();
		count = reader.readInt();
		favor = reader.readInt();
		heroId = reader.readInt();
		fingerGuessingId = reader.readInt();
		// isDouble is a single byte, so the first ActivityItemBean count starts one byte after
		// fingerGuessingId's four.
		isDouble = reader.readByte();
		int _activityItemBeanListCount = reader.readInt();
		for (int activityItemBeanListIndex = 0; activityItemBeanListIndex < _activityItemBeanListCount; activityItemBeanListIndex++)
		{
			ActivityItemBean item = new ActivityItemBean();
			item.Read(reader);
			this.activityItemBeanList.Add(item);
		}
		// activityItemfavorList holds the same type as activityItemBeanList and is told apart only
		// by coming second.
		int _activityItemfavorListCount = reader.readInt();
		for (int activityItemfavorListIndex = 0; activityItemfavorListIndex < _activityItemfavorListCount; activityItemfavorListIndex++)
		{
			ActivityItemBean item = new ActivityItemBean();
			item.Read(reader);
			this.activityItemfavorList.Add(item);
		}
		// A positive size reads that many trailing bytes; zero or negative leaves optionalData as
		// it was.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		{
			int _allRewardCount = allReward.Count;
			writer.writeInt(_allRewardCount);
			for (int allRewardIndex = 0; allRewardIndex < _allRewardCount; allRewardIndex++)
			{
				writer.writeInt(allReward[allRewardIndex]);
			}
		}
		writer.writeInt(gridId);
		writer.writeInt(count);
		writer.writeInt(favor);
		writer.writeInt(heroId);
		writer.writeInt(fingerGuessingId);
		writer.writeByte(isDouble);
		{
			int _activityItemBeanListCount = activityItemBeanList.Count;
			writer.writeInt(_activityItemBeanListCount);
			for (int activityItemBeanListIndex = 0; activityItemBeanListIndex < _activityItemBeanListCount; activityItemBeanListIndex++)
			{
				activityItemBeanList[activityItemBeanListIndex].Write(writer);
			}
		}
		{
			int _activityItemfavorListCount = activityItemfavorList.Count;
			writer.writeInt(_activityItemfavorListCount);
			for (int activityItemfavorListIndex = 0; activityItemfavorListIndex < _activityItemfavorListCount; activityItemfavorListIndex++)
			{
				activityItemfavorList[activityItemfavorListIndex].Write(writer);
			}
		}
		// Example: optionalSize 3 with a three-byte array writes 3 and then the bytes, but size 3
		// with a five-byte array writes only 0.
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
