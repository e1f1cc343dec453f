using UnityEngine;

///<summary>
///3019-道具VO
///</summary>
public class ItemBagInfo{
		///<summary>
		///key 
		///</summary>
		public long key;
		///<summary>
		///itemId 配置表里的 
		///</summary>
		public int itemId;
		///<summary>
		///count 道具堆叠数量 
		///</summary>
		public int count;
		///<summary>
		///暂用来记录获得物品的时间 
		///</summary>
		public long getTime;
		///<summary>
		///statusType 锁定状态 
		///</summary>
		public int statusType;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public ItemBagInfo() {}
		/// <summary>
		/// getTime is a long that sits between count and statusType. Field widths matter as much as
		/// order here.
		/// </summary>
		public void Read(MsgReader reader) {
				key =reader.readLong();
				itemId =reader.readInt();
				count =reader.readInt();
				getTime =reader.readLong();
				statusType =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(itemId);
				writer.writeInt(count);
				writer.writeLong(getTime);
				writer.writeInt(statusType);
				// The extension is written only when the data exists and its length equals
				// optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
