/*
 * Extends RankInfo with a hero's id, level, trait level and fight power. Read and Write hand the
 * stream to the base class first, so its fields come before these. The trailer closes the record.
 */
using UnityEngine;

///<summary>
///3057_英雄排行榜
///</summary>
public class HeroRankInfo:RankInfo{
		///<summary>
		///heroId 
		///</summary>
		public int heroId;
		///<summary>
		///heroLv 
		///</summary>
		public int heroLv;
		///<summary>
		///traitLv 
		///</summary>
		public int traitLv;
		///<summary>
		///heroFightPower 
		///</summary>
		public long heroFightPower;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroRankInfo() {}
		public void Read(MsgReader reader) {
				// The base fields must be consumed first, or heroId would be read from the wrong
				// position.
				base.Read(reader);
				heroId =reader.readInt();
				heroLv =reader.readInt();
				traitLv =reader.readInt();
				heroFightPower =reader.readLong();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				// The write order mirrors Read: base fields, then the four hero fields, then the
				// trailer.
				base.Write(writer);
				writer.writeInt(heroId);
				writer.writeInt(heroLv);
				writer.writeInt(traitLv);
				writer.writeLong(heroFightPower);
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
