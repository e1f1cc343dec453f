/*
 * Moves a chapter id and its list of GiftInfo entries through the message stream: an int chapter,
 * an int count, that many entries that each read and write themselves, then a short-prefixed byte
 * block. Read and Write use the same order.
 */
using System.Collections.Generic;



public class EliteWaveGiftInfo
{
    public int chapterId;
    public List<GiftInfo> giftInfoList = new List<GiftInfo>();
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public EliteWaveGiftInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        chapterId = reader.readInt();
        // A zero or negative count reads no gifts.
        int giftInfoListlen = reader.readInt();
        for (int giftInfoListSize = 0; giftInfoListSize < giftInfoListlen; giftInfoListSize++)
        {
            GiftInfo giftInfo = new GiftInfo();
            giftInfo.Read(reader);
            // Gifts are appended, so an instance read twice holds both batches.
            giftInfoList.Add(giftInfo);
        }
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(chapterId);
        // The count is taken once, so the prefix and the loop agree.
        int giftInfoListlen = giftInfoList.Count;
        writer.writeInt(giftInfoListlen);
        for (int giftInfoListSize = 0; giftInfoListSize < giftInfoListlen; giftInfoListSize++)
        {
            giftInfoList[giftInfoListSize].Write(writer);
        }
        //region optional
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
