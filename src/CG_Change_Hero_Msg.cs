/*
 * Encodes an int index and a long key, then the optional block. Read consumes int, long and short
 * in the order Write produces them.
 */
using UnityEngine;


public class CG_Change_Hero_Msg
{
    public int index;
    public long key;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Change_Hero_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        index = reader.readInt();
        key = reader.readLong();
        optionalSize = reader.readShort();
        // No bytes are read unless the size is above zero.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(index);
        writer.writeLong(key);
        // When size and array disagree, or the array is null, a single zero short replaces the
        // block.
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
