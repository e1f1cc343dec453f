/*
 * Moves a contest summary through MsgReader and MsgWriter: an int feedback, win and fail counts, a
 * count-prefixed list of ContestBattleInfo records and the optional trailer. Read and Write follow
 * the same order, and each record encodes its own fields between the count and the trailer.
 */
using System.Collections.Generic;

public class GC_Get_SelfContest_Msg
{
	public int feedback;
	public int wincount;
	public int failcount;
	public List<ContestBattleInfo> histroyEliminateInfoList = new List<ContestBattleInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_SelfContest_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		wincount = reader.readInt();
		failcount = reader.readInt();
		{
			int i;
			// The count comes straight from the stream; a zero or negative value reads no records
			// and moves on to the trailer length.
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				ContestBattleInfo tempHistroyEliminateInfoList = new ContestBattleInfo();
				tempHistroyEliminateInfoList.Read(reader);
				histroyEliminateInfoList.Add(tempHistroyEliminateInfoList);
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
		int i;
		int size = histroyEliminateInfoList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			histroyEliminateInfoList[i].Write(writer);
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
