/*
 * Encodes and decodes a turntable state reply. Read takes nine scalar fields first, then three
 * int-counted lists (personal records, server records, reward items), then the optional trailer,
 * and Write emits the same sequence. The wire order groups all scalars ahead of the lists even
 * though the properties interleave them, so the declaration order is no guide to the format. The
 * two record lists share the TurnTableRewardData type and are told apart only by their position in
 * the stream.
 */
using System.Collections.Generic;

public class GC_Show_TurnTable_Msg{

	public int feedback { get; set; }

	public int trurnTableScore { get; set; }

	public long freeTime { get; set; }

	public int poolDiamond { get; set; }

	public List<TurnTableRewardData> personRecordList { get; set; }

	public List<TurnTableRewardData> serverRecordList { get; set; }

	public int remainFreeTime { get; set; }

	public int oneTurnCost { get; set; }

	public int tenTurnCost { get; set; }

	public List<RewardItemData> rewardItemDataList { get; set; }

	public int oneTurnScore { get; set; }

	public int oneTurnGivePool { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	/// <summary>
	/// All three lists are created here because Read only appends to them and Write reads their
	/// Count, so neither method handles a null list.
	/// </summary>
	public GC_Show_TurnTable_Msg() {
		personRecordList = new List<TurnTableRewardData>();
		serverRecordList = new List<TurnTableRewardData>();
		rewardItemDataList = new List<RewardItemData>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		trurnTableScore = reader.readInt();
		freeTime = reader.readLong();
		poolDiamond = reader.readInt();
		remainFreeTime = reader.readInt();
		oneTurnCost = reader.readInt();
		tenTurnCost = reader.readInt();
		oneTurnScore = reader.readInt();
		oneTurnGivePool = reader.readInt();
		// Each list has its own length prefix. With counts 2, 0 and 5, the stream holds count 2
		// and two records, count 0 and nothing, then count 5 and five RewardItemData records.
		int personRecordListLen = reader.readInt();
		for (int i = 0; i < personRecordListLen; i++) {
			TurnTableRewardData personRecordListVal = new TurnTableRewardData();
			personRecordListVal.Read(reader); 
			personRecordList.Add(personRecordListVal);
		}
		int serverRecordListLen = reader.readInt();
		for (int i = 0; i < serverRecordListLen; i++) {
			TurnTableRewardData serverRecordListVal = new TurnTableRewardData();
			serverRecordListVal.Read(reader); 
			serverRecordList.Add(serverRecordListVal);
		}
		int rewardItemDataListLen = reader.readInt();
		for (int i = 0; i < rewardItemDataListLen; i++) {
			RewardItemData rewardItemDataListVal = new RewardItemData();
			rewardItemDataListVal.Read(reader); 
			rewardItemDataList.Add(rewardItemDataListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(trurnTableScore); 
		writer.writeLong(freeTime); 
		writer.writeInt(poolDiamond); 
		writer.writeInt(remainFreeTime); 
		writer.writeInt(oneTurnCost); 
		writer.writeInt(tenTurnCost); 
		writer.writeInt(oneTurnScore); 
		writer.writeInt(oneTurnGivePool); 
		int personRecordListLen = personRecordList.Count;
		writer.writeInt(personRecordListLen);
		if(personRecordListLen > 0) {
			for(int personRecordListIndex = 0;personRecordListIndex < personRecordListLen;personRecordListIndex++) {
				personRecordList[personRecordListIndex].Write(writer);
			}
		}
		int serverRecordListLen = serverRecordList.Count;
		writer.writeInt(serverRecordListLen);
		if(serverRecordListLen > 0) {
			for(int serverRecordListIndex = 0;serverRecordListIndex < serverRecordListLen;serverRecordListIndex++) {
				serverRecordList[serverRecordListIndex].Write(writer);
			}
		}
		// rewardItemDataList holds RewardItemData, a different record type from the two lists
		// before it, and must stay last of the three to match Read.
		int rewardItemDataListLen = rewardItemDataList.Count;
		writer.writeInt(rewardItemDataListLen);
		if(rewardItemDataListLen > 0) {
			for(int rewardItemDataListIndex = 0;rewardItemDataListIndex < rewardItemDataListLen;rewardItemDataListIndex++) {
				rewardItemDataList[rewardItemDataListIndex].Write(writer);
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
