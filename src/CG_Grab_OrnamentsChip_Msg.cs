/*
 * Serializes rolekey as a long, then ornamentsChipCode and type as ints, then the optional byte
 * block. The long comes first, so reordering fields would change every later offset.
 */
using UnityEngine;

//夺宝
public class CG_Grab_OrnamentsChip_Msg {


    //pk对手ID
    public long rolekey;
    //宝物碎片编码
    public int ornamentsChipCode;
    //类型(详见：GameConst->PK_TYPE)
    public int type;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Grab_OrnamentsChip_Msg() {
    }

    public void Read(MsgReader reader) {
        rolekey = reader.readLong();
        ornamentsChipCode = reader.readInt();
        type = reader.readInt();
        optionalSize = reader.readShort();
        // A zero or negative length reads nothing more and leaves optionalData as it was.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeLong(rolekey);
		writer.writeInt(ornamentsChipCode);
		writer.writeInt(type);
        // Optional data goes out only when optionalSize is non-zero and matches optionalData's
        // length; otherwise a single zero short is written.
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
