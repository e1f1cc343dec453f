/*
 * Consists of the optional block alone, a short size followed by bytes when the size is above
 * zero.
 */
using UnityEngine;


public class CG_Charge_Info_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Charge_Info_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // The byte read runs only for a positive size.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // A null array, a zero size, or a length mismatch writes just a zero short.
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
