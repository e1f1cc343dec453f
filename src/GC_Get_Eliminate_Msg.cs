/*
 * Reads and writes a feedback code and a counted list of ContestBattleInfo entries, then the
 * optional trailer, in the same order in both directions.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Eliminate: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Eliminate_Msg
{
	public int feedback;
	public List<ContestBattleInfo> eliminateInfoList = new List<ContestBattleInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Eliminate_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count is read once in the loop initializer; a zero or negative value skips the loop.
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			ContestBattleInfo item = new ContestBattleInfo();
			item.Read(reader);
			eliminateInfoList.Add(item);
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
		writer.writeInt(eliminateInfoList.Count);
		// foreach writes entries in list order, matching the order in which Read appended them.
		foreach (ContestBattleInfo item in eliminateInfoList)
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
