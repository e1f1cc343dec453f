/*
 * Carries a hero fragment stack: key, fragment id, count and lock status. Read and Write move
 * these in one shared order, then the optional trailer. Changing the order on one side alone would
 * shift every later field.
 */
using UnityEngine;

///<summary>
///4003_英雄碎片
///</summary>
public class HeroFragmentMsgBean{
		///<summary>
		///key 
		///</summary>
		public long key;
		///<summary>
		///heroFragmentId 英雄碎片Id 
		///</summary>
		public int heroFragmentId;
		///<summary>
		///count 碎片数量 
		///</summary>
		public int count;
		///<summary>
		///statusType 锁定状态 
		///</summary>
		public int statusType;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public HeroFragmentMsgBean() {}
		/// <summary>
		/// The fields are read as key, fragment id, count and status, matching Write line for line.
		/// </summary>
		public void Read(MsgReader reader) {
				key =reader.readLong();
				heroFragmentId =reader.readInt();
				count =reader.readInt();
				statusType =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeLong(key);
				writer.writeInt(heroFragmentId);
				writer.writeInt(count);
				writer.writeInt(statusType);
				// A null buffer, a zero size or a length mismatch all write size 0.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
