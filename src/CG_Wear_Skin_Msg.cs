/*
 * Sends skinId as an int followed by key as a long, then the optional trailer; the int must
 * precede the long in both Read and Write or both values misparse.
 */
using UnityEngine;

public class CG_Wear_Skin_Msg{

	public int skinId;
	public long key;
	public short optionalSize;
	public byte[] optionalData;
	public CG_Wear_Skin_Msg(){
	}

	public void Read(MsgReader reader) {
		skinId= reader.readInt();
		key= reader.readLong();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (skinId);
		writer.writeLong (key);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
