using UnityEngine;
using System.Collections.Generic;

///<summary>
///2001_英雄
///</summary>
public class HeroBean{
		///<summary>
		///key 
		///</summary>
		public long heroKey;
		///<summary>
		///fightCap 战力 
		///</summary>
		public long fightCap;
		///<summary>
		///heroId 
		///</summary>
		public int heroId;
		///<summary>
		///基本血量 
		///</summary>
		public long baseHp;
		///<summary>
		///输出技能 
		///</summary>
		public int skillId;
		///<summary>
		///traitLv 共鸣等级 
		///</summary>
		public int traitLv;
		///<summary>
		///stepLv 阶位等级，有五阶 
		///</summary>
		public int stepLv;
		///<summary>
		///skillNum 技能数量 
		///</summary>
		public int skillNum;
		///<summary>
		///artifactId 神器 
		///</summary>
		public int artifactId;
		///<summary>
		///artifactGrade 神器等级 
		///</summary>
		public int artifactGrade;
		///<summary>
		///已拥有的皮肤信息 
		///</summary>
		public List<HeroSkin> skinList = new List<HeroSkin>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroBean() {}
		/// <summary>
		/// The read order is fixed and mirrors Write. Note that baseHp is a long, sitting between
		/// two int fields.
		/// </summary>
		public void Read(MsgReader reader) {
				heroKey =reader.readLong();
				fightCap =reader.readLong();
				heroId =reader.readInt();
				baseHp =reader.readLong();
				skillId =reader.readInt();
				traitLv =reader.readInt();
				stepLv =reader.readInt();
				skillNum =reader.readInt();
				artifactId =reader.readInt();
				artifactGrade =reader.readInt();
				// The skin list is an int count followed by HeroSkin records, each of which ends
				// with its own extension block.
				int skinList_length = reader.readInt();
				for(int i=0; i<skinList_length; i++){
						HeroSkin _heroSkinVO_ = new HeroSkin();
						_heroSkinVO_.Read(reader);
						skinList.Add(_heroSkinVO_);
				}
				// The extension block always comes last. It holds a short length, then that many
				// bytes when the length is positive.
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		/// <summary>
		/// Same layout as Read. The extension is emitted only if optionalData exists and its length
		/// equals optionalSize.
		/// </summary>
		public void Write(MsgWriter writer) {
				writer.writeLong(heroKey);
				writer.writeLong(fightCap);
				writer.writeInt(heroId);
				writer.writeLong(baseHp);
				writer.writeInt(skillId);
				writer.writeInt(traitLv);
				writer.writeInt(stepLv);
				writer.writeInt(skillNum);
				writer.writeInt(artifactId);
				writer.writeInt(artifactGrade);
				writer.writeInt( skinList.Count );
				for (int i=0,_count_ = skinList.Count; i<_count_; i++ ){
						skinList[i].Write(writer);
				}
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
