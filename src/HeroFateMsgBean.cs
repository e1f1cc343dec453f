/*
 * Carries one fate entry, a long key plus an int fate id. Read and Write walk the fields in the
 * same fixed order and finish with the size-prefixed optional trailer.
 */
using UnityEngine;

///<summary>
///3043_神将羁绊
///</summary>
public class HeroFateMsgBean{
		///<summary>
		///key 主键 
		///</summary>
		public long key;
		///<summary>
		///fateId 羁绊id 
		///</summary>
		public int fateId;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroFateMsgBean() {}
		public void Read(MsgReader reader) {
				key =reader.readLong();
				fateId =reader.readInt();
				optionalSize = reader.readShort();
				// Only a positive size reads bytes. For 0 or a negative value, optionalData keeps
				// its prior value, which is null on a new instance.
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(fateId);
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
