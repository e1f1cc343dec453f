/*
 * Sends a count-prefixed list of uids as longs, followed by the optional block. Read and Write
 * both iterate the list from index 0 upward.
 */
using UnityEngine;
using System.Collections.Generic;


public class CG_Close_Acknowledge_Msg
{
    public short optionalSize;
    public byte[]  optionalData;
    public List<long> uidList = new List<long>();

    public CG_Close_Acknowledge_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // The int count precedes the uids. Read adds to uidList without clearing it, so a reused
        // instance accumulates uids from earlier reads.
        int uidListLength = reader.readInt();
        for (int i = 0; i < uidListLength; i++)
        {
            long _uidListKey;
            _uidListKey = reader.readLong();
            uidList.Add(_uidListKey);
        }
        optionalSize = reader.readShort();
        // Bytes are read only for a positive size.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // The count is taken from uidList.Count, so an empty list writes 0 and no longs.
        int uidListLength = uidList.Count;
        writer.writeInt(uidListLength);

        for (int i = 0; i < uidListLength; i++)
        {
            long _uidListKey = uidList[i];  
            writer.writeLong(_uidListKey);
        }
        // A null array or a size mismatch collapses the block to a zero short.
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
