/*
 * Serializes club id, castle id and club wave type as three ints, followed by the optional block.
 * Reordering the ints on one side only would exchange their values without any error.
 */
using UnityEngine;


public class CG_Club_Battle_Challenge_Msg
{
    public int clubId;
    public int castleId;
    public int clubWaveType;
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Club_Battle_Challenge_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        castleId = reader.readInt();
        clubWaveType = reader.readInt();
        optionalSize = reader.readShort();
        // A non-positive size reads no bytes and leaves optionalData unchanged.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeInt(castleId);
        writer.writeInt(clubWaveType);
        // Writes a lone zero short whenever the size is 0, the array is null, or their lengths
        // differ.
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
