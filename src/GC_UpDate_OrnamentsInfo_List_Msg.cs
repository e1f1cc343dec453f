/// <summary>
/// Holds feedback, statusType and a list of OrnamentsInfo. These are encoded as two ints, an int
/// count, each OrnamentsInfo's own encoding, then the optional block, in the same order by Read and
/// Write.
/// </summary>
public class GC_UpDate_OrnamentsInfo_List_Msg {
	public int feedback;
	public int statusType;
	public System.Collections.Generic.List<OrnamentsInfo> updateOrnamentsList = new System.Collections.Generic.List<OrnamentsInfo>();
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
		// Non-positive counts read nothing. Each counted entry is read into a new OrnamentsInfo
		// and appended after any existing ones.
		int updateOrnamentsListLength = reader.readInt();
		for(int i = 0; i < updateOrnamentsListLength; i++) {
			OrnamentsInfo value = new OrnamentsInfo();
			value.Read(reader);
			updateOrnamentsList.Add(value);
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
		// The Count written here must match the number of elements written next, since Read trusts
		// it to know where the optional size begins.
		int updateOrnamentsListLength = updateOrnamentsList.Count;
		writer.writeInt(updateOrnamentsListLength);
		for(int i = 0; i < updateOrnamentsListLength; i++) {
			updateOrnamentsList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
