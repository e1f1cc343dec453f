using UnityEngine;

///<summary>
///2008_英雄属性
///属性有加成的时候,才有数据
///</summary>
public class HerosInfo{
		///<summary>
		///英雄key 
		///</summary>
		public long heroKey;
		///<summary>
		///attack 攻击 
		///</summary>
		public int attack;
		///<summary>
		///speed 速度 
		///</summary>
		public int speed;
		///<summary>
		///rang 范围 
		///</summary>
		public int rang;
		///<summary>
		///SkillId 技能id 
		///</summary>
		public int SkillId;
		///<summary>
		///Skill 技能 
		///</summary>
		public int Skill;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HerosInfo() {}
		/// <summary>
		/// Layout is a long heroKey, then five ints in the order attack, speed, rang, SkillId,
		/// Skill. SkillId and Skill are separate ints and must not be swapped.
		/// </summary>
		public void Read(MsgReader reader) {
				heroKey =reader.readLong();
				attack =reader.readInt();
				speed =reader.readInt();
				rang =reader.readInt();
				SkillId =reader.readInt();
				Skill =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(heroKey);
				writer.writeInt(attack);
				writer.writeInt(speed);
				writer.writeInt(rang);
				writer.writeInt(SkillId);
				writer.writeInt(Skill);
				// Writes a zero length unless optionalData is non-null and matches optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
