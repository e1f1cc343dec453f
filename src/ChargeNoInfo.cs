/*
 * Wraps a single long, chargeNo, followed by the optional trailer whose short length is zero
 * unless optionalData exactly matches optionalSize.
 */
using UnityEngine;

//订单号
public class ChargeNoInfo{

	public long chargeNo;
	public short optionalSize;
	public byte[] optionalData;
	public ChargeNoInfo(){
	}

	public void Read(MsgReader reader) {
		chargeNo= reader.readLong();
		optionalSize= reader.readShort();
		// Nothing more is read for a size of 0 or less.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (chargeNo);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
