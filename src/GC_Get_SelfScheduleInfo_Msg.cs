/*
 * Serializes an int feedback, win and fail counts, an int isout, a count-prefixed list of
 * ContestBattleInfo records and the optional trailer, with Read mirroring Write field by field.
 * The layout matches GC_Get_SelfContest_Msg except for the extra isout int before the list.
 */
using System.Collections.Generic;

public class GC_Get_SelfScheduleInfo_Msg
{
	public int feedback;
	public int wincount;
	public int failcount;
	public int isout;
	public List<ContestBattleInfo> battleInfoList = new List<ContestBattleInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_SelfScheduleInfo_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		wincount = reader.readInt();
		failcount = reader.readInt();
		isout = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				ContestBattleInfo tempBattleInfoList = new ContestBattleInfo();
				tempBattleInfoList.Read(reader);
				battleInfoList.Add(tempBattleInfoList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(wincount);
		writer.writeInt(failcount);
		writer.writeInt(isout);
		int i;
		// The count is taken from the list at write time, so the prefix always matches the number
		// of records that follow.
		int size = battleInfoList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			battleInfoList[i].Write(writer);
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
