/*
 * Carries one decomposable hero, a long key and an int hero id. Read fills the fields from the
 * stream and Write emits them in the same order, each ending with the optional trailer: a short
 * size, then that many bytes.
 */
using UnityEngine;

///<summary>
///可分解英雄
///</summary>
public class HeroDecompose{
		///<summary>
		///key 
		///</summary>
		public long key;
		///<summary>
		///heroId 英雄ID 
		///</summary>
		public int heroId;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroDecompose() {}
		public void Read(MsgReader reader) {
				key =reader.readLong();
				heroId =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(heroId);
				// The trailer is written only when size and buffer agree. With optionalSize 4 and
				// a 3-byte array it writes size 0 and no bytes.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
