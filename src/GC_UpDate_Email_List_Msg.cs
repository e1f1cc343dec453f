/// <summary>
/// Holds feedback and a list of Email entries. The wire form is an int feedback, an int count, each
/// Email's own encoding, then the optional block, handled in the same order by Read and Write.
/// </summary>
public class GC_UpDate_Email_List_Msg {
	public int feedback;
	public System.Collections.Generic.List<Email> updateEmailList = new System.Collections.Generic.List<Email>();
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
		// updateEmailList is created once and only appended to, so reading into a reused instance
		// adds to its old entries. A count of 0 or less reads none.
		int updateEmailListLength = reader.readInt();
		for(int i = 0; i < updateEmailListLength; i++) {
			Email value = new Email();
			value.Read(reader);
			updateEmailList.Add(value);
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
		int updateEmailListLength = updateEmailList.Count;
		writer.writeInt(updateEmailListLength);
		for(int i = 0; i < updateEmailListLength; i++) {
			updateEmailList[i].Write(writer);
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
