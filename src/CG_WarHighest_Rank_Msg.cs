/*
 * Holds only the optional byte trailer; Read fills optionalData when the short length read first
 * is positive, and Write emits a zero length unless the array matches.
 */
using UnityEngine;

public class CG_WarHighest_Rank_Msg{

	public short optionalSize;
	public byte[] optionalData;
	public CG_WarHighest_Rank_Msg(){
	}

	public void Read(MsgReader reader) {
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
