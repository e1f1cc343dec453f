/*
 * Reads and writes one score reward entry on a message stream: scoreId, score, a count-prefixed
 * list of RewardData records, then an optional trailing byte block. Write emits the fields in the
 * same order Read consumes them, so any change must be made in both methods at the same position.
 */
using System.Collections.Generic;

public class LimitRecruitScoreRewardBean
{
	public int scoreId;
	public int score;
	public List<RewardData> rewardList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.scoreId = reader.readInt();
		this.score = reader.readInt();
		
		// This count sets how many RewardData records are decoded, and each record reads its own
		// fields from the same reader.
		int rewardListSize = reader.readInt();
		for (int i = 0; i < rewardListSize; i++) {
			RewardData rewardData = new RewardData();
			rewardData.Read(reader);
			this.rewardList.Add(rewardData);
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.scoreId);
		writer.writeInt(this.score);
		
		int rewardListSize = this.rewardList.Count;
		writer.writeInt(rewardListSize);
		for (int i = 0; i < rewardListSize; i ++) {
			this.rewardList[i].Write(writer);
		}
		
		// The block is written only when optionalData exists and its length equals optionalSize;
		// otherwise a zero length is sent and the bytes are dropped.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
