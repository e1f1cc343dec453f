/*
 * Carries a single levelId int and then the optional byte trailer, with Read consuming exactly
 * what Write produces.
 */
using UnityEngine;

public class CG_WarHighest_Wave_Msg{

	public int levelId;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarHighest_Wave_Msg(){
	}

	public void Read(MsgReader reader) {
		levelId= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (levelId);
		// A null or wrongly sized optionalData is dropped and a zero length sent.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
