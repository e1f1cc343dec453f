/*
 * Carries one hero in a ladder lineup. The record holds identity, level and power values, a pvp
 * flag byte, artifact and base-stat values, and the completed-fate string. Two count-prefixed
 * lists follow, skins and then equipment, and the optional trailer ends it. Read and Write walk
 * exactly the same sequence. Every nested HeroSkin and HeroEquipInfo carries its own trailer, so
 * each list entry is self-delimiting only through its own Read.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
///5081-英雄
///</summary>
public class LadderHeroInfo{
		///<summary>
		///英雄key，为了方便可能会修改 
		///</summary>
		public long key;
		///<summary>
		///英雄id，配置表的ID 
		///</summary>
		public int heroId;
		///<summary>
		///英雄等级 
		///</summary>
		public int lv;
		///<summary>
		///共鸣等级 
		///</summary>
		public int traitLv;
		///<summary>
		///英雄开始等级 
		///</summary>
		public int startLv;
		///<summary>
		///英雄战力 
		///</summary>
		public long fightPower;
		///<summary>
		///是否使用pvp阵容上场 
		///</summary>
		public byte pvpbattle;
		///<summary>
		///artifactcode 
		///</summary>
		public int artifactcode;
		///<summary>
		///artifactquality 
		///</summary>
		public int artifactquality;
		///<summary>
		///baseAttack 
		///</summary>
		public int baseAttack;
		///<summary>
		///baseArmor 
		///</summary>
		public int baseArmor;
		///<summary>
		///baseMagicResistance 
		///</summary>
		public int baseMagicResistance;
		///<summary>
		///baseHp 
		///</summary>
		public long baseHp;
		///<summary>
		///已完成的羁绊id列表 以英文分号分割 
		///</summary>
		public string finishFateIds;
		///<summary>
		///list皮肤列表 
		///</summary>
		public List<HeroSkin> skinList = new List<HeroSkin>();
		///<summary>
		///list装备列表 
		///</summary>
		public List<HeroEquipInfo> equipList = new List<HeroEquipInfo>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LadderHeroInfo() {}
		public void Read(MsgReader reader) {
				key =reader.readLong();
				heroId =reader.readInt();
				lv =reader.readInt();
				traitLv =reader.readInt();
				startLv =reader.readInt();
				fightPower =reader.readLong();
				// pvpbattle goes over the stream as a single byte, unlike the int fields around
				// it. Reading it as an int would misalign the rest.
				pvpbattle =reader.readByte();
				artifactcode =reader.readInt();
				artifactquality =reader.readInt();
				baseAttack =reader.readInt();
				baseArmor =reader.readInt();
				baseMagicResistance =reader.readInt();
				baseHp =reader.readLong();
				// The fate ids travel as one UTF string. Any splitting is left to the caller.
				finishFateIds =reader.readUTF();
				// The skin list comes before the equipment list on both sides. Entries are
				// appended to the existing list.
				int skinList_length = reader.readInt();
				for(int i=0; i<skinList_length; i++){
						HeroSkin _heroSkinVo_ = new HeroSkin();
						_heroSkinVo_.Read(reader);
						skinList.Add(_heroSkinVo_);
				}
				// A count of 0 or less leaves equipList unchanged.
				int equipList_length = reader.readInt();
				for(int i=0; i<equipList_length; i++){
						HeroEquipInfo _heroEquipInfoVo_ = new HeroEquipInfo();
						_heroEquipInfoVo_.Read(reader);
						equipList.Add(_heroEquipInfoVo_);
				}
				// This trailer follows both lists and belongs to the hero record itself.
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(heroId);
				writer.writeInt(lv);
				writer.writeInt(traitLv);
				writer.writeInt(startLv);
				writer.writeLong(fightPower);
				writer.writeByte(pvpbattle);
				writer.writeInt(artifactcode);
				writer.writeInt(artifactquality);
				writer.writeInt(baseAttack);
				writer.writeInt(baseArmor);
				writer.writeInt(baseMagicResistance);
				writer.writeLong(baseHp);
				writer.writeUTF(finishFateIds);
				// The count comes from the live list, so it always matches the records written
				// after it.
				writer.writeInt( skinList.Count );
				for (int i=0,_count_ = skinList.Count; i<_count_; i++ ){
						skinList[i].Write(writer);
				}
				writer.writeInt( equipList.Count );
				for (int i=0,_count_ = equipList.Count; i<_count_; i++ ){
						equipList[i].Write(writer);
				}
				// For example, optionalSize 5 with a 5-byte buffer writes both. A 4-byte buffer
				// writes 0 and no bytes.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
