/*
 * Sends a club id and a castle id as ints, then a count-prefixed list of HeroXYInfo entries that
 * each serialize themselves, then the optional block. List order is kept on the wire.
 */
using UnityEngine;
using System.Collections.Generic;


public class CG_Club_Battle_Pve_HeroIn_Msg
{
    public int clubId;
    public int castleId;
    public short optionalSize;
    public byte[]  optionalData;
    public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();

    public CG_Club_Battle_Pve_HeroIn_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        castleId = reader.readInt();
        // The count follows the two ints. Each entry is a new HeroXYInfo filled by its own Read
        // and appended, without clearing entries already in the list.
        int HeroXYInfoListLength = reader.readInt();
        for (int i = 0; i < HeroXYInfoListLength; i++)
        {
            HeroXYInfo _HeroXYInfoListKey = new HeroXYInfo();
            _HeroXYInfoListKey.Read(reader);
             
            HeroXYInfoList.Add(_HeroXYInfoListKey);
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
        writer.writeInt(clubId);
        writer.writeInt(castleId);
        // The count written is HeroXYInfoList.Count, and each element then writes its fields; an
        // empty list writes only a zero.
        int HeroXYInfoListLength = HeroXYInfoList.Count;
        writer.writeInt(HeroXYInfoListLength);

        for (int i = 0; i < HeroXYInfoListLength; i++)
        {
            HeroXYInfo _HeroXYInfoListKey = HeroXYInfoList[i];  
            _HeroXYInfoListKey.Write(writer);
        }
        // The optional block goes out only if optionalSize is nonzero and equals
        // optionalData.Length; otherwise a zero short is written.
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
