/*
 * Sends a wave id, a count-prefixed list of hero keys as longs, and the optional block. Both
 * methods walk the list in index order, so keys keep their positions.
 */
using UnityEngine;
using System.Collections.Generic;


public class CG_Change_On_Hook_WaveId_Msg
{
    public int waveId;
    public short optionalSize;
    public byte[]  optionalData;
    public List<long> heroKeys = new List<long>();

    public CG_Change_On_Hook_WaveId_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        waveId = reader.readInt();
        // The int count precedes the keys. Read adds to heroKeys without clearing it, so reading
        // into an already used instance appends to the earlier keys.
        int heroKeysLength = reader.readInt();
        for (int i = 0; i < heroKeysLength; i++)
        {
            long _heroKeysKey;
            _heroKeysKey = reader.readLong();
            heroKeys.Add(_heroKeysKey);
        }
        optionalSize = reader.readShort();
        // A non-positive size reads no bytes.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(waveId);
        // The count comes from heroKeys.Count, so an empty list writes a zero and no keys; three
        // keys write 3 and then three longs.
        int heroKeysLength = heroKeys.Count;
        writer.writeInt(heroKeysLength);

        for (int i = 0; i < heroKeysLength; i++)
        {
            long _heroKeysKey = heroKeys[i];  
            writer.writeLong(_heroKeysKey);
        }
        // The optional block is sent only when optionalSize is nonzero and equals
        // optionalData.Length.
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
