/*
 * Decodes and encodes a reply of a feedback int, a count-prefixed list of OrnamentsChipInfo
 * records and the optional trailer. Read builds each record and lets it parse itself from the
 * shared reader; Write sends the list's current count and then has each record write itself, in
 * the same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_OrnamentsChipInfo_List: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_OrnamentsChipInfo_List_Msg
{
	public int feedback;
	public List<OrnamentsChipInfo> updateOrnamentsChipList = new List<OrnamentsChipInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_OrnamentsChipInfo_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of zero or less produces no entries; entries are appended to whatever the list
		// already holds.
		int updateOrnamentsChipList_length = reader.readInt();
		for (int i_updateOrnamentsChipList = 0; i_updateOrnamentsChipList < updateOrnamentsChipList_length; i_updateOrnamentsChipList++)
		{
			OrnamentsChipInfo v_updateOrnamentsChipList;
			v_updateOrnamentsChipList = new OrnamentsChipInfo();
			v_updateOrnamentsChipList.Read(reader);
			updateOrnamentsChipList.Add(v_updateOrnamentsChipList);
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
		writer.writeInt(updateOrnamentsChipList.Count);
		for (int i_updateOrnamentsChipList = 0; i_updateOrnamentsChipList < updateOrnamentsChipList.Count; i_updateOrnamentsChipList++)
		{
			updateOrnamentsChipList[i_updateOrnamentsChipList].Write(writer);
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
