/// <summary>
/// Holds feedback and one string: Write sends the string with writeUTF and Read reads it with
/// readUTF, followed by the optional byte block, in the same order on both sides.
/// </summary>
public class GC_TopOne_Info_Msg {
	public int feedback;
	public string topOne;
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
		topOne = reader.readUTF();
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
		writer.writeUTF(topOne);
		// The size is written as 0 unless the array exists and is exactly optionalSize bytes long,
		// so a mismatched array is dropped.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
