/*
 * Serializes flag1id then position as ints, followed by the optional byte block, in one order
 * shared by Read and Write.
 */
using UnityEngine;

//安插战旗
public class CG_Install_Flag_Msg {


    //一级旗子id
    public int flag1id;
    //一级旗子改造位置
    public int position;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Install_Flag_Msg() {
    }

    public void Read(MsgReader reader) {
        flag1id = reader.readInt();
        position = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(flag1id);
		writer.writeInt(position);
        // For example, size 2 with a 3-byte array writes 0. Only an exact, non-zero match sends
        // the size and the bytes.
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
