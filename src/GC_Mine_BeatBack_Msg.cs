/*
 * Converts a mine counterattack result to and from the stream. On the wire, mineId comes before
 * the reward list even though it is declared after it. The list is count-prefixed, with each
 * reward encoding itself, and the optional byte block comes last.
 */
using System.Collections.Generic;
using System;

public class GC_Mine_BeatBack_Msg {
	public int feedback;
	public int result;
	public List<RewardData> rewardList = new List<RewardData>();
	public int mineId;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		result = reader.readInt();
		// Read and Write both place mineId between result and the list count. Changing this in
		// only one method would shift every later field.
		mineId = reader.readInt();
		for (int i = 0, size = reader.readInt(); i < size; ++i) {
			RewardData r = new RewardData();
			r.Read(reader);
			rewardList.Add(r);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(result);
		writer.writeInt(mineId);
		writer.writeInt(rewardList.Count);
		for (int i = 0, size = rewardList.Count; i < size; ++i) {
			rewardList [i].Write (writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
