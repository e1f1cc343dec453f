/*
 * Carries one ladder opponent's lineup. It holds the role's key, name, portrait id, level, vip
 * level, fight power, rank and two club strings. Next come an embedded RolePet and a
 * count-prefixed list of LadderHeroInfo, then the optional trailer. Read and Write share this
 * order, and nested records are consumed in full where they appear.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
///5068-天梯赛阵容信息
///</summary>
public class LadderInfo{
		///<summary>
		///主角key，为了方便可能会修改 
		///</summary>
		public long roleKey;
		///<summary>
		///名字 
		///</summary>
		public string name;
		///<summary>
		///头像id 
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
		///排名 
		///</summary>
		public int rank;
		///<summary>
		///如果公会名字为空,那么则是没有公会 
		///</summary>
		public string clubName;
		///<summary>
		///公会旗帜 
		///</summary>
		public string clubFlag;
		///<summary>
		///godBeast 瑞兽 
		///</summary>
		public RolePet godBeast = new RolePet();
		///<summary>
		///英雄阵容列表 
		///</summary>
		public List<LadderHeroInfo> heroList = new List<LadderHeroInfo>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LadderInfo() {}
		public void Read(MsgReader reader) {
				roleKey =reader.readLong();
				name =reader.readUTF();
				image =reader.readInt();
				lv =reader.readInt();
				vipLevel =reader.readInt();
				fightPower =reader.readLong();
				rank =reader.readInt();
				// clubName and clubFlag are both read as UTF strings, in that order.
				clubName =reader.readUTF();
				clubFlag =reader.readUTF();
				// godBeast is created with the object and read in place. Its entire layout sits
				// between clubFlag and the hero count.
				godBeast.Read(reader);
				// Each hero record brings its own skin and equipment lists. The outer count covers
				// heroes only.
				int heroList_length = reader.readInt();
				for(int i=0; i<heroList_length; i++){
						LadderHeroInfo _ladderHeroInfo_ = new LadderHeroInfo();
						_ladderHeroInfo_.Read(reader);
						heroList.Add(_ladderHeroInfo_);
				}
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(roleKey);
				writer.writeUTF(name);
				writer.writeInt(image);
				writer.writeInt(lv);
				writer.writeInt(vipLevel);
				writer.writeLong(fightPower);
				writer.writeInt(rank);
				writer.writeUTF(clubName);
				writer.writeUTF(clubFlag);
				// The pet is written at the same point Read expects it, before the hero count.
				godBeast.Write(writer);
				writer.writeInt( heroList.Count );
				for (int i=0,_count_ = heroList.Count; i<_count_; i++ ){
						heroList[i].Write(writer);
				}
				// This outer trailer comes after every hero's own trailer.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
