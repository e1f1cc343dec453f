/*
 * Serializes a charge identifier as an int and then the optional block, with matching order in
 * Read and Write.
 */
using UnityEngine;


public class CG_Charge_Direct_Msg
{
    public int chargeId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Charge_Direct_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        chargeId = reader.readInt();
        optionalSize = reader.readShort();
        // Bytes follow only for a positive size.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(chargeId);
        // Size 0, a missing array, or a length mismatch all write a lone zero short, which the
        // reader sees as no block.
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
