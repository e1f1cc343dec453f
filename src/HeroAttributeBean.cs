using UnityEngine;
using System.Collections.Generic;

///<summary>
///2015_英雄属性
///</summary>
public class HeroAttributeBean{
		///<summary>
		///key 英雄key,为了方便可能会修改 
		///</summary>
		public long key;
		///<summary>
		///heroId 配置表的ID 
		///</summary>
		public SafeInt heroId;
		///<summary>
		///lv 英雄等级 
		///</summary>
		public SafeInt lv;
		///<summary>
		///exp 英雄经验 
		///</summary>
		public SafeInt exp;
		///<summary>
		///fightPower 战力 
		///</summary>
		public long fightPower;
		///<summary>
		///锁住英雄，1是锁住 
		///</summary>
		public SafeInt lockHero;
		///<summary>
		///stepLv 阶位 
		///</summary>
		public SafeInt stepLv;
		///<summary>
		///hp 生命值 
		///</summary>
		public SafeInt hp;
		///<summary>
		///attack 攻击 
		///</summary>
		public SafeInt attack;
		///<summary>
		///attackSpeed 攻速 
		///</summary>
		public SafeInt attackSpeed;
		///<summary>
		///armor 护甲 
		///</summary>
		public SafeInt armor;
		///<summary>
		///magicResistance 魔抗 
		///</summary>
		public SafeInt magicResistance;
		///<summary>
		///hit 命中 
		///</summary>
		public SafeInt hit;
		///<summary>
		///dodge 闪避 
		///</summary>
		public SafeInt dodge;
		///<summary>
		///crit 暴击 
		///</summary>
		public SafeInt crit;
		///<summary>
		///critDamage 暴击伤害 
		///</summary>
		public SafeInt critDamage;
		///<summary>
		///tenacity 韧性 
		///</summary>
		public SafeInt tenacity;
		///<summary>
		///block 格挡 
		///</summary>
		public SafeInt block;
		///<summary>
		///storm 破击 
		///</summary>
		public SafeInt storm;
		///<summary>
		///realDamage 真实伤害 
		///</summary>
		public SafeInt realDamage;
		///<summary>
		///realAvoid 真实免伤 
		///</summary>
		public SafeInt realAvoid;
		///<summary>
		///finishFateIds 已完成的羁绊id列表 以英文分号分割 
		///</summary>
		public string finishFateIds;
		///<summary>
		///equipStrengId 装备强化ID 
		///</summary>
		public SafeInt equipStrengId;
		///<summary>
		///equipSuccinctId 装备精锻ID 
		///</summary>
		public SafeInt equipSuccinctId;
		///<summary>
		///ornamentsStrengId 饰品升星ID 
		///</summary>
		public SafeInt ornamentsStrengId;
		///<summary>
		///ornamentsRefineId 饰品培养ID 
		///</summary>
		public SafeInt ornamentsRefineId;
		///<summary>
		///stationedWaveId()驻扎波段()0为无驻扎 
		///</summary>
		public SafeInt stationedWaveId;
		///<summary>
		///stationedIncome 所有驻扎总收益 
		///</summary>
		public SafeInt stationedIncome;
		///<summary>
		///getTime 获得时间 
		///</summary>
		public long getTime;
		///<summary>
		///英雄皮肤 
		///</summary>
		public List<HeroSkin> skinList = new List<HeroSkin>();
		///<summary>
		///英雄技能 
		///</summary>
		public List<HeroSkill> heroSkillList = new List<HeroSkill>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		/// <summary>
		/// Extension bytes are kept as read so that Write can send them back out unchanged. They
		/// are filled only when the size read is positive, so a record with no extension leaves
		/// this null.
		/// </summary>
		public byte[] optionalData;

		public HeroAttributeBean() {}
		/// <summary>
		/// Fields must be read in exactly the order Write emits them. The stream carries no field
		/// tags, so any reorder or insertion shifts every later value.
		/// </summary>
		public void Read(MsgReader reader) {
				key =reader.readLong();
				// Every stat from here is read through readSafeInt and cast to SafeInt. A new stat
				// must use the same pair in both Read and Write, or the byte layout will no longer
				// match.
				heroId =(SafeInt)reader.readSafeInt();
				lv =(SafeInt)reader.readSafeInt();
				exp =(SafeInt)reader.readSafeInt();
				fightPower =reader.readLong();
				lockHero =(SafeInt)reader.readSafeInt();
				stepLv =(SafeInt)reader.readSafeInt();
				hp =(SafeInt)reader.readSafeInt();
				attack =(SafeInt)reader.readSafeInt();
				attackSpeed =(SafeInt)reader.readSafeInt();
				armor =(SafeInt)reader.readSafeInt();
				magicResistance =(SafeInt)reader.readSafeInt();
				hit =(SafeInt)reader.readSafeInt();
				dodge =(SafeInt)reader.readSafeInt();
				crit =(SafeInt)reader.readSafeInt();
				critDamage =(SafeInt)reader.readSafeInt();
				tenacity =(SafeInt)reader.readSafeInt();
				block =(SafeInt)reader.readSafeInt();
				storm =(SafeInt)reader.readSafeInt();
				realDamage =(SafeInt)reader.readSafeInt();
				realAvoid =(SafeInt)reader.readSafeInt();
				finishFateIds =reader.readUTF();
				equipStrengId =(SafeInt)reader.readSafeInt();
				equipSuccinctId =(SafeInt)reader.readSafeInt();
				ornamentsStrengId =(SafeInt)reader.readSafeInt();
				ornamentsRefineId =(SafeInt)reader.readSafeInt();
				stationedWaveId =(SafeInt)reader.readSafeInt();
				stationedIncome =(SafeInt)reader.readSafeInt();
				getTime =reader.readLong();
				// Each list is sent as an int count followed by that many elements. A count of
				// zero or less skips the loop and leaves the list empty.
				int skinList_length = reader.readInt();
				// Read appends to the list and never clears it first, so reading twice into one
				// instance doubles the entries.
				for(int i=0; i<skinList_length; i++){
						HeroSkin _heroSkinVO_ = new HeroSkin();
						_heroSkinVO_.Read(reader);
						skinList.Add(_heroSkinVO_);
				}
				int heroSkillList_length = reader.readInt();
				for(int i=0; i<heroSkillList_length; i++){
						HeroSkill _heroSkillVO_ = new HeroSkill();
						_heroSkillVO_.Read(reader);
						heroSkillList.Add(_heroSkillVO_);
				}
				// A zero or negative size reads no extension bytes at all.
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		/// <summary>
		/// The write order mirrors Read one to one. Any field added here needs the matching read at
		/// the same position.
		/// </summary>
		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeSafeInt((int)heroId);
				writer.writeSafeInt((int)lv);
				writer.writeSafeInt((int)exp);
				writer.writeLong(fightPower);
				writer.writeSafeInt((int)lockHero);
				writer.writeSafeInt((int)stepLv);
				writer.writeSafeInt((int)hp);
				writer.writeSafeInt((int)attack);
				writer.writeSafeInt((int)attackSpeed);
				writer.writeSafeInt((int)armor);
				writer.writeSafeInt((int)magicResistance);
				writer.writeSafeInt((int)hit);
				writer.writeSafeInt((int)dodge);
				writer.writeSafeInt((int)crit);
				writer.writeSafeInt((int)critDamage);
				writer.writeSafeInt((int)tenacity);
				writer.writeSafeInt((int)block);
				writer.writeSafeInt((int)storm);
				writer.writeSafeInt((int)realDamage);
				writer.writeSafeInt((int)realAvoid);
				// This string goes out after all the stats and before the equipment ids; a reader
				// expects that position.
				writer.writeUTF(finishFateIds);
				writer.writeSafeInt((int)equipStrengId);
				writer.writeSafeInt((int)equipSuccinctId);
				writer.writeSafeInt((int)ornamentsStrengId);
				writer.writeSafeInt((int)ornamentsRefineId);
				writer.writeSafeInt((int)stationedWaveId);
				writer.writeSafeInt((int)stationedIncome);
				writer.writeLong(getTime);
				writer.writeInt( skinList.Count );
				// The count is taken once before the loop, and it matches the int just written.
				for (int i=0,_count_ = skinList.Count; i<_count_; i++ ){
						skinList[i].Write(writer);
				}
				writer.writeInt( heroSkillList.Count );
				for (int i=0,_count_ = heroSkillList.Count; i<_count_; i++ ){
						heroSkillList[i].Write(writer);
				}
				// The extension is written only when the size is positive, the data is present and
				// its length equals the size. Otherwise a zero size is written and no bytes
				// follow, which keeps the stream readable. For example, a size of 4 with 3 bytes
				// of data writes 0.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
