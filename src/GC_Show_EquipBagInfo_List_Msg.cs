/*
 * Encodes a bag type, then a counted list of EquipBagInfo records that each read and write
 * themselves on the shared stream, then the optional byte trailer, and Write emits everything in
 * the order Read expects.
 */
using System.Collections.Generic;

public class GC_Show_EquipBagInfo_List_Msg
{

	public int feedback;
	public int bagType;
	public List<EquipBagInfo> showEquipBagList = new List<EquipBagInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_EquipBagInfo_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bagType = reader.readInt();
		// The int count decides how many EquipBagInfo records are read; zero or a negative value
		// reads none.
		int _showEquipBagListCount = reader.readInt();
		for (int showEquipBagListIndex = 0; showEquipBagListIndex < _showEquipBagListCount; showEquipBagListIndex++)
		{
			EquipBagInfo item = new EquipBagInfo();
			item.Read(reader);
			// Records are appended after any already in the list.
			this.showEquipBagList.Add(item);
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
		{
			int _showEquipBagListCount = showEquipBagList.Count;
			writer.writeInt(_showEquipBagListCount);
			for (int showEquipBagListIndex = 0; showEquipBagListIndex < _showEquipBagListCount; showEquipBagListIndex++)
			{
				showEquipBagList[showEquipBagListIndex].Write(writer);
			}
		}
		// Example: optionalSize 3 with a three-byte array writes 3 and the bytes; with a two-byte
		// array only 0 is written.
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
