/*
 * Serializes nothing but the optional block, as a short length plus that many bytes when the
 * length is positive.
 */
using UnityEngine;


public class CG_Buy_Fight_Boss_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_Fight_Boss_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // Zero or negative sizes skip the byte read and leave optionalData untouched.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // Any inconsistency between optionalSize and optionalData collapses to a written zero,
        // which a reader sees as no block.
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
