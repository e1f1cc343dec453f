/*
 * Serializes the int rechargeId, then the optional short-length byte block, in matching order for
 * Read and Write.
 */
using UnityEngine;

//领取充值卡奖励
public class CG_Get_MonthCard_Msg {


    //rechargeId
    public int rechargeId;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_MonthCard_Msg() {
    }

    public void Read(MsgReader reader) {
        rechargeId = reader.readInt();
        // When the short length is zero or negative, no bytes are read and optionalData keeps its
        // previous value.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(rechargeId);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }

}
