/// <summary>
/// Holds feedback and a charge value. Both are serialized as two ints and then the optional block,
/// in the same order by Read and Write.
/// </summary>
public class GC_Trigger_Daily_Deal_Msg {
	public int feedback;
	public int charge;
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
		charge = reader.readInt();
		optionalSize = reader.readShort();
		// A size of 0 or less reads no bytes and leaves optionalData unchanged, which is null on a
		// fresh instance.
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}
	/// <summary>
	/// 封装数据包
	/// </summary>
	public void Write (MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(charge);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
