/*
 * Has no fixed fields; only the optional byte block is serialized, a short length followed by that
 * many bytes.
 */
using UnityEngine;

//欢乐行骰子
public class CG_HappyGo_Dice_Msg {



    public short optionalSize;
    public byte[] optionalData;


    public CG_HappyGo_Dice_Msg() {
    }

    public void Read(MsgReader reader) {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
        // Any null, zero-size or mismatched payload is written as a zero length.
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
