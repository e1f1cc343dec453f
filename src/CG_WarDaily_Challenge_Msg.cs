/*
 * Wraps a single warDailyId int followed by an optional byte trailer whose short length prefix
 * comes first on the wire.
 */
using UnityEngine;

public class CG_WarDaily_Challenge_Msg{

	public int warDailyId;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_Challenge_Msg(){
	}

	public void Read(MsgReader reader) {
		warDailyId= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (warDailyId);
		// Only a non-null array exactly optionalSize long is emitted.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
