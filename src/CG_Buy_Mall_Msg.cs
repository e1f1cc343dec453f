/*
 * Writes mall type, shop id and count as three ints, followed by the optional block. Reordering
 * any of these in only one of Read or Write would misalign every later field.
 */
using UnityEngine;


public class CG_Buy_Mall_Msg
{
    public int mallType;
    public int shopId;
    public int count;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_Mall_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        mallType = reader.readInt();
        shopId = reader.readInt();
        count = reader.readInt();
        optionalSize = reader.readShort();
        // A non-positive size reads no bytes, so optionalData keeps its prior value.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(mallType);
        writer.writeInt(shopId);
        writer.writeInt(count);
        // The block is emitted only when optionalSize exactly matches the array length; otherwise
        // a zero short replaces it. For example, size 0 with a 4-byte array still writes 0.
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
