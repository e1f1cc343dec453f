/*
 * Has no fixed fields; only the optional byte block is serialized, a short length followed by that
 * many bytes.
 */
using UnityEngine;

//查看个赛
public class CG_Get_SelfContest_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_SelfContest_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // Any null, zero-size or length-mismatched payload is written as a lone zero short.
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
