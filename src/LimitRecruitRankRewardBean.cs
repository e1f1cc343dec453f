/*
 * Carries one reward tier for a rank range: minRank, maxRank and a count-prefixed RewardData list.
 * Read and Write share that order and end with the optional trailer.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
///5073_个人限时招募排名奖励
///</summary>
public class LimitRecruitRankRewardBean{
		///<summary>
		///minRank 最小排名 
		///</summary>
		public int minRank;
		///<summary>
		///maxRank 最大排名 
		///</summary>
		public int maxRank;
		///<summary>
		///奖励信息 
		///</summary>
		public List<RewardData> rewardList = new List<RewardData>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LimitRecruitRankRewardBean() {}
		public void Read(MsgReader reader) {
				// Nothing here checks that minRank is at most maxRank. The values are stored as
				// received.
				minRank =reader.readInt();
				maxRank =reader.readInt();
				// Entries are appended to rewardList, so a reused instance keeps earlier rewards.
				int rewardList_length = reader.readInt();
				for(int i=0; i<rewardList_length; i++){
						RewardData _rewardData_ = new RewardData();
						_rewardData_.Read(reader);
						rewardList.Add(_rewardData_);
				}
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(minRank);
				writer.writeInt(maxRank);
				// The count is taken from the list before writing, so it matches the records that
				// follow.
				writer.writeInt( rewardList.Count );
				for (int i=0,_count_ = rewardList.Count; i<_count_; i++ ){
						rewardList[i].Write(writer);
				}
				// For example, optionalSize 3 with a 3-byte array writes 3 and the bytes. A 2-byte
				// array writes 0.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
