/*
 * Encodes a wave id as an int and a team id as a long, then the optional block. The int-then-long
 * order must match on both sides.
 */
using UnityEngine;


public class CG_Check_Fight_Msg
{
    public int waveId;
    public long teamId;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Check_Fight_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        waveId = reader.readInt();
        teamId = reader.readLong();
        optionalSize = reader.readShort();
        // No bytes are read for a size of zero or below.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(waveId);
        writer.writeLong(teamId);
        // A size that differs from optionalData.Length, or a null array, causes a zero short to be
        // written in place of the block.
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
