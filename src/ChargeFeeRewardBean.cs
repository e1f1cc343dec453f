/*
 * Serializes one reward record: uid, three ints, roleName as a UTF string, robTime as a long, then
 * five ints, and the optional byte trailer. Read and Write follow the same field sequence, which
 * is also the declaration order.
 */
using UnityEngine;
public class ChargeFeeRewardBean{

	public long uid;
	public int headIcon;
	public int lv;
	public int vipLv;
	public string roleName;
	public long robTime;
	public int itemType;
	public int itemId;
	public int itemNum;
	public int robBest;
	public int clickBest;
	public short optionalSize;
	public byte[] optionalData;
	public ChargeFeeRewardBean(){
	}

	public void Read(MsgReader reader) {
		uid= reader.readLong();
		headIcon= reader.readInt();
		lv= reader.readInt();
		vipLv= reader.readInt();
		roleName= reader.readUTF();
		// robTime is the second long, read after the string, so its position depends on readUTF
		// consuming exactly what writeUTF produced.
		robTime= reader.readLong();
		itemType= reader.readInt();
		itemId= reader.readInt();
		itemNum= reader.readInt();
		robBest= reader.readInt();
		clickBest= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (uid);
		writer.writeInt (headIcon);
		writer.writeInt (lv);
		writer.writeInt (vipLv);
		writer.writeUTF (roleName);
		writer.writeLong (robTime);
		writer.writeInt (itemType);
		writer.writeInt (itemId);
		writer.writeInt (itemNum);
		writer.writeInt (robBest);
		writer.writeInt (clickBest);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
