/*
 * Has the same layout as the PvE hero-in message: two ints, a count-prefixed HeroXYInfo list in
 * which each entry serializes itself, and the optional block.
 */
using UnityEngine;
using System.Collections.Generic;


public class CG_Club_Battle_Pvp_HeroIn_Msg
{
    public int clubId;
    public int castleId;
    public short optionalSize;
    public byte[]  optionalData;
    public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();

    public CG_Club_Battle_Pvp_HeroIn_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        castleId = reader.readInt();
        // The list count is read after castleId. New HeroXYInfo entries are appended to whatever
        // HeroXYInfoList already holds, so a reused instance grows.
        int HeroXYInfoListLength = reader.readInt();
        for (int i = 0; i < HeroXYInfoListLength; i++)
        {
            HeroXYInfo _HeroXYInfoListKey = new HeroXYInfo();
            _HeroXYInfoListKey.Read(reader);
             
            HeroXYInfoList.Add(_HeroXYInfoListKey);
        }
        optionalSize = reader.readShort();
        // No bytes are read for a size of zero or below.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeInt(castleId);
        // The count comes from the list's Count, and each element's Write follows in index order;
        // two entries write 2 and then both entries.
        int HeroXYInfoListLength = HeroXYInfoList.Count;
        writer.writeInt(HeroXYInfoListLength);

        for (int i = 0; i < HeroXYInfoListLength; i++)
        {
            HeroXYInfo _HeroXYInfoListKey = HeroXYInfoList[i];  
            _HeroXYInfoListKey.Write(writer);
        }
        // A size-array mismatch or a null array replaces the block with a zero short.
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
