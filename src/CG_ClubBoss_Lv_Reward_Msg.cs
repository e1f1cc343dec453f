/*
 * Serializes two int lists, fist and then repetition, each as an int count followed by its
 * elements, and then the optional block. The two lists must appear in the same order in Read and
 * Write, or their contents would swap.
 */
using UnityEngine;
using System.Collections.Generic;


public class CG_ClubBoss_Lv_Reward_Msg
{
    public short optionalSize;
    public byte[]  optionalData;
    public List<int> fist = new List<int>();
    public List<int> repetition = new List<int>();

    public CG_ClubBoss_Lv_Reward_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // Read appends to fist and repetition without clearing them, so reading into a used
        // instance adds to the existing entries.
        int fistLength = reader.readInt();
        for (int i = 0; i < fistLength; i++)
        {
            int _fistKey;
            _fistKey = reader.readInt();
            fist.Add(_fistKey);
        }
        // The second count is read only after every fist element has been consumed; for example,
        // fist = [5, 9] on the wire is 2, 5, 9, and the repetition count comes next.
        int repetitionLength = reader.readInt();
        for (int i = 0; i < repetitionLength; i++)
        {
            int _repetitionKey;
            _repetitionKey = reader.readInt();
            repetition.Add(_repetitionKey);
        }
        optionalSize = reader.readShort();
        // Bytes are read only when the size is positive.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // Each list's count comes from its Count, so an empty list contributes just a zero.
        int fistLength = fist.Count;
        writer.writeInt(fistLength);

        for (int i = 0; i < fistLength; i++)
        {
            int _fistKey = fist[i];  
            writer.writeInt(_fistKey);
        }
        int repetitionLength = repetition.Count;
        writer.writeInt(repetitionLength);

        for (int i = 0; i < repetitionLength; i++)
        {
            int _repetitionKey = repetition[i];  
            writer.writeInt(_repetitionKey);
        }
        // The optional block is sent only if optionalSize is nonzero and matches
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
