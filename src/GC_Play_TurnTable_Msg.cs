/*
 * Turntable draw reply codec: five scalar fields (feedback, score, a long freeTime, pool amount,
 * remaining free count), then three count-prefixed lists (personal records, server-wide records
 * and RewardItemData items), then the optional trailer. Read and Write process the lists in that
 * order. Because personal and server records share one type, swapping them would still parse but
 * put the entries in the wrong list.
 */
using System.Collections.Generic;

/// <summary>
/// 进行转盘抽奖
/// </summary>
public class GC_Play_TurnTable_Msg
{
	public int feedback;//0成功，1：钻石数量不够
	public int trurnTableScore;
	public long freeTime;
	//当前转盘奖池金额
	public int poolDiamond;
	//以服务器时间算，剩余可领取次数
	public int remainFreeTime;
	public List<TurnTableRewardData> personRecordList = new List<TurnTableRewardData> ();
	public List<TurnTableRewardData> serverRecordList = new List<TurnTableRewardData> ();
	public List<RewardItemData> rewardItemDataList = new List<RewardItemData> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		trurnTableScore = reader.readInt();
		freeTime = reader.readLong();
		poolDiamond = reader.readInt();
		remainFreeTime = reader.readInt();
		// Each list is read by creating one record per counted entry and letting its Read consume
		// its own fields; a count of 0 leaves the list untouched and moves straight to the next
		// count.
		int personRecordListCount = reader.readInt();
		for (int i = 0; i < personRecordListCount; i++) {
			TurnTableRewardData _turnTableRewardData = new TurnTableRewardData ();
			_turnTableRewardData.Read (reader);
			personRecordList.Add(_turnTableRewardData);
		}
		int serverRecordListCount = reader.readInt();
		for (int i = 0; i < serverRecordListCount; i++) {
			TurnTableRewardData _turnTableRewardData = new TurnTableRewardData ();
			_turnTableRewardData.Read (reader);
			serverRecordList.Add(_turnTableRewardData);
		}
		int rewardItemDataListCount = reader.readInt();
		for (int i = 0; i < rewardItemDataListCount; i++) {
			RewardItemData _rewardItemData = new RewardItemData ();
			_rewardItemData.Read (reader);
			rewardItemDataList.Add(_rewardItemData);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (trurnTableScore);
		writer.writeLong (freeTime);
		writer.writeInt (poolDiamond);
		writer.writeInt (remainFreeTime);
		int personRecordListCount = personRecordList.Count;
		writer.writeInt(personRecordListCount);
		for (int i = 0; i < personRecordListCount; i++) {
			personRecordList[i].Write(writer);
		}
		int serverRecordListCount = serverRecordList.Count;
		writer.writeInt(serverRecordListCount);
		for (int i = 0; i < serverRecordListCount; i++) {
			serverRecordList[i].Write(writer);
		}
		int rewardItemDataListCount = rewardItemDataList.Count;
		writer.writeInt(rewardItemDataListCount);
		for (int i = 0; i < rewardItemDataListCount; i++) {
			rewardItemDataList[i].Write(writer);
		}
 
 
		// As elsewhere, a size of 2 with a 3-byte array writes a zero length and drops the bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
