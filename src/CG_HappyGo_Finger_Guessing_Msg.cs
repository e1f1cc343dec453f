/*
 * Carries only the optional byte block: a short length, then that many bytes when the length is
 * positive.
 */
using UnityEngine;

//欢乐行猜拳
public class CG_HappyGo_Finger_Guessing_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_HappyGo_Finger_Guessing_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // For example, size 3 with a 3-byte array writes 3 and the bytes; a 2-byte array writes 0.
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
