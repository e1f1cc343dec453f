/*
 * Serializes six ints, then a count-prefixed RewardData list whose elements encode themselves, and
 * finally the optional trailer. Read and Write share one field order, so the ints must stay in the
 * sequence shown.
 */
using UnityEngine;
using System.Collections.Generic;
//闯关返回宝箱奖励对象
public class CheckpointBoxBean{

	public int boxId;
	public int tiliChange;
	public int status;
	public int specialId;
	public int isKill;
	public int monsterId;
	/// <summary>
	/// Created up front so Read only appends to it; a second Read on the same object keeps earlier
	/// rewards.
	/// </summary>
	public List<RewardData> RewardData = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;
	public CheckpointBoxBean(){
	}

	public void Read(MsgReader reader) {
		boxId= reader.readInt();
		tiliChange= reader.readInt();
		status= reader.readInt();
		specialId= reader.readInt();
		isKill= reader.readInt();
		monsterId= reader.readInt();
		int RewardDataCount = reader.readInt();
		for (int i = 0; i < RewardDataCount; i++) {
			RewardData rewardInfo = new RewardData ();
			rewardInfo.Read (reader);
			this.RewardData.Add (rewardInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (boxId);
		writer.writeInt (tiliChange);
		writer.writeInt (status);
		writer.writeInt (specialId);
		writer.writeInt (isKill);
		writer.writeInt (monsterId);
		// The count is written from the list size, so an empty list yields 0 and no reward
		// records.
		int RewardDataCount = RewardData.Count;
		writer.writeInt (RewardDataCount);
		for (int i = 0; i < RewardDataCount; i++) {
			RewardData[i].Write (writer);
		}
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
