/*
 * Encodes an int key and then the optional block. Unlike some other messages, this key is an int
 * rather than a long, and both methods must agree on that width.
 */
using UnityEngine;


public class CG_ClubBoss_battle_Msg
{
    public int key;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_ClubBoss_battle_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readInt();
        optionalSize = reader.readShort();
        // The byte read runs only for a positive size.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(key);
        // A size-array mismatch or a null array writes only a zero short.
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
