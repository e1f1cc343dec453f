/*
 * Carries a boss identifier as an int, followed by an optional length-prefixed byte block. Read
 * and Write must keep the same field order, int first and then the short size.
 */
using UnityEngine;


public class CG_Boss_battle_Msg
{
    public int bossId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Boss_battle_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        bossId = reader.readInt();
        optionalSize = reader.readShort();
        // A zero or negative size reads no bytes, which leaves optionalData as it was.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(bossId);
        // If the size and the array disagree, for example size 4 with a 3-byte array, only a zero
        // short is written and no trailing bytes follow.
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
