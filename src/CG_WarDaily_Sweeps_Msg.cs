/*
 * Serializes warDailyId and then sweepsNum as ints, followed by the optional trailer; swapping
 * their order in only one of Read or Write would misalign both values.
 */
using UnityEngine;

public class CG_WarDaily_Sweeps_Msg{

	public int warDailyId;
	public int sweepsNum;
	public short optionalSize;
	public byte[] optionalData;
	public CG_WarDaily_Sweeps_Msg(){
	}

	public void Read(MsgReader reader) {
		warDailyId= reader.readInt();
		sweepsNum= reader.readInt();
		optionalSize= reader.readShort();
		// Bytes are read only for a positive size.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (warDailyId);
		writer.writeInt (sweepsNum);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
