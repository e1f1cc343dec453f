/// <summary>
/// Holds feedback, bagType, itemType, itemId, itemNum and a list of ItemBagInfo. These are
/// serialized as five ints, an int count, each element, then the optional block. Read and Write
/// follow that sequence exactly, so a new field must be added at the same position in both.
/// </summary>
public class GC_UpDate_ItemBagInfo_List_Msg {
	public int feedback;
	public int bagType;
	public int itemType;
	public int itemId;
	public int itemNum;
	public System.Collections.Generic.List<ItemBagInfo> updateItemBagList = new System.Collections.Generic.List<ItemBagInfo>();
	/// <summary>
	/// OptionalData 可选类型的数据包大小 无此项时为0
	/// </summary>
	public short optionalSize;
	/// <summary>
	/// OptionalData 可选类型的数据包
	/// </summary>
	public byte[] optionalData;
	/// <summary>
	/// 解析数据包
	/// </summary>
	public void Read (MsgReader reader) {
		feedback = reader.readInt();
		bagType = reader.readInt();
		itemType = reader.readInt();
		itemId = reader.readInt();
		itemNum = reader.readInt();
		// The count read here bounds the loop. Entries are appended to the existing list rather
		// than replacing it.
		int updateItemBagListLength = reader.readInt();
		for(int i = 0; i < updateItemBagListLength; i++) {
			ItemBagInfo value = new ItemBagInfo();
			value.Read(reader);
			updateItemBagList.Add(value);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	/// <summary>
	/// 封装数据包
	/// </summary>
	public void Write (MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(bagType);
		writer.writeInt(itemType);
		writer.writeInt(itemId);
		writer.writeInt(itemNum);
		// The count is captured once and written first, so the reader knows how many elements
		// follow.
		int updateItemBagListLength = updateItemBagList.Count;
		writer.writeInt(updateItemBagListLength);
		for(int i = 0; i < updateItemBagListLength; i++) {
			updateItemBagList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
