/*
 * Writes shop id and then shop type as ints, ahead of the optional block. Swapping the two ints on
 * one side only would silently exchange their values.
 */
using UnityEngine;


public class CG_Buy_SpecialPriceShop_Msg
{
    public int shopId;
    public int shopType;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_SpecialPriceShop_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        shopId = reader.readInt();
        shopType = reader.readInt();
        optionalSize = reader.readShort();
        // The byte read happens only for a positive size.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(shopId);
        writer.writeInt(shopType);
        // With size 6 and a 6-byte array, 6 and the bytes are written. Any other combination,
        // including size 0, writes only a zero short.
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
