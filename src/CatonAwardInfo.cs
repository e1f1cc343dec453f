/*
 * Pairs a rank with a count-prefixed list of RewardData entries, each serialized by RewardData
 * itself, followed by the optional trailer.
 */
using UnityEngine;
using System.Collections.Generic;
public class CatonAwardInfo{

	public List<RewardData> rewardList = new List<RewardData>();
	public int rank;
	public short optionalSize;
	public byte[] optionalData;
	public CatonAwardInfo(){
	}

	public void Read(MsgReader reader) {
		// rank is read first even though rewardList is declared first; the wire order follows Read
		// and Write.
		rank= reader.readInt();
		int rewardListCount = reader.readInt();
		for (int i = 0; i < rewardListCount; i++) {
			RewardData rewardInfo = new RewardData ();
			rewardInfo.Read (reader);
			rewardList.Add (rewardInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (rank);
		// An empty list writes a count of 0 and nothing else before the trailer.
		int headCnt = rewardList.Count;
		writer.writeInt (headCnt);
		for (int i = 0; i < headCnt; i++) {
			rewardList [i].Write (writer);
		}

		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
