/*
 * Holds one ranking row: uid as a long, eight ints, then name as a UTF string and the optional
 * trailer. Read and Write walk the fields in declaration order, so a field added anywhere must be
 * added at the same spot in both methods.
 */
using UnityEngine;
public class CatonRankInfo{

	public long uid;
	public int image;
	public int level;
	public int vipLevel;
	public int value;
	public int buleVipState;
	public int buleVipLevel;
	public int yellowVipState;
	public int yellowVipLevel;
	public string name;
	public short optionalSize;
	public byte[] optionalData;
	public CatonRankInfo(){
	}

	public void Read(MsgReader reader) {
		uid= reader.readLong();
		image= reader.readInt();
		level= reader.readInt();
		vipLevel= reader.readInt();
		value= reader.readInt();
		buleVipState= reader.readInt();
		buleVipLevel= reader.readInt();
		yellowVipState= reader.readInt();
		yellowVipLevel= reader.readInt();
		// name is the only string and comes last before the trailer.
		name= reader.readUTF();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (uid);
		writer.writeInt (image);
		writer.writeInt (level);
		writer.writeInt (vipLevel);
		writer.writeInt (value);
		writer.writeInt (buleVipState);
		writer.writeInt (buleVipLevel);
		writer.writeInt (yellowVipState);
		writer.writeInt (yellowVipLevel);
		writer.writeUTF (name);
		// A null optionalData yields a zero length.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
