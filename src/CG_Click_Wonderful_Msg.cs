/*
 * Serializes a single long identifier and then the optional block, in the same order for reading
 * and writing.
 */
using UnityEngine;


public class CG_Click_Wonderful_Msg
{
    public long clickWonderfulId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Click_Wonderful_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clickWonderfulId = reader.readLong();
        optionalSize = reader.readShort();
        // Non-positive sizes read no bytes and leave optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(clickWonderfulId);
        // The block is written only when optionalSize is nonzero and matches the array length;
        // otherwise a lone zero short is written.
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
