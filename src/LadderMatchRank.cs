using UnityEngine;

///<summary>
///5086-天梯赛匹配盘排行榜
///</summary>
public class LadderMatchRank{
		///<summary>
		///排名 
		///</summary>
		public int ranking;
		///<summary>
		///玩家rolekay 
		///</summary>
		public long rolekey;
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
		///膜拜数量 
		///</summary>
		public int kneelNum;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LadderMatchRank() {}
		/// <summary>
		/// ranking is read first as an int, before the long rolekey. The read order is fixed and
		/// mirrors Write.
		/// </summary>
		public void Read(MsgReader reader) {
				ranking =reader.readInt();
				rolekey =reader.readLong();
				name =reader.readUTF();
				integral =reader.readInt();
				image =reader.readInt();
				lv =reader.readInt();
				vipLevel =reader.readInt();
				fightPower =reader.readLong();
				// serverID is an int and serverName a string, read in that order.
				serverID =reader.readInt();
				serverName =reader.readUTF();
				// kneelNum is the last field before the extension block.
				kneelNum =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(ranking);
				writer.writeLong(rolekey);
				writer.writeUTF(name);
				writer.writeInt(integral);
				writer.writeInt(image);
				writer.writeInt(lv);
				writer.writeInt(vipLevel);
				writer.writeLong(fightPower);
				writer.writeInt(serverID);
				writer.writeUTF(serverName);
				writer.writeInt(kneelNum);
				// The extension is written only when the data is non-null and its length equals
				// optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
