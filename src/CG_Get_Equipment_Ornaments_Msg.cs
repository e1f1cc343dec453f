/*
 * Reads and writes uid and heroid as two longs, then an optional byte block led by a short length.
 * Read and Write use the same field order, so a change to one must be matched in the other.
 */
using UnityEngine;

//获取装备宝物信息
public class CG_Get_Equipment_Ornaments_Msg {


    //玩家ID
    public long uid;
    //heroid
    public long heroid;
    public short optionalSize;
    public byte[] optionalData;


    public CG_Get_Equipment_Ornaments_Msg() {
    }

    public void Read(MsgReader reader) {
        uid = reader.readLong();
        heroid = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer) {
		writer.writeLong(uid);
		writer.writeLong(heroid);
        // Only a non-zero optionalSize that equals the array length is sent. For example, size 4
        // with a 3-byte array writes 0 and drops the bytes.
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
