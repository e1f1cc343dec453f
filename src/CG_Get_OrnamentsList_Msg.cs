/*
 * Carries only the optional byte block: a short length, then that many bytes when the length is
 * positive.
 */
using UnityEngine;

//获取宝物列表
public class CG_Get_OrnamentsList_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_OrnamentsList_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // For example, size 3 with a 4-byte array writes 0. The bytes are sent only on an exact
        // length match.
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
