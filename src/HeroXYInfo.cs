/*
 * Carries one hero's placement on a map: a long key and a coordinate point id. Read and Write
 * mirror each other and end with the optional trailer.
 */
using UnityEngine;

///<summary>
///4253 英雄坐标
///</summary>
public class HeroXYInfo{
		///<summary>
		///key 
		///</summary>
		public long key;
		///<summary>
		///英雄在该地图中出站点id 
		///</summary>
		public int coordId;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroXYInfo() {}
		public void Read(MsgReader reader) {
				key =reader.readLong();
				coordId =reader.readInt();
				// The size is read even when it is zero, so the next record starts right after it.
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(coordId);
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
