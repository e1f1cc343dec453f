public class GC_Sys_Backstage_Msg {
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
		// A payload is read only for a positive size. A zero or negative size consumes nothing
		// further.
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
		// When the size is 0, data is null, or the length disagrees with the size, a size of 0 is
		// written and the payload is dropped.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
