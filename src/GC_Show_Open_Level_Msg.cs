/*
 * Carries a reply of two ints, a count-prefixed OpenTeamLevel list and the optional byte trailer,
 * in the same order for Read and Write.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Open_Level: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Open_Level_Msg
{
	public int feedback;
	public int drawCount;
	public List<OpenTeamLevel> levelList = new List<OpenTeamLevel>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Open_Level_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// drawCount sits between feedback and the list count. It must stay in this slot in both
		// methods, or the count would be read from the wrong bytes.
		drawCount = reader.readInt();
		int levelList_length = reader.readInt();
		for (int i_levelList = 0; i_levelList < levelList_length; i_levelList++)
		{
			OpenTeamLevel v_levelList = new OpenTeamLevel();
			v_levelList.Read(reader);
			levelList.Add(v_levelList);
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
		writer.writeInt(drawCount);
		writer.writeInt(levelList.Count);
		for (int i_levelList = 0; i_levelList < levelList.Count; i_levelList++)
		{
			levelList[i_levelList].Write(writer);
		}
		// If the size and data don't match, for example optionalSize 4 with a null array, a 0 is
		// written and no bytes follow.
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
