/*
 * Serializes an int feedback, an int luckGiftCount, a count-prefixed list of RecruitHeroInfo
 * records and the optional trailer, with Read and Write visiting them in the same order.
 */
using System.Collections.Generic;

public class GC_Hero_Recruit_Msg
{
	public int feedback;
	public int luckGiftCount;
	public List<RecruitHeroInfo> recruitHeroList = new List<RecruitHeroInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Hero_Recruit_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		luckGiftCount = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				// Each RecruitHeroInfo reads its own fields from the shared reader; after the last
				// one the stream is positioned at the trailer length.
				RecruitHeroInfo tempRecruitHeroList = new RecruitHeroInfo();
				tempRecruitHeroList.Read(reader);
				recruitHeroList.Add(tempRecruitHeroList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(luckGiftCount);
		int i;
		int size = recruitHeroList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			recruitHeroList[i].Write(writer);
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
