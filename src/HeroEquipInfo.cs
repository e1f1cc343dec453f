using UnityEngine;

///<summary>
///英雄装备信息
///</summary>
public class HeroEquipInfo{
		///<summary>
		///templateId 装备模板ID 
		///</summary>
		public int templateId;
		///<summary>
		///type 装备类型 
		///</summary>
		public int type;
		///<summary>
		///lv 装备等级 
		///</summary>
		public int lv;
		///<summary>
		///traitLv 装备特性等级 
		///</summary>
		public int traitLv;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroEquipInfo() {}
		/// <summary>
		/// Four ints in a fixed order, then the extension block. This record is nested inside the
		/// hero and ladder lists.
		/// </summary>
		public void Read(MsgReader reader) {
				templateId =reader.readInt();
				type =reader.readInt();
				lv =reader.readInt();
				traitLv =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(templateId);
				writer.writeInt(type);
				writer.writeInt(lv);
				writer.writeInt(traitLv);
				// Writes a zero length unless the data exists and exactly matches optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
