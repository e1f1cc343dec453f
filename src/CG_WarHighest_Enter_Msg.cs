/*
 * Contains nothing but the optional trailer: Write sends the short length and bytes when
 * optionalData matches optionalSize, otherwise a single zero short.
 */
using UnityEngine;

public class CG_WarHighest_Enter_Msg{

	public short optionalSize;
	public byte[] optionalData;
	public CG_WarHighest_Enter_Msg(){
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
