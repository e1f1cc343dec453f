/*
 * Idle-reward info reply: feedback, two long timestamps, waveId, then two separate count-prefixed
 * RewardData lists, res and items, and the optional trailer. Read and Write handle res before
 * items, so swapping them in one method would mix up the two lists on the wire.
 */
using System.Collections.Generic;

public class GC_On_Hook_Info_Msg
{
	public int feedback;
	public long beginTime;//上次领取时间
	public long switchTime;//上次切换时间
	public int waveId;
	public List<RewardData> res = new List<RewardData> ();
	public List<RewardData> items = new List<RewardData> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		beginTime = reader.readLong();
		switchTime = reader.readLong();
		waveId = reader.readInt();
		// Each list has its own count; an empty res is sent as a count of 0, and items follows
		// straight after it.
		int resCount = reader.readInt();
		for (int i = 0; i < resCount; i++) {
			RewardData _rewardData = new RewardData ();
			_rewardData.Read (reader);
			res.Add(_rewardData);
		}
		// Reading resumes right after the last res record, so items depends on RewardData.Read
		// consuming exactly its own fields.
		int itemsCount = reader.readInt();
		for (int i = 0; i < itemsCount; i++) {
			RewardData _rewardData = new RewardData ();
			_rewardData.Read (reader);
			items.Add(_rewardData);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeLong (beginTime);
		writer.writeLong (switchTime);
		writer.writeInt (waveId);
		int resCount = res.Count;
		writer.writeInt(resCount);
		for (int i = 0; i < resCount; i++) {
			res[i].Write(writer);
		}
		int itemsCount = items.Count;
		writer.writeInt(itemsCount);
		for (int i = 0; i < itemsCount; i++) {
			items[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
