/*
 * Encodes a club id as an int and then the optional block, in matching order for reading and
 * writing.
 */
using UnityEngine;


public class CG_Club_Battle_Inspire_Msg
{
    public int clubId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Club_Battle_Inspire_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        // Only a positive size triggers readBytes.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        // A null array or a mismatch between the size and the array collapses the block to a zero
        // short.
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
