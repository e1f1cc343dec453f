/*
 * Decodes and encodes a mine loot reply as one fixed sequence: three ints (feedback, result,
 * mineId), an int count followed by that many RewardData records, then a short length and that
 * many optional bytes. Read and Write walk the fields in the same order, so changing one method
 * without the other breaks the byte stream.
 */
using System.Collections.Generic;

public class GC_Mine_Loot_Msg
{
	public int feedback;//0成功，1资源不足, 2不在身边, 3矿山已被抢光
	public int result;//0,失败, 1，成功, 2，暴击
	public int mineId;
	public List<RewardData> rewardList = new List<RewardData> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		result = reader.readInt();
		mineId = reader.readInt();
		// A zero or negative count skips the loop, leaving rewardList as it is.
		int rewardListCount = reader.readInt();
		for (int i = 0; i < rewardListCount; i++) {
			RewardData _rewardData = new RewardData ();
			_rewardData.Read (reader);
			rewardList.Add(_rewardData);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (result);
		writer.writeInt (mineId);
		int rewardListCount = rewardList.Count;
		writer.writeInt(rewardListCount);
		for (int i = 0; i < rewardListCount; i++) {
			rewardList[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
