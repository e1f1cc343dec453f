/*
 * Carries key as a long, then itemId and count as ints, and the optional byte trailer, read back
 * in the same order they are written.
 */
using UnityEngine;

// 碎片信息
public class ChipInfo{
	public long key;
	public int itemId;
	public int count;
	public short optionalSize;
	public byte[] optionalData;
	public ChipInfo(){
	}

	public void Read(MsgReader reader) {
		key= reader.readLong();
		itemId= reader.readInt();
		count= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (key);
		writer.writeInt (itemId);
		writer.writeInt (count);
		// A null or wrong-length optionalData is replaced by a zero length.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
