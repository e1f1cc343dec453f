/*
 * Encodes a wave identifier as an int, followed by the optional block. Read and Write keep the int
 * before the short size.
 */
using UnityEngine;


public class CG_Cancel_StationedInfo_Msg
{
    public int waveId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Cancel_StationedInfo_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        waveId = reader.readInt();
        optionalSize = reader.readShort();
        // No bytes are read unless the size is positive.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(waveId);
        // Size 0, a null array, or a length mismatch all produce a single zero short in place of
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
