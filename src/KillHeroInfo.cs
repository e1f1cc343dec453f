/*
 * Carries a name and a kill count. Read and Write send the name as a UTF string before the int
 * count, then the optional trailer.
 */
using UnityEngine;

///<summary>
///每关的杀怪信息
///</summary>
public class KillHeroInfo{
		///<summary>
		///name 
		///</summary>
		public string name;
		///<summary>
		///killHeroCount 
		///</summary>
		public int killHeroCount;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public KillHeroInfo() {}
		public void Read(MsgReader reader) {
				// The string comes first, so its encoded length decides where killHeroCount
				// begins.
				name =reader.readUTF();
				killHeroCount =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeUTF(name);
				writer.writeInt(killHeroCount);
				// Zero size, a missing array or a mismatched length all collapse to size 0.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
