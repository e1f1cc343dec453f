/*
 * Carries the result of a hero lookup: the owner's key and name, a full HeroAttributeBean, and
 * that hero's equipment list. Read and Write nest the attribute bean's whole layout, including its
 * own lists and trailer, between the name and the equipment count. The outer trailer comes last.
 */
using UnityEngine;
using System.Collections.Generic;

///<summary>
///3023_英雄查询返回
///</summary>
public class HeroHelpInfo{
		///<summary>
		///rolekey 角色key 
		///</summary>
		public long rolekey;
		///<summary>
		///roleName 角色名字 
		///</summary>
		public string roleName;
		///<summary>
		///heroDetailed 英雄属性 
		///</summary>
		public HeroAttributeBean heroDetailed = new HeroAttributeBean();
		///<summary>
		///heroEquipInfoList 英雄装备 
		///</summary>
		public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroHelpInfo() {}
		public void Read(MsgReader reader) {
				rolekey =reader.readLong();
				roleName =reader.readUTF();
				// heroDetailed is created with the object and filled in place. Its complete layout
				// must be consumed before the equipment count can be read.
				heroDetailed.Read(reader);
				// Each HeroEquipInfo reads four ints and its own trailer. The list is appended to,
				// not cleared.
				int heroEquipInfoList_length = reader.readInt();
				for(int i=0; i<heroEquipInfoList_length; i++){
						HeroEquipInfo _heroEquipInfoVO_ = new HeroEquipInfo();
						_heroEquipInfoVO_.Read(reader);
						heroEquipInfoList.Add(_heroEquipInfoVO_);
				}
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(rolekey);
				writer.writeUTF(roleName);
				heroDetailed.Write(writer);
				writer.writeInt( heroEquipInfoList.Count );
				for (int i=0,_count_ = heroEquipInfoList.Count; i<_count_; i++ ){
						heroEquipInfoList[i].Write(writer);
				}
				// This trailer belongs to the outer record. The nested beans have already written
				// their own.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
