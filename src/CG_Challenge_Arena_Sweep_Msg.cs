/*
 * Encodes a role key as a long, followed by the optional block. The layout matches the non-sweep
 * arena challenge message field for field.
 */
using UnityEngine;


public class CG_Challenge_Arena_Sweep_Msg
{
    public long roleKey;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Challenge_Arena_Sweep_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        optionalSize = reader.readShort();
        // The byte read happens only for a positive size.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        // Unless optionalSize equals optionalData.Length and is nonzero, only a zero short is
        // written, so mismatched data never reaches the stream.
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
