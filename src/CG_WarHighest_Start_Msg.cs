/*
 * Encodes levelId then waveId as ints, followed by the short-prefixed optional trailer, and
 * decodes them in the same sequence.
 */
using UnityEngine;

public class CG_WarHighest_Start_Msg{

	public int levelId;
	public int waveId;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarHighest_Start_Msg(){
	}

	public void Read(MsgReader reader) {
		levelId= reader.readInt();
		waveId= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (levelId);
		writer.writeInt (waveId);
		// For instance, optionalSize 2 with a 2-byte array writes 2 and both bytes; a 1-byte array
		// writes 0.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
