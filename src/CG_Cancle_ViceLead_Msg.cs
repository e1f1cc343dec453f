/*
 * Writes a club id as an int and a uid as a long, then the optional block. The int-then-long order
 * must match on both sides, since the two widths differ.
 */
using UnityEngine;


public class CG_Cancle_ViceLead_Msg
{
    public int clubId;
    public long uid;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Cancle_ViceLead_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        uid = reader.readLong();
        optionalSize = reader.readShort();
        // Bytes are read only for a size above zero; otherwise optionalData is left as it was.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeLong(uid);
        // The block goes out only when size and array length agree; for example, size 8 with an
        // 8-byte array writes 8 and then the bytes.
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
