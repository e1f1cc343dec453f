/*
 * Encodes eight int fields, a long, a counted RewardData list and the optional byte trailer in a
 * single fixed order. Read and Write list the ints in the same sequence. All eight share one type,
 * so reordering them in only one method would not fail but would assign values to the wrong
 * fields.
 */
using System.Collections.Generic;

public class GC_Show_FeedBack_Data_Msg
{

	public int feedback;
	public int timeDay;
	public int drawNum;
	public int timeStatus;
	public int levelStatus;
	public int vipStatus;
	public int drawStatus;
	public int giftStatus;
	public long lastTime;
	public List<RewardData> drawRewardList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_FeedBack_Data_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		timeDay = reader.readInt();
		drawNum = reader.readInt();
		timeStatus = reader.readInt();
		levelStatus = reader.readInt();
		vipStatus = reader.readInt();
		drawStatus = reader.readInt();
		giftStatus = reader.readInt();
		lastTime = reader.readLong();
		// The reward list's int count follows the long; a non-positive count reads no rewards.
		int _drawRewardListCount = reader.readInt();
		for (int drawRewardListIndex = 0; drawRewardListIndex < _drawRewardListCount; drawRewardListIndex++)
		{
			RewardData item = new RewardData();
			item.Read(reader);
			this.drawRewardList.Add(item);
		}
		// Example: a size of 0 leaves optionalData as it was before Read.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(timeDay);
		writer.writeInt(drawNum);
		writer.writeInt(timeStatus);
		writer.writeInt(levelStatus);
		writer.writeInt(vipStatus);
		writer.writeInt(drawStatus);
		writer.writeInt(giftStatus);
		writer.writeLong(lastTime);
		{
			int _drawRewardListCount = drawRewardList.Count;
			writer.writeInt(_drawRewardListCount);
			for (int drawRewardListIndex = 0; drawRewardListIndex < _drawRewardListCount; drawRewardListIndex++)
			{
				drawRewardList[drawRewardListIndex].Write(writer);
			}
		}
		// Sizes that are zero, negative or different from optionalData's length are written as
		// zero, with no bytes after them.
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
