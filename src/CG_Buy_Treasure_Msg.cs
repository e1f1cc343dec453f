/*
 * Serializes a purchase count, buyNum, as an int and then the optional block, with Read mirroring
 * Write's order.
 */
using UnityEngine;


public class CG_Buy_Treasure_Msg
{
    public int buyNum;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_Treasure_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        buyNum = reader.readInt();
        optionalSize = reader.readShort();
        // Non-positive sizes skip readBytes, leaving optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(buyNum);
        // The payload is sent only if optionalSize equals optionalData.Length; a null array or a
        // mismatch writes a zero short instead.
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
