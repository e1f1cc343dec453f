/*
 * Moves a reply between the wire and these public fields: an int, a long, another int and a
 * count-prefixed LvPreferential list, followed by an optional byte trailer. Write mirrors Read
 * step for step, so reordering a line in one method without the other desynchronizes every field
 * after it.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Level_Preferential: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Level_Preferential_Msg
{
	public int feedback;
	public long preferentialTime;
	public int preferentialLv;
	public List<LvPreferential> lvPreferentialList = new List<LvPreferential>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Level_Preferential_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// preferentialTime is the only long here, read with readLong and written with writeLong.
		// Changing either call to an int call would shift every later field.
		preferentialTime = reader.readLong();
		preferentialLv = reader.readInt();
		int lvPreferentialList_length = reader.readInt();
		for (int i_lvPreferentialList = 0; i_lvPreferentialList < lvPreferentialList_length; i_lvPreferentialList++)
		{
			LvPreferential v_lvPreferentialList;
			v_lvPreferentialList = new LvPreferential();
			v_lvPreferentialList.Read(reader);
			lvPreferentialList.Add(v_lvPreferentialList);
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
		writer.writeLong(preferentialTime);
		writer.writeInt(preferentialLv);
		writer.writeInt(lvPreferentialList.Count);
		for (int i_lvPreferentialList = 0; i_lvPreferentialList < lvPreferentialList.Count; i_lvPreferentialList++)
		{
			lvPreferentialList[i_lvPreferentialList].Write(writer);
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
