/// <summary>
/// Holds feedback, statusType and a list of OrnamentsChipInfo. These are sent as two ints, an int
/// element count, each element's own fields, then the optional block, with Read mirroring Write.
/// </summary>
public class GC_UpDate_OrnamentsChipInfo_List_Msg {
	public int feedback;
	public int statusType;
	public System.Collections.Generic.List<OrnamentsChipInfo> updateOrnamentsChipList = new System.Collections.Generic.List<OrnamentsChipInfo>();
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
		statusType = reader.readInt();
		// A count of zero or below leaves the list as it was. Otherwise each new OrnamentsChipInfo
		// reads itself and is appended.
		int updateOrnamentsChipListLength = reader.readInt();
		for(int i = 0; i < updateOrnamentsChipListLength; i++) {
			OrnamentsChipInfo value = new OrnamentsChipInfo();
			value.Read(reader);
			updateOrnamentsChipList.Add(value);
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
		writer.writeInt(statusType);
		int updateOrnamentsChipListLength = updateOrnamentsChipList.Count;
		writer.writeInt(updateOrnamentsChipListLength);
		for(int i = 0; i < updateOrnamentsChipListLength; i++) {
			updateOrnamentsChipList[i].Write(writer);
		}
		// The optional block is written only when optionalSize is nonzero and equals the array's
		// length; any other state writes a single 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
