/*
 * Delegates its body to an embedded WarDailyEnd, which reads and writes itself through the same
 * reader or writer, then appends the optional byte trailer.
 */
using UnityEngine;

public class CG_WarDaily_End_Msg{

	/// <summary>
	/// Created eagerly so Read can fill it in place.
	/// </summary>
	public WarDailyEnd warDailyEnd = new WarDailyEnd();
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_End_Msg(){
	}

	public void Read(MsgReader reader) {
		warDailyEnd.Read (reader);
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		warDailyEnd.Write (writer);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
