/*
 * Carries one hero skill: a long key, a skill id and a level. Read and Write process them in that
 * order and close with the size-prefixed optional byte block.
 */
using UnityEngine;

///<summary>
///英雄技能
///</summary>
public class HeroSkill{
		///<summary>
		///key 
		///</summary>
		public long key;
		///<summary>
		///skillId 技能ID 
		///</summary>
		public int skillId;
		///<summary>
		///技能等级 
		///</summary>
		public int lv;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroSkill() {}
		public void Read(MsgReader reader) {
				key =reader.readLong();
				skillId =reader.readInt();
				lv =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(skillId);
				writer.writeInt(lv);
				// The trailer is dropped to size 0 unless the array exists and its length equals
				// optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
