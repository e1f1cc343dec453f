/*
 * Serializes the int field buy and then the optional block. The int must come first in both Read
 * and Write, or the short size would be read from the wrong position.
 */
using UnityEngine;


public class CG_Buy_Favorable_Item_Msg
{
    public int buy;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_Favorable_Item_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        buy = reader.readInt();
        optionalSize = reader.readShort();
        // Bytes are read only for a size above zero.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(buy);
        // A size of 3 paired with a 5-byte array fails the length check, so only a zero short is
        // written.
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
