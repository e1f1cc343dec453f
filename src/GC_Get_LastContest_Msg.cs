/*
 * Decodes and encodes a reply of a feedback int, a count-prefixed list of ContestBattleInfo
 * entries and the optional trailer, with Read and Write sharing one field order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_LastContest: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_LastContest_Msg
{
	public int feedback;
	public List<ContestBattleInfo> histroyEliminateInfoList = new List<ContestBattleInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_LastContest_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			ContestBattleInfo item = new ContestBattleInfo();
			item.Read(reader);
			histroyEliminateInfoList.Add(item);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		// The count is taken from the list itself, so it always matches the number of entries
		// written after it.
		writer.writeInt(histroyEliminateInfoList.Count);
		foreach (ContestBattleInfo item in histroyEliminateInfoList)
		{
			item.Write(writer);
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
