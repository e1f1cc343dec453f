/*
 * Reads and writes a reply of one int, a count-prefixed list of ints and the optional byte
 * trailer, with Write mirroring Read.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Obtain_HeroIds: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Obtain_HeroIds_Msg
{
	public int feedback;
	public List<int> heroIdList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Obtain_HeroIds_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count is read once before the loop, and each pass adds one readInt value. For
		// example, count 3 followed by 4, 5, 6 appends [4, 5, 6] to heroIdList.
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			heroIdList.Add(reader.readInt());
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
		writer.writeInt(heroIdList.Count);
		foreach (int heroId in heroIdList)
		{
			writer.writeInt(heroId);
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
