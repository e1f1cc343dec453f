/*
 * Serializes the int haremId, then the optional short-length byte block, in matching order for
 * Read and Write.
 */
using UnityEngine;

//后宫互动
public class CG_Harem_Interact_Msg {


    //后宫ID
    public int haremId;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Harem_Interact_Msg() {
    }

    public void Read(MsgReader reader) {
        haremId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(haremId);
        // A null array, a zero size, or a length differing from optionalSize is written as a lone
        // zero short.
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
