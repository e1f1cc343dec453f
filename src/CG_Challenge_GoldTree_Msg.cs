/*
 * Writes a tree level as an int and isDouble as a single byte, then the optional block. Read must
 * take the int, the byte and the short in that order.
 */
using UnityEngine;


public class CG_Challenge_GoldTree_Msg
{
    public int treeLv;
    public byte isDouble;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Challenge_GoldTree_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        treeLv = reader.readInt();
        // isDouble occupies exactly one byte between the int and the size, so changing its type on
        // one side shifts every later field.
        isDouble = reader.readByte();
        optionalSize = reader.readShort();
        // Bytes are read only when the size is positive.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(treeLv);
        writer.writeByte(isDouble);
        // A size-array mismatch or a null array collapses the block to a zero short.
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
