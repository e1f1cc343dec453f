/*
 * Carries an int feedback, an int rankType, a count-prefixed list of HeroRankInfo records and the
 * optional trailer, read and written in that order.
 */
using System.Collections.Generic;

public class GC_HeroShow_Rank_Msg
{
	public int feedback;
	public int rankType;
	public List<HeroRankInfo> rankInfoList = new List<HeroRankInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HeroShow_Rank_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rankType = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				// Entries are appended in stream order, so rankInfoList keeps the sequence the
				// sender wrote, and it is not cleared before reading.
				HeroRankInfo tempRankInfoList = new HeroRankInfo();
				tempRankInfoList.Read(reader);
				rankInfoList.Add(tempRankInfoList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rankType);
		int i;
		int size = rankInfoList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			rankInfoList[i].Write(writer);
		}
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
