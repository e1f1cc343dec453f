/*
 * Encodes challengeTimes then warDailyId as ints, followed by the length-prefixed optional
 * trailer; Read consumes the fields in the same order Write emits them.
 */
using UnityEngine;

public class CG_WarDaily_Buy_Msg{

	public int challengeTimes;
	public int warDailyId;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_Buy_Msg(){
	}

	public void Read(MsgReader reader) {
		challengeTimes= reader.readInt();
		warDailyId= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (challengeTimes);
		writer.writeInt (warDailyId);
		// Example: optionalSize 4 with a 3-byte array writes just a zero short and drops the
		// bytes.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
