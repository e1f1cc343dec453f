/*
 * Encodes a shop identifier as an int and then the optional block, in the same order for reading
 * and writing.
 */
using UnityEngine;


public class CG_Buy_MysteryShop_Msg
{
    public int shopId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_MysteryShop_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        shopId = reader.readInt();
        optionalSize = reader.readShort();
        // Bytes follow only when the size read is greater than zero.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(shopId);
        // If the size is 0, the array is missing, or their lengths differ, only a zero short is
        // written, so the receiver reads an empty block.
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
