/*
 * Encodes chargeNo as a long and status as an int, then the optional byte trailer, with Read
 * mirroring the order used in Write.
 */
using UnityEngine;

//充值订单状态结果
public class ChargeStateInfo{

	public long chargeNo;
	public int status;
	public short optionalSize;
	public byte[] optionalData;
	public ChargeStateInfo(){
	}

	public void Read(MsgReader reader) {
		chargeNo= reader.readLong();
		status= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (chargeNo);
		writer.writeInt (status);
		// Example: optionalSize 1 with an empty array writes 0 and no bytes.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
