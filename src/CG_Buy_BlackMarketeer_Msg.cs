/*
 * Encodes a shop identifier as an int and then the optional block. Write emits the fields in the
 * exact order that Read consumes them.
 */
using UnityEngine;


public class CG_Buy_BlackMarketeer_Msg
{
    public int shopId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_BlackMarketeer_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        shopId = reader.readInt();
        optionalSize = reader.readShort();
        // Only a positive length triggers readBytes, so a size of 0 ends the message right after
        // the short.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(shopId);
        // The block is sent only when optionalSize equals optionalData.Length. For example, size 2
        // with a 2-byte array writes 2 and then both bytes.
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
