/*
 * Serializes haremId then count as ints, followed by the optional byte block, in the same order
 * for reading and writing.
 */
using UnityEngine;

//完成后宫
public class CG_Harem_Award_Msg {


    //后宫id
    public int haremId;
    //好感度
    public int count;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Harem_Award_Msg() {
    }

    public void Read(MsgReader reader) {
        haremId = reader.readInt();
        count = reader.readInt();
        // The short length is read after both ints. At zero or below no bytes are read and
        // optionalData is left unchanged.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(haremId);
		writer.writeInt(count);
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
