/*
 * Serializes ornamentsChipCode then type as ints, followed by the optional byte block, in one
 * order shared by Read and Write.
 */
using UnityEngine;

//夺宝角色列表
public class CG_Grab_RoleList_Msg {


    //宝物碎片编码
    public int ornamentsChipCode;
    //类型
    public int type;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Grab_RoleList_Msg() {
    }

    public void Read(MsgReader reader) {
        ornamentsChipCode = reader.readInt();
        type = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeInt(ornamentsChipCode);
		writer.writeInt(type);
        // A null array, a zero size, or a length differing from optionalSize collapses to a lone
        // zero short, and the bytes are dropped.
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
