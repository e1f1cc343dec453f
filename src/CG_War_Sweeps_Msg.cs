/*
 * Has the same wire layout as CG_War_Start_Msg: isFast, waveId and num as ints, followed by the
 * optional trailer, read back in the same order.
 */
using UnityEngine;

public class CG_War_Sweeps_Msg{

	public int isFast;
	public int waveId;
	public int num;
	public short optionalSize;
	public byte[] optionalData;
	public CG_War_Sweeps_Msg(){
	}

	public void Read(MsgReader reader) {
		isFast= reader.readInt();
		waveId= reader.readInt();
		num= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (isFast);
		writer.writeInt (waveId);
		writer.writeInt (num);
		// optionalSize 5 with a null array writes a single zero short.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
