public class GC_Succinct_Artifact_Msg {
	public int feedback;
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
		optionalSize = reader.readShort();
		// Only a positive size is followed by payload bytes, so a zero or negative size leaves
		// optionalData as it was and reads nothing more.
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	/// <summary>
	/// 封装数据包
	/// </summary>
	public void Write (MsgWriter writer) {
		writer.writeInt(feedback);
		// The payload is written only when size and array length agree. Otherwise a size of 0 goes
		// out and any data is dropped, so the encoded form always stays readable.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
