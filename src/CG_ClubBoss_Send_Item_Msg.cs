/*
 * Encodes a long key, an int num and a long uid in that order, then the optional block. Read must
 * consume the long, int and long exactly as Write emits them.
 */
using UnityEngine;


public class CG_ClubBoss_Send_Item_Msg
{
    public long key;
    public int num;
    public long uid;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_ClubBoss_Send_Item_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        num = reader.readInt();
        uid = reader.readLong();
        optionalSize = reader.readShort();
        // No bytes are read unless the size is positive.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(num);
        writer.writeLong(uid);
        // A size of 0, a null array, or a length mismatch writes a single zero short in place of
        // the block.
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
