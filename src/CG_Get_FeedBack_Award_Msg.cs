/*
 * Serializes one int, type, followed by the optional short-length byte block, in the same order on
 * both sides.
 */
using UnityEngine;

//领取返利奖励
public class CG_Get_FeedBack_Award_Msg {


    //type
    public int type;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_FeedBack_Award_Msg() {
    }

    public void Read(MsgReader reader) {
        type = reader.readInt();
        optionalSize = reader.readShort();
        // A length of zero or below reads no bytes and leaves optionalData as it was before this
        // call.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(type);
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
