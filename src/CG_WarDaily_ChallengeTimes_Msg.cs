/*
 * Carries one int, instanceType, plus the optional byte trailer, read and written in matching
 * order.
 */
using UnityEngine;

public class CG_WarDaily_ChallengeTimes_Msg{

	public int instanceType;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_ChallengeTimes_Msg(){
	}

	public void Read(MsgReader reader) {
		instanceType= reader.readInt();
		optionalSize= reader.readShort();
		// A zero or negative size reads no bytes and leaves optionalData as it was.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (instanceType);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
