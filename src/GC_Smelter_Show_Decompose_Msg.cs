/*
 * Serializes a preview of decomposition rewards: a feedback int, an int-counted list of RewardData
 * records and the optional trailer, with Read mirroring Write step for step.
 */
using System.Collections.Generic;

public class GC_Smelter_Show_Decompose_Msg{

	public int feedback { get; set; }

	public List<RewardData> rewardList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Smelter_Show_Decompose_Msg() {
		rewardList = new List<RewardData>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		// A count of 0 skips the loop and goes straight to the trailer length, while a count of 2
		// makes two RewardData objects, each reading its own fields.
		int rewardListLen = reader.readInt();
		for (int i = 0; i < rewardListLen; i++) {
			RewardData rewardListVal = new RewardData();
			rewardListVal.Read(reader); 
			rewardList.Add(rewardListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		int rewardListLen = rewardList.Count;
		writer.writeInt(rewardListLen);
		if(rewardListLen > 0) {
			for(int rewardListIndex = 0;rewardListIndex < rewardListLen;rewardListIndex++) {
				rewardList[rewardListIndex].Write(writer);
			}
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
