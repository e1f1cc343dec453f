/*
 * Has no fixed fields; only the optional byte block is read and written, as a short length then
 * bytes.
 */
using UnityEngine;

//获取上届冠军
public class CG_Get_LastContest_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_LastContest_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // When the data is missing or its length disagrees with optionalSize, a zero length is
        // sent and no bytes follow.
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
