/*
 * Has no fixed fields; only the optional byte block is serialized, a short length followed by that
 * many bytes.
 */
using UnityEngine;

//pm_兑换中奖信息
public class CG_Get_Lottery_BroadCast_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Lottery_BroadCast_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // For example, size 2 with a null array writes 0. Size 2 with a 2-byte array writes 2 and
        // both bytes.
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
