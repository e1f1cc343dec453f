/*
 * Writes a gift key as a long and bestContext as a string through the reader's and writer's UTF
 * methods, then the optional block. The string sits between the long and the size, so both methods
 * must keep that order.
 */
using UnityEngine;


public class CG_Click_Best_ChargeFee_Msg
{
    public long giftKey;
    public string bestContext;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Click_Best_ChargeFee_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        giftKey = reader.readLong();
        bestContext = reader.readUTF();
        optionalSize = reader.readShort();
        // Only a positive size triggers the byte read.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(giftKey);
        writer.writeUTF(bestContext);
        // A size-array mismatch writes a zero short and omits the bytes.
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
