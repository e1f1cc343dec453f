/*
 * Encodes a club id as an int followed by the optional block. Both methods keep the int before the
 * short size.
 */
using UnityEngine;


public class CG_Club_Battle_Show_Help_Hero_Msg
{
    public int clubId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Club_Battle_Show_Help_Hero_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        // A non-positive size skips readBytes and leaves optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        // The block is written only when optionalSize is nonzero and matches the array length; any
        // other case writes a single zero short.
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
