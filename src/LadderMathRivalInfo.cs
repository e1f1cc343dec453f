/*
 * Carries one ladder match opponent. It holds role key, name, points, portrait, level, vip level,
 * fight power, server id and server name, then a status int and a count-prefixed RewardData list,
 * closed by the optional trailer. Read and Write follow the same order, so a field added on one
 * side only would shift all later values.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
///5087-天梯赛匹配盘对手信息
///</summary>
public class LadderMathRivalInfo{
		///<summary>
		///主角key，为了方便可能会修改 
		///</summary>
		public long roleKey;
		///<summary>
		///名字 
		///</summary>
		public string name;
		///<summary>
		///积分 
		///</summary>
		public int integral;
		///<summary>
		///头像 
		///</summary>
		public int image;
		///<summary>
		///等级 
		///</summary>
		public int lv;
		///<summary>
		///vip等级 
		///</summary>
		public int vipLevel;
		///<summary>
		///战力 
		///</summary>
		public long fightPower;
		///<summary>
		///所在区id 
		///</summary>
		public int serverID;
		///<summary>
		///所在区名 
		///</summary>
		public string serverName;
		///<summary>
		///状态 0 未胜利过  1 胜利未领取 2 已领取 
		///</summary>
		public int status;
		///<summary>
		///list奖励列表 
		///</summary>
		public List<RewardData> rewardList = new List<RewardData>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LadderMathRivalInfo() {}
		public void Read(MsgReader reader) {
				roleKey =reader.readLong();
				// name and serverName are UTF strings. Their encoded lengths set where the
				// following ints start.
				name =reader.readUTF();
				integral =reader.readInt();
				image =reader.readInt();
				lv =reader.readInt();
				vipLevel =reader.readInt();
				fightPower =reader.readLong();
				serverID =reader.readInt();
				serverName =reader.readUTF();
				// status is read just before the reward count. The count therefore has to come
				// right after it.
				status =reader.readInt();
				// Rewards are appended to rewardList. A zero or negative count adds none.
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
				writer.writeLong(roleKey);
				writer.writeUTF(name);
				writer.writeInt(integral);
				writer.writeInt(image);
				writer.writeInt(lv);
				writer.writeInt(vipLevel);
				writer.writeLong(fightPower);
				writer.writeInt(serverID);
				writer.writeUTF(serverName);
				writer.writeInt(status);
				// The live list size is written first, then each RewardData writes itself.
				writer.writeInt( rewardList.Count );
				for (int i=0,_count_ = rewardList.Count; i<_count_; i++ ){
						rewardList[i].Write(writer);
				}
				// The trailer is sent only when the buffer exists and its length equals
				// optionalSize. Otherwise size 0 is sent.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
