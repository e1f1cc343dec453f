/*
 * Writes a club id as an int and a uid as a long, then the optional block. The int precedes the
 * long in both Read and Write.
 */
using UnityEngine;


public class CG_Club_Accounts_Dice_Msg
{
    public int clubId;
    public long uid;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Club_Accounts_Dice_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        uid = reader.readLong();
        optionalSize = reader.readShort();
        // Bytes are read only when the size is above zero.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeLong(uid);
        // The block is sent only when optionalSize is nonzero and equals the array length; size 2
        // with a 3-byte array writes 0.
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
