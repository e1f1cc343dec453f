/*
 * Encodes isFast, waveId and num as three ints in that order, then the optional byte trailer
 * prefixed by its short length.
 */
using UnityEngine;

public class CG_War_Start_Msg{

	public int isFast;
	public int waveId;
	public int num;
	public short optionalSize;
	public byte[] optionalData;
	public CG_War_Start_Msg(){
	}

	public void Read(MsgReader reader) {
		isFast= reader.readInt();
		waveId= reader.readInt();
		num= reader.readInt();
		optionalSize= reader.readShort();
		// A non-positive size skips the byte read, leaving optionalData unchanged.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (isFast);
		writer.writeInt (waveId);
		writer.writeInt (num);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
