/*
 * Carries one gift option: an id, an odds value and a list of rewards. Read rebuilds the list from
 * a count followed by that many RewardData records. Write emits the current count before the
 * records. Both end with the optional trailer.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
///2009_英雄奖励信息
///</summary>
public class HeroGiftBean{
		///<summary>
		///id 
		///</summary>
		public int id;
		///<summary>
		///odds 概率 
		///</summary>
		public int odds;
		///<summary>
		///奖励信息 
		///</summary>
		public List<RewardData> rewardList = new List<RewardData>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroGiftBean() {}
		public void Read(MsgReader reader) {
				id =reader.readInt();
				odds =reader.readInt();
				// A count of 0 or less runs the loop zero times. Read appends to whatever
				// rewardList already holds, so reading twice into one instance doubles the
				// entries.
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
				writer.writeInt(id);
				writer.writeInt(odds);
				// The count is taken from the list at write time, so it always matches the number
				// of records that follow.
				writer.writeInt( rewardList.Count );
				for (int i=0,_count_ = rewardList.Count; i<_count_; i++ ){
						rewardList[i].Write(writer);
				}
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
