/*
 * Carries no payload besides the optional trailer, which is a short length followed by that many
 * bytes, or a lone zero.
 */
using UnityEngine;

public class CG_Worship_Msg{

	public short optionalSize;
	public byte[] optionalData;
	public CG_Worship_Msg(){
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
