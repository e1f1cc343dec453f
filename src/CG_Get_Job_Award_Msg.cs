/*
 * Serializes the int id, then the optional short-length byte block, in the same order for reading
 * and writing.
 */
using UnityEngine;

//领取奖励
public class CG_Get_Job_Award_Msg {


    //id
    public int id;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Job_Award_Msg() {
    }

    public void Read(MsgReader reader) {
        id = reader.readInt();
        optionalSize = reader.readShort();
        // A zero or negative length reads nothing further and leaves optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(id);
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
