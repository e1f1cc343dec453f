/*
 * Serializes a head icon identifier as an int, followed by the optional block, in the same order
 * for reading and writing.
 */
using UnityEngine;


public class CG_Change_HeadIcon_Msg
{
    public int headIconId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Change_HeadIcon_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        headIconId = reader.readInt();
        optionalSize = reader.readShort();
        // Non-positive sizes skip readBytes and leave optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(headIconId);
        // The block is written only when optionalSize matches the array length; for example, size
        // 1 with an empty array writes 0.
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
