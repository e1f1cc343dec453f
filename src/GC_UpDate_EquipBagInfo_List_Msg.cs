/// <summary>
/// Holds feedback, bagType, statusType and a list of EquipBagInfo. These are serialized as three
/// ints, an int count, each element, then the optional byte block, and Read and Write share this
/// order.
/// </summary>
public class GC_UpDate_EquipBagInfo_List_Msg {
	public int feedback;
	public int bagType;
	public int statusType;
	public System.Collections.Generic.List<EquipBagInfo> updateEquipBagList = new System.Collections.Generic.List<EquipBagInfo>();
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
		statusType = reader.readInt();
		// A non-positive count reads no elements. A positive count appends that many freshly read
		// EquipBagInfo objects to the list.
		int updateEquipBagListLength = reader.readInt();
		for(int i = 0; i < updateEquipBagListLength; i++) {
			EquipBagInfo value = new EquipBagInfo();
			value.Read(reader);
			updateEquipBagList.Add(value);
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
		writer.writeInt(statusType);
		int updateEquipBagListLength = updateEquipBagList.Count;
		writer.writeInt(updateEquipBagListLength);
		for(int i = 0; i < updateEquipBagListLength; i++) {
			updateEquipBagList[i].Write(writer);
		}
		// A zero size, a null array, or a length that disagrees with optionalSize all emit only a
		// 0 short. For example, optionalSize 2 with a 5-byte array writes 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
