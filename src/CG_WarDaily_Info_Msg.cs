/*
 * Has no fields of its own; the whole body is the optional trailer, a short length followed by
 * that many bytes, or just a zero short.
 */
using UnityEngine;

public class CG_WarDaily_Info_Msg{

	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_Info_Msg(){
	}

	public void Read(MsgReader reader) {
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
