/*
 * Serializes an item key and a count, then an optional trailer of raw bytes prefixed by its short
 * length; Read and Write must keep this exact field order.
 */
using UnityEngine;

public class CG_UseItem_BagInfo_Msg{

	public long itemKey;
	public int count;
	public short optionalSize;
	public byte[] optionalData;
	public CG_UseItem_BagInfo_Msg(){
	}

	public void Read(MsgReader reader) {
		itemKey= reader.readLong();
		count= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (itemKey);
		writer.writeInt (count);
		// Missing or mismatched trailer data is sent as length zero.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
