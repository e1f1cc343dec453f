/*
 * Carries one warDailyType int ahead of the optional byte trailer, with Read mirroring Write's
 * field order.
 */
using UnityEngine;

public class CG_WarDaily_Show_Hero_Msg{

	public int warDailyType;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_Show_Hero_Msg(){
	}

	public void Read(MsgReader reader) {
		warDailyType= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (warDailyType);
		// If optionalSize is 0, the array is null, or its length differs, a bare zero short is
		// written.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
