/*
 * Consists of the optional block alone: a short size, followed by that many bytes when the size is
 * positive.
 */
using UnityEngine;


public class CG_Buy_EliteWaveTimes_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_EliteWaveTimes_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // A non-positive size reads nothing further, so optionalData keeps its previous value.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // Whenever the size is zero, the array is null, or the two disagree, a single zero short
        // stands in for the whole block.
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
