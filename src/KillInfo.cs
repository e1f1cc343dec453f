using UnityEngine;

///<summary>
///2019_关卡神将击杀数目
///</summary>
public class KillInfo{
		///<summary>
		///monsterId 怪物ID 
		///</summary>
		public int monsterId;
		///<summary>
		///num 杀怪数目 
		///</summary>
		public int num;
		///<summary>
		///skillId 技能ID 
		///</summary>
		public int skillId;
		///<summary>
		///技能释放所需怪物数量 
		///</summary>
		public int skillNum;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public KillInfo() {}
		/// <summary>
		/// Four ints in a fixed order, then the extension block. Note that skillNum follows
		/// skillId.
		/// </summary>
		public void Read(MsgReader reader) {
				monsterId =reader.readInt();
				num =reader.readInt();
				skillId =reader.readInt();
				skillNum =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(monsterId);
				writer.writeInt(num);
				writer.writeInt(skillId);
				writer.writeInt(skillNum);
				// Writes a zero length unless optionalData matches optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
