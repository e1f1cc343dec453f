/*
 * Serializes heroKey as a long and substitutionType as an int, then the optional byte block, in
 * one order shared by Read and Write. substitutionType is passed through without any check against
 * the values listed on it.
 */
using UnityEngine;

//武将替补信息
public class CG_Hero_Substitution_Info_Msg {


    //替补位置的武将Key
    public long heroKey;
    //替补类型(WfConst->SUBSTITUTION_TYPE),1为武将上阵，2为武将替补
    public int substitutionType;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Hero_Substitution_Info_Msg() {
    }

    public void Read(MsgReader reader) {
        heroKey = reader.readLong();
        substitutionType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeLong(heroKey);
		writer.writeInt(substitutionType);
        // For example, size 4 with a 4-byte array writes 4 and the bytes; a null array writes 0.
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
