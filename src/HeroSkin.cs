/*
 * Carries one skin entry, a skin id and its status int. Read and Write serialize these two ints in
 * order, then the optional trailer.
 */
using UnityEngine;

///<summary>
///英雄皮肤
///</summary>
public class HeroSkin{
		///<summary>
		///skinId 
		///</summary>
		public int skinId;
		///<summary>
		///status 0未获得     1未使用   2使用中 
		///</summary>
		public int status;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroSkin() {}
		public void Read(MsgReader reader) {
				skinId =reader.readInt();
				status =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(skinId);
				writer.writeInt(status);
				// For example, optionalSize 2 with a 2-byte array writes 2 and the bytes. A null
				// array writes 0.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
