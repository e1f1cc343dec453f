/*
 * Serializes LevelId and then rewardId as ints and appends the optional byte trailer; Read expects
 * exactly this order.
 */
using UnityEngine;

public class CG_War_getReward_Msg{

	public int LevelId;
	public int rewardId;
	public short optionalSize;
	public byte[] optionalData;
	public CG_War_getReward_Msg(){
	}

	public void Read(MsgReader reader) {
		LevelId= reader.readInt();
		rewardId= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (LevelId);
		writer.writeInt (rewardId);
		// The trailer is emitted only when the array exists and its length equals optionalSize.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
