/*
 * Serializes a role key as a long and then the optional block, keeping the same order in Read and
 * Write.
 */
using UnityEngine;


public class CG_Challenge_Arena_Msg
{
    public long roleKey;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Challenge_Arena_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        optionalSize = reader.readShort();
        // Zero or negative sizes consume no further bytes.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        // A null array, a size of 0, or a size that differs from the array length writes just a
        // zero short, which Read treats as an empty block.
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
