/*
 * Carries a feedback code, a list of int function ids, a list of long end times and an optional
 * byte block. Read and Write use the same order: feedback, count-prefixed ids, count-prefixed
 * times, then the optional length and bytes.
 */
using System.Collections.Generic;
using UnityEngine;


public class GC_Resident_Info_Msg
{
	public int feedback;
	public List<int> functionIdList = new List<int>();
	public List<long> endTime = new List<long>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Resident_Info_Msg()
	{
	}

	/// <summary>
	/// Read appends without clearing, so reading into a used instance keeps its earlier entries. A
	/// count of zero or below adds nothing.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		int functionIdList_size = reader.readInt();
		for(int i2 = 0; i2 < functionIdList_size; i2++)
		{
			this.functionIdList.Add(reader.readInt());
		}
		int endTime_size = reader.readInt();
		for(int i2 = 0; i2 < endTime_size; i2++)
		{
			this.endTime.Add(reader.readLong());
		}
		this.optionalSize = reader.readShort();
		if(this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(this.optionalSize);
		}
	}

	/// <summary>
	/// The two counts are written separately, and nothing keeps them equal. Ids [3, 7] with times
	/// [100] write 2, 3, 7, 1, 100, then 0 as the optional length.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		int functionIdList_size = this.functionIdList.Count;
		writer.writeInt(functionIdList_size);
		for(int i2 = 0; i2 < functionIdList_size; i2++)
		{
			writer.writeInt(this.functionIdList[i2]);
		}
		int endTime_size = this.endTime.Count;
		writer.writeInt(endTime_size);
		for(int i2 = 0; i2 < endTime_size; i2++)
		{
			writer.writeLong(this.endTime[i2]);
		}
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
