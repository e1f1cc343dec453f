/*
 * Contains just the optional block: a short size, and then raw bytes when the size is above zero.
 */
using UnityEngine;


public class CG_Buy_HardWaveTimes_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_HardWaveTimes_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // No bytes are consumed unless the size is positive.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // Writes a zero short instead of the block when the size is 0, the array is null, or its
        // length differs from optionalSize.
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
