/*
 * Moves one exchange item through the message stream: four ints, then three count-prefixed lists
 * of RewardData, then a short-prefixed byte block. All three lists hold the same type, so Read and
 * Write must keep them in the same order: before-consume, after-consume, reward. Swapping two
 * would still parse but would put entries in the wrong list.
 */
using System.Collections.Generic;



public class ExchangeActivityItemBean
{
    public int itemId;  //可兑换活动的id
    public int canExchangeTimes;  //可兑换的兑换次数
    public int getExchangeTimes;  //已经兑换的兑换次数
    public int resetType;  //兑换次数重置类型：0.不可重置 1.每天重置 2.每周重置
    /// <summary>
    /// Both consume lists are filled from the wire exactly as sent; nothing here relates them to
    /// the counters above.
    /// </summary>
    public List<RewardData> beforeConsumeList = new List<RewardData>();
    public List<RewardData> afterConsumeList = new List<RewardData>();
    public List<RewardData> itemRewardList = new List<RewardData>();  //兑换后的奖励
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ExchangeActivityItemBean()
    {
    }

    public void Read(MsgReader reader)
    {
        itemId = reader.readInt();
        canExchangeTimes = reader.readInt();
        getExchangeTimes = reader.readInt();
        resetType = reader.readInt();
        // Each list is an int count followed by that many RewardData entries; a zero or negative
        // count reads none and moves on to the next list.
        int beforeConsumeListlen = reader.readInt();
        for (int beforeConsumeListSize = 0; beforeConsumeListSize < beforeConsumeListlen; beforeConsumeListSize++)
        {
            RewardData beforeConsume = new RewardData();
            beforeConsume.Read(reader);
            // Read appends to each list, so a reused instance keeps its earlier entries ahead of
            // the new ones.
            beforeConsumeList.Add(beforeConsume);
        }
        int afterConsumeListlen = reader.readInt();
        for (int afterConsumeListSize = 0; afterConsumeListSize < afterConsumeListlen; afterConsumeListSize++)
        {
            RewardData afterConsume = new RewardData();
            afterConsume.Read(reader);
            afterConsumeList.Add(afterConsume);
        }
        int itemRewardListlen = reader.readInt();
        for (int itemRewardListSize = 0; itemRewardListSize < itemRewardListlen; itemRewardListSize++)
        {
            RewardData itemReward = new RewardData();
            itemReward.Read(reader);
            itemRewardList.Add(itemReward);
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
        writer.writeInt(itemId);
        writer.writeInt(canExchangeTimes);
        writer.writeInt(getExchangeTimes);
        writer.writeInt(resetType);
        // Each count is taken once before its loop, so the prefix matches the entries written,
        // e.g. two rewards write 2 and then two entries.
        int beforeConsumeListlen = beforeConsumeList.Count;
        writer.writeInt(beforeConsumeListlen);
        for (int beforeConsumeListSize = 0; beforeConsumeListSize < beforeConsumeListlen; beforeConsumeListSize++)
        {
            beforeConsumeList[beforeConsumeListSize].Write(writer);
        }
        int afterConsumeListlen = afterConsumeList.Count;
        writer.writeInt(afterConsumeListlen);
        for (int afterConsumeListSize = 0; afterConsumeListSize < afterConsumeListlen; afterConsumeListSize++)
        {
            afterConsumeList[afterConsumeListSize].Write(writer);
        }
        int itemRewardListlen = itemRewardList.Count;
        writer.writeInt(itemRewardListlen);
        for (int itemRewardListSize = 0; itemRewardListSize < itemRewardListlen; itemRewardListSize++)
        {
            itemRewardList[itemRewardListSize].Write(writer);
        }
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is sent unless the size and array length agree.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
