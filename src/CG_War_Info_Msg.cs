/*
 * Carries one LevelId int followed by the optional trailer, whose short length is written as zero
 * unless optionalData is non-null and exactly optionalSize long.
 */
using UnityEngine;

public class CG_War_Info_Msg{

	public int LevelId;
	public short optionalSize;
	public byte[] optionalData;
	public CG_War_Info_Msg(){
	}

	public void Read(MsgReader reader) {
		LevelId= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (LevelId);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
