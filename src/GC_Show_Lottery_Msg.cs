/*
 * Reads and writes a reply built from a leading int, a count-prefixed LotteryInfo list and four
 * scalars in the order luck, luckypropsid, luckLastTime, luckypropcount. The optional byte trailer
 * comes last, and Write repeats Read's order exactly.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Lottery: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Lottery_Msg
{
	public int feedback;
	public List<LotteryInfo> lotteryList = new List<LotteryInfo>();
	public int luck;
	public int luckypropsid;
	public long luckLastTime;
	public int luckypropcount;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Lottery_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of zero leaves lotteryList empty, and the reader moves straight to luck.
		int lotteryList_length = reader.readInt();
		for (int i_lotteryList = 0; i_lotteryList < lotteryList_length; i_lotteryList++)
		{
			LotteryInfo v_lotteryList;
			v_lotteryList = new LotteryInfo();
			v_lotteryList.Read(reader);
			lotteryList.Add(v_lotteryList);
		}
		// luckLastTime is a long between ints. The four scalars after the list must keep this int,
		// int, long, int pattern in both methods.
		luck = reader.readInt();
		luckypropsid = reader.readInt();
		luckLastTime = reader.readLong();
		luckypropcount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(lotteryList.Count);
		for (int i_lotteryList = 0; i_lotteryList < lotteryList.Count; i_lotteryList++)
		{
			lotteryList[i_lotteryList].Write(writer);
		}
		writer.writeInt(luck);
		writer.writeInt(luckypropsid);
		writer.writeLong(luckLastTime);
		writer.writeInt(luckypropcount);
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
