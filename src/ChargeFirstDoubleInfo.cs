/*
 * Carries chargeId and isDraw as two ints followed by the optional byte trailer, decoded in the
 * same order Write encodes them.
 */
using UnityEngine;

//充值双倍奖励信息
public class ChargeFirstDoubleInfo{

	public int chargeId;
	public int isDraw;
	public short optionalSize;
	public byte[] optionalData;
	public ChargeFirstDoubleInfo(){
	}

	public void Read(MsgReader reader) {
		chargeId= reader.readInt();
		isDraw= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (chargeId);
		writer.writeInt (isDraw);
		// A 0 optionalSize or mismatched array sends a zero length and no bytes.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
