/*
 * Serializes the int id, then the optional short-length byte block, in matching order for Read and
 * Write.
 */
using UnityEngine;

//加入军团
public class CG_Join_Club_Msg {


    //军团id
    public int id;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Join_Club_Msg() {
    }

    public void Read(MsgReader reader) {
        id = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(id);
        // When the data is missing or its length disagrees with optionalSize, a zero length is
        // sent instead.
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
