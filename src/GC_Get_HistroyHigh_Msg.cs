/*
 * Decodes and encodes a reply carrying a feedback int, a count-prefixed list of ContestRoleInfo
 * records and the optional trailer, with Write following Read's field order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_HistroyHigh: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_HistroyHigh_Msg
{
	public int feedback;
	public List<ContestRoleInfo> top3RoleInfoList = new List<ContestRoleInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_HistroyHigh_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// size is read once as the loop starts; each element then reads its own fields from the
		// same reader, so every element has to consume exactly its share before the next begins.
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			ContestRoleInfo item = new ContestRoleInfo();
			item.Read(reader);
			top3RoleInfoList.Add(item);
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
		writer.writeInt(top3RoleInfoList.Count);
		foreach (ContestRoleInfo item in top3RoleInfoList)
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
