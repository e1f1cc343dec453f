/*
 * Carries the Show_ItemBagInfo_List reply: int feedback, int bagType, an int-counted ItemBagInfo
 * list in showItemBagList, then the short-sized optional trailer, read and written in that order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_ItemBagInfo_List: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_ItemBagInfo_List_Msg
{
	public int feedback;
	public int bagType;
	public List<ItemBagInfo> showItemBagList = new List<ItemBagInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_ItemBagInfo_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bagType = reader.readInt();
		// Each ItemBagInfo reads its own fields and is appended. A count of zero or less reads
		// none, leaving a new instance's list empty.
		int showItemBagList_length = reader.readInt();
		for (int i_showItemBagList = 0; i_showItemBagList < showItemBagList_length; i_showItemBagList++)
		{
			ItemBagInfo v_showItemBagList;
			v_showItemBagList = new ItemBagInfo();
			v_showItemBagList.Read(reader);
			showItemBagList.Add(v_showItemBagList);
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
		writer.writeInt(bagType);
		writer.writeInt(showItemBagList.Count);
		for (int i_showItemBagList = 0; i_showItemBagList < showItemBagList.Count; i_showItemBagList++)
		{
			showItemBagList[i_showItemBagList].Write(writer);
		}
		// For example, optionalSize 0 writes 0 even if optionalData holds bytes.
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
